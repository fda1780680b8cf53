// Stand-in for the Android framework (Mono.Android): Android.Webkit as far as the app calls it.
// Nothing is fetched or rendered: a load is queued on the device's looper, and an absolute http or
// https address, or a file:// one whose file exists, counts as loaded. Every address loaded enters the history,
// a failed one too, as Android keeps its error page in the back list.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Views;
using StandIn;

namespace Android.Webkit
{
    public enum ClientError { Unknown = -1, UnsupportedScheme = -10, BadUrl = -12, FileNotFound = -14 }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }

        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual void OnLoadResource(WebView view, string url) { }

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }

        public virtual void OnPageFinished(WebView view, string url) { }

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }

    public class WebView : View
    {
        private readonly List<string> history = new List<string>();
        private int current = -1;

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        internal int InitialScale { get; private set; }
        internal WebViewClient Client { get; private set; } = new WebViewClient();

        public void SetInitialScale(int scaleInPercent) { InitialScale = scaleInPercent; }

        public void SetWebViewClient(WebViewClient client) { Client = client; }

        public void LoadUrl(string url) => Device.Current.Post(() => Load(url, true), 0);

        public bool CanGoBack() => current > 0;

        public void GoBack()
        {
            if (CanGoBack())
                Device.Current.Post(() => Load(history[--current], false), 0);
        }

        private void Load(string url, bool enterHistory)
        {
            Url = url;
            Client.OnPageStarted(this, url, null);
            if (enterHistory)
            {
                history.RemoveRange(current + 1, history.Count - current - 1);
                history.Add(url);
                current++;
            }
            (ClientError Code, string Description)? error = !Uri.TryCreate(url, UriKind.Absolute, out var uri)
                ? (ClientError.BadUrl, "net::ERR_INVALID_URL")
                : uri.Scheme switch
                {
                    "http" or "https" => null,
                    "file" => File.Exists(uri.LocalPath) ? null : (ClientError.FileNotFound, "net::ERR_FILE_NOT_FOUND"),
                    _ => (ClientError.UnsupportedScheme, "net::ERR_UNKNOWN_URL_SCHEME"),
                };
            if (error != null)
            {
                Client.OnReceivedError(this, error.Value.Code, error.Value.Description, url);
                return;
            }
            Client.OnPageFinished(this, url);
        }
    }
}
