/*
 * Small Activity helpers: a one-button message dialog, an API-level test and a URL opener.
 * ShowMessage builds a MessageDlg, which shows itself from its constructor; when OK is tapped, it
 * runs the optional callback and disposes itself.
 */
namespace Gefaehrdungskatalog
	{
	using System;
	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Views;

	public static class Utilities
		{
		private class MessageDlg : AlertDialog.Builder, IDialogInterfaceOnClickListener
			{
			private MessageCallback OnMessageDone;

			void IDialogInterfaceOnClickListener.OnClick(IDialogInterface dialog, int which)
				{
				if (OnMessageDone != null)
					OnMessageDone();
				Dispose();
				}

			public MessageDlg(string Message, MessageCallback OnDone, Activity Caller)
				: base(Caller)
				{
				OnMessageDone = OnDone;
				SetPositiveButton("OK", this);
				SetMessage(Message);
				Show();
				}
			}

		public static void ShowMessage(this Activity By, string Message, MessageCallback OnDone = null)
			{
			new MessageDlg(Message, OnDone, By);
			}

		public static bool VersionCheck(int MinSDK)
			{
			return (int)Build.VERSION.SdkInt >= MinSDK;
			}

		private const string docs1 = "https://docs.google.com/gview?embedded=true&url=";
		private const string docs2 = "http://docs.google.com/gview?embedded=true&url=";

		/// <summary>
		/// With InBrowser, the docs1 or docs2 viewer prefix is stripped and the bare address goes
		/// to an ACTION_VIEW intent. Otherwise a URL ending in ".pdf", in any letter case, gets
		/// docs1 prepended, and the URL opens in WebActivity through the "url" extra.
		/// </summary>
		public static void OpenURL(Activity Caller, string Url, bool InBrowser = false)
			{
			Intent intent;

			if (InBrowser)
				{
				if (Url.StartsWith(docs1))
					Url = Url.Remove(0, docs1.Length);
				else if (Url.StartsWith(docs2))
					Url = Url.Remove(0, docs2.Length);

				intent = new Intent(Intent.ActionView);
				intent.SetData(Android.Net.Uri.Parse(Url));
				Caller.StartActivity(intent);
				return;
				}

			if (Url.ToLower().EndsWith(".pdf"))
				Url = docs1 + Url;

			intent = new Intent(Caller, typeof(WebActivity));
			intent.PutExtra("url", Url);
			Caller.StartActivity(intent);
			}
		}
	}
