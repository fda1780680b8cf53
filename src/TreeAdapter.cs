using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Gefaehrdungskatalog
{
    public delegate void LinkCallback(long BID);

    /// <summary>
    /// Flat adapter over a tree: expanding a row splices its children into the list right below it,
    /// collapsing removes them again.
    /// </summary>
    public class TreeAdapter : BaseAdapter<ITreeItem>
    {

        private List<ITreeItem> ItemsInTable;
        private Android.App.Activity _Context;
        public Context Context { get { return _Context; } }

        public TreeAdapter(Android.App.Activity Context, IList<ITreeItem> itemsInTable)
        {
            // The list is copied, so the adapter can insert and remove rows without touching the
            // caller's list.
            ItemsInTable = new List<ITreeItem>();
            ItemsInTable.AddRange(itemsInTable);
            _Context = Context;
        }

        /// <summary>
        /// Stable IDs hold only if every visible item has a distinct ID.
        /// </summary>
        public override bool HasStableIds { get { return true; } }

        public override long GetItemId(int position)
        {
            return ItemsInTable[position].ID;
        }
        public override ITreeItem this[int position]
        {
            get { return ItemsInTable[position]; }
        }

        public override int Count
        {
            get { return ItemsInTable.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ITreeItem Item = ItemsInTable[position];
            CustomTreeCell entry;
            if (convertView is CustomTreeCell)
            {// can we reuse the cell? - if so, we'll save resources
                entry = (CustomTreeCell)convertView;
            }
            else
            {// Well, nothing to reuse - let's inflate a new cell and fill in the info we've got
                entry = new CustomTreeCell(this);
            }
            entry.UpdateItem(Item);
            return entry;
        }

        public bool ToggleItem(AdapterView.ItemClickEventArgs e, out ITreeItem Item)
        {
            int position = e.Position;
            Item = this[e.Position];
            if (Item == null)
            {// fallback, should really never happen
                return false;
            }

            // Collapse removes exactly this many rows after the item, so it must equal the number
            // of rows that expanding added, or rows of siblings get removed.
            int count = Item.ExpandedCount;

            if (count == 0)
            {// no child items, so we cannot expand anything...
                return false;
            }

            if (Item.Expanded)
            {// Okay time to collapse those children!
                Item.Expanded = false;
                // Example: item at position 3 with ExpandedCount 4 removes positions 4 to 7.
                ItemsInTable.RemoveRange(position + 1, count);    // remove the number of items we'd previously expanded
                NotifyDataSetChanged();
            }
            else
            {// time to expand the children
                Item.Expanded = true;
                // Only direct children are inserted; they come in with whatever Expanded state
                // they carry.
                ItemsInTable.InsertRange(position + 1, Item.Childs);   // add the child items below the expanded item
                NotifyDataSetChanged();
            }
            // The clicked view is refreshed directly so the expand or collapse icon changes at
            // once.
            if (e.View is CustomTreeCell)
            {
                (e.View as CustomTreeCell).UpdateImage(Item.CurrentIcon);
            }
            // True tells the caller the row changed state; false means a leaf or no item.
            return true; 
        }

    }

}
