/*
 * Draws one tree row as an icon plus wrapping text, both shifted right by the item's depth.
 * UpdateItem stores Level, OnMeasure turns it into Offset and sizes the text, and OnLayout places
 * both children using that Offset, so layout depends on a measure pass after the last update.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Gefaehrdungskatalog
{
    // Tree list cell with an indented icon and text, laid out in code

    public class CustomTreeCell : ViewGroup
    {
        ImageView Icon;
        TextView Text;
        int Offset;
        int Level;

        public CustomTreeCell(TreeAdapter Source) : base(Source.Context)
        {
            Icon = new ImageView(this.Context);
            Text = new TextView(this.Context);
            this.SetBackgroundColor(DataModul.BackColor);
            Text.SetTextColor(DataModul.TextColor);
            AddView(Text);
            AddView(Icon);
            Icon.Clickable = false;
            Text.Clickable = false;
            this.Clickable= false;
        }

        public void UpdateItem(ITreeItem Item)
        {
            if (Item != null)
            {
                Icon.SetImageDrawable(Item.CurrentIcon);
                Text.Text = Item.Name;
                Level = Item.Level;
            }
        }

        public void UpdateImage(Drawable Image)
        {
            Icon.SetImageDrawable(Image);
        }

        protected override void OnMeasure(int wSpec, int hSpec)
        {
            // Level 1 gives Offset dp002, and each deeper level adds dp020, so Level 3 gives
            // 2*dp020 + dp002.
            Offset = (Level - 1) * DataModul.dp020;
            Offset += DataModul.dp002;
            int w = MeasureSpec.GetSize(wSpec);
            // The text gets the width left after the indent and the dp025 icon column. OnLayout
            // starts the text at Offset + dp025, so its right edge lands at w.
            int ws = MeasureSpec.MakeMeasureSpec(w - DataModul.dp025 - Offset, MeasureSpecMode.Exactly);
            int hs = MeasureSpec.MakeMeasureSpec(1024, MeasureSpecMode.AtMost);
            Text.Measure(ws, hs);
            // The height is the text height plus dp008, which covers the dp004 top inset used in
            // OnLayout.
            SetMeasuredDimension(w, DataModul.dp008 + Text.MeasuredHeight);
        }


        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            Icon.Layout(Offset + DataModul.dp002, DataModul.dp004, Offset + DataModul.dp020, DataModul.dp024);
            Text.Layout(Offset + DataModul.dp025, DataModul.dp004, Offset + DataModul.dp025 + Text.MeasuredWidth, DataModul.dp004 + Text.MeasuredHeight);
        }

    }

}
