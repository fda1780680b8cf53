// Stand-in for the Android framework (Mono.Android): Android.App as far as the app calls it. The
// device (StandIn.Device) starts, stacks and finishes the activities and shows the dialogs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp { get; private set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { HomeAsUp = showHomeAsUp; }
    }

    public class Activity : Context
    {
        internal View ContentView { get; private set; }
        internal Menu Menu { get; } = new Menu();

        public string Title { get; set; }
        public Intent Intent { get; set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        /// <summary>
        /// Always present here, whatever the Theme; Android returns null when the theme has no
        /// action bar.
        /// </summary>
        public ActionBar ActionBar { get; } = new ActionBar();
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater();

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnDestroy() { }

        /// <summary>
        /// The saved state is always null here, so OnCreate always runs as on a first start.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);

        internal void PerformDestroy() => OnDestroy();

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null);

        public void SetContentView(View view) => ContentView = view;

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void StartActivity(Intent intent) => Device.Current.StartActivity(this, intent);

        public void Finish() => Device.Current.Finish(this);
    }

    public class AlertDialog : Java.Lang.Object, IDialogInterface
    {
        internal string Message { get; private set; }
        internal SortedDictionary<int, (string Text, IDialogInterfaceOnClickListener Listener)> Buttons { get; } =
            new SortedDictionary<int, (string, IDialogInterfaceOnClickListener)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { dialog.Buttons[-1] = (text, listener); return this; }

            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { dialog.Buttons[-3] = (text, listener); return this; }

            public AlertDialog Show()
            {
                Device.Current.Dialog = dialog;
                return dialog;
            }
        }
    }
}
