// Stand-in for the Android framework (Mono.Android): Android.Widget as far as the app calls it.
// The list view takes its rows from the adapter, measures them at the screen width and raises
// ItemClick for a tap; the tab host makes each tab's content once, when the tab is first shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using StandIn;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
    }

    /// <summary>Measures to one line height per line of its text, at most MaxLines.</summary>
    public class TextView : View
    {
        internal const int LineHeight = 20, CharWidth = 8;
        private int maxLines = int.MaxValue;

        public TextView(Context context) : base(context) { }

        public string Text { get; set; } = "";
        public TextUtils.TruncateAt Ellipsize { get; set; }

        public void SetTextColor(Color color) { }

        public void SetMaxLines(int maxLines) { this.maxLines = maxLines; }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Text is never wrapped: each '\n'-separated line counts as one line whatever the
            // width, unlike Android. For "ab\nc" with no padding and an AtMost width of 100, the
            // width is 2 × 8 = 16 and the height 2 × 20 = 40, or 20 after SetMaxLines(1).
            string[] lines = (Text ?? "").Split('\n');
            int width = lines.Max(l => l.Length) * CharWidth + PaddingHorizontal;
            int size = MeasureSpec.GetSize(widthMeasureSpec);
            if (MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly)
                width = size;
            else if (MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.AtMost)
                width = Math.Min(width, size);
            SetMeasuredDimension(width, Math.Min(lines.Length, maxLines) * LineHeight + PaddingVertical);
        }
    }

    public class ImageView : View
    {
        public enum ScaleType { FitCenter }

        public ImageView(Context context) : base(context) { }

        internal Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; }

        public void SetScaleType(ScaleType scaleType) { }
    }

    public class TabHost : FrameLayout
    {
        private TabWidget tabWidget;
        private FrameLayout tabContent;
        private int currentTab = -1;

        public TabHost(Context context) : base(context) { }

        public interface ITabContentFactory
        {
            View CreateTabContent(string tag);
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }

            internal string Tag { get; }
            internal View Indicator { get; private set; }
            internal ITabContentFactory Factory { get; private set; }
            internal View Content { get; set; }

            public TabSpec SetIndicator(View view) { Indicator = view; return this; }

            public TabSpec SetContent(ITabContentFactory contentFactory) { Factory = contentFactory; return this; }
        }

        internal List<TabSpec> Tabs { get; } = new List<TabSpec>();

        public void Setup()
        {
            tabWidget = FindViewById<TabWidget>(Android.Resource.Id.Tabs)
                ?? throw new InvalidOperationException("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
            tabContent = FindViewById<FrameLayout>(Android.Resource.Id.Tabcontent)
                ?? throw new InvalidOperationException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public void AddTab(TabSpec tabSpec)
        {
            tabWidget.AddView(tabSpec.Indicator);
            Tabs.Add(tabSpec);
            if (currentTab == -1)
                CurrentTab = 0;
        }

        public int CurrentTab
        {
            get { return currentTab; }
            set
            {
                if (value < 0 || value >= Tabs.Count || value == currentTab)
                    return;
                currentTab = value;
                TabSpec spec = Tabs[value];
                if (spec.Content == null)
                {
                    spec.Content = spec.Factory.CreateTabContent(spec.Tag);
                    tabContent.AddView(spec.Content);
                }
            }
        }

        internal View CurrentView => currentTab >= 0 ? Tabs[currentTab].Content : null;
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public virtual bool HasStableIds => false;
        public virtual int ViewTypeCount => 1;

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

        public virtual int GetItemViewType(int position) => 0;

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        /// <summary>
        /// Carries only the view and position; Android's also gives the parent and the row id.
        /// </summary>
        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(View view, int position) { View = view; Position = position; }

            public View View { get; }
            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        private BaseAdapter adapter;
        private List<(View View, int Type)> rows;

        public ListView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public int DividerHeight { get; set; } = 1;

        public BaseAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                adapter.Changed += () => rows = LayOutRows(rows);
                rows = LayOutRows(null);
            }
        }

        /// <summary>The rows as shown: each one measured at the screen width and laid out below the last.</summary>
        internal IReadOnlyList<View> Rows => rows.Select(r => r.View).ToList();

        /// <summary>
        /// Every row is made at once, not just those on screen, and a row is reused only at the
        /// same position with the same view type, where Android recycles by type across positions.
        /// With rows 40 and 20 high and the default DividerHeight of 1, the tops are 0 and 41.
        /// </summary>
        private List<(View, int)> LayOutRows(List<(View View, int Type)> earlier)
        {
            var result = new List<(View, int)>();
            int top = 0;
            for (int position = 0; position < adapter.Count; position++)
            {
                int type = adapter.GetItemViewType(position);
                View convertView = earlier != null && position < earlier.Count && earlier[position].Type == type ? earlier[position].View : null;
                View row = adapter.GetView(position, convertView, this);
                row.Measure(MeasureSpec.MakeMeasureSpec(Device.ScreenWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                row.Layout(0, top, Device.ScreenWidth, top + row.MeasuredHeight);
                top += row.MeasuredHeight + DividerHeight;
                result.Add((row, type));
            }
            return result;
        }

        internal string Tap(int position)
        {
            if (position < 0 || position >= rows.Count || rows[position].View.Height == 0)
                return $"no row {position} is shown";
            if (!adapter.IsEnabled(position))
                return $"row {position} is disabled";
            ItemClick?.Invoke(this, new ItemClickEventArgs(rows[position].View, position));
            return null;
        }
    }
}
