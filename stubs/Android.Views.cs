// Stand-in for the Android framework (Mono.Android): Android.Views as far as the app calls it.
// Views measure and lay out as on a device; nothing is drawn. The inflaters read the app's
// Resources/layout and Resources/menu files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using StandIn;

namespace Android.Views
{
    public enum LayerType { None, Software, Hardware }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public bool Clickable { get; set; }
        public bool Selected { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        internal int Left { get; private set; }
        internal int Top { get; private set; }
        internal int Height { get; private set; }
        internal int PaddingVertical { get; private set; }
        internal int PaddingHorizontal { get; private set; }

        public static class MeasureSpec
        {
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }

        public void SetBackgroundColor(Color color) { }

        public void SetLayerType(LayerType layerType, Paint paint) { }

        /// <summary>
        /// Only the sums of opposite sides are kept, which is all the measuring here reads; Android
        /// keeps each side.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingHorizontal = left + right;
            PaddingVertical = top + bottom;
        }

        public T FindViewById<T>(int id) where T : View => Find(id) as T;

        internal virtual View Find(int id) => Id == id ? this : null;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Height = b - t;
            OnLayout(true, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            /// <summary>
            /// Both sizes are ignored; nothing here lays a view out by its layout parameters.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }

        public int ChildCount => children.Count;

        internal IReadOnlyList<View> Children => children;

        public void AddView(View child) => children.Add(child);

        internal override View Find(int id) => base.Find(id) ?? children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetEnabled(bool enabled);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    internal class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public string Title { get; set; }
        public bool Enabled { get; private set; } = true;

        public IMenuItem SetEnabled(bool enabled) { Enabled = enabled; return this; }
    }

    internal class Menu : Java.Lang.Object, IMenu
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            // Items of nested submenus are read flat into the same menu, as Descendants finds
            // items at any depth; Android builds submenus for them.
            foreach (var item in Device.Current.Table.Load("menu", menuRes).Descendants("item"))
                ((Menu)menu).Items.Add(new MenuItem
                {
                    ItemId = Device.Current.Table.IdOf((string)item.Attribute(Device.AndroidNs + "id")),
                    Title = (string)item.Attribute(Device.AndroidNs + "title"),
                });
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public View Inflate(int resource, ViewGroup root)
        {
            View view = Create(Device.Current.Table.Load("layout", resource));
            root?.AddView(view);
            return root ?? view;
        }

        private View Create(XElement element)
        {
            // Only these tags are known; any other throws InvalidOperationException, where Android
            // throws an InflateException.
            View view = element.Name.LocalName switch
            {
                "TabHost" => new TabHost(context),
                "TabWidget" => new TabWidget(context),
                "FrameLayout" => new FrameLayout(context),
                "LinearLayout" => new LinearLayout(context),
                "ListView" => new ListView(context),
                "TextView" => new TextView(context),
                "ImageView" => new ImageView(context),
                "WebView" => new WebView(context),
                var tag => throw new InvalidOperationException("Binary XML file: error inflating class " + tag),
            };
            // Only android:id is read; other attributes, such as text, sizes or orientation, are
            // ignored.
            string id = (string)element.Attribute(Device.AndroidNs + "id");
            if (id != null)
                view.Id = Device.Current.Table.IdOf(id);
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            return view;
        }
    }
}
