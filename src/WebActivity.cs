/*
 * Shows the address from the Intent string extra "url" in a WebView that keeps link navigation
 * inside itself. The nested WebClient disables the menu item stored in btn while a page loads and
 * enables it again when the page finishes. The back key and load errors both go through DoBack,
 * which steps back in the page history or closes the activity.
 */
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using Android.Views;

namespace Gefaehrdungskatalog
{
    public delegate void MessageCallback();

    [Activity(Label = "SiGe Mobile")]
    public class WebActivity : Activity
    {
        IMenuItem btn;
        WebView web;

        /// <summary>
        /// Used by the back key and as the callback after an error message. It returns to the
        /// previous page if one exists, and otherwise it ends the activity.
        /// </summary>
        protected void DoBack()
        {
            if(web.CanGoBack())
            {
                web.GoBack();
            }
            else
            {
                this.Finish();
            }
        }

        public override void OnBackPressed()
        {
            DoBack();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menu_browser:
                    // Hands the current page address to Utilities.OpenURL.
                    Utilities.OpenURL(this, web.Url, true);
                    break;
                // This is the action-bar up button that OnCreate turns on.
                case Android.Resource.Id.Home:
                    this.Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.web, menu);
            // Stored so WebClient can enable or disable it. Page loading may begin before the menu
            // exists, so WebClient checks it for null.
            btn = menu.FindItem(Resource.Id.menu_browser);
            return base.OnCreateOptionsMenu(menu);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (Utilities.VersionCheck(11))
            {
                this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            this.Title = "Partner Webseite";

            string url = Intent.GetStringExtra("url");

            SetContentView(Resource.Layout.WebLayout);
            web = FindViewById<WebView>(Resource.Id.webView1);
            web.Settings.JavaScriptEnabled = true;
            web.Settings.SetSupportZoom(true);
            web.Settings.BuiltInZoomControls = true;
            // Pages under that path load at a fixed scale of 100. All other pages use overview
            // mode with a wide viewport, so they open zoomed out to fit.
            if (url.Contains("content-portal.example/html/bausteine/"))
            {
                web.SetInitialScale(100);
            }
            else
            {
                web.Settings.LoadWithOverviewMode = true;
                web.Settings.UseWideViewPort = true;
            }
            web.SetWebViewClient(new WebClient(this));
            web.LoadUrl(url);
        }

        private class WebClient : WebViewClient
        {
            string baseurl;
            WebActivity _Activity;

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Loading the address here and returning true keeps every followed link in this
                // WebView.
                view.LoadUrl(url);
                return true;
            }

            public override void OnLoadResource(WebView view, string url)
            {
                base.OnLoadResource(view, url);
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                baseurl = url;
                if(_Activity.btn != null)
                {
                    _Activity.btn.SetEnabled(false);
                }

                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                if (_Activity.btn != null)
                {
                    _Activity.btn.SetEnabled(true);
                }
                base.OnPageFinished(view, url);
            }

            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                // Shows the error text, and DoBack runs as the callback.
                Utilities.ShowMessage(_Activity, description, _Activity.DoBack);
            }

            public WebClient (WebActivity Activity)
            {
                _Activity = Activity;
            }
        }

    }

}
