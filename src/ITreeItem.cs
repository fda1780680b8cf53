/*
 * Contract for one node shown by TreeAdapter. On expand, Childs are inserted below the node, and
 * on collapse ExpandedCount rows are removed.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;

namespace Gefaehrdungskatalog
{
    public enum ZuordungsType
    {
        Bestimmung = 10,
        Regelwerk = 11,
        Loesung = 12
    }

    public enum KatalogType
    {
        Katalog = 1,
        Gewerk = 2,
        Gefaerdung = 3,
        Loesung = 4
    }

    public interface ITreeItem
    {
        long ID { get; }
        bool Enabled { get; }
        bool Expanded { get; set; }
        /// <summary>
        /// Zero makes TreeAdapter.ToggleItem refuse to expand or collapse the node.
        /// </summary>
        int ExpandedCount { get; }
        IList<ITreeItem> Childs { get; }
        Drawable CurrentIcon { get; }
        string Name { get; }
        int Level { get; }
    }
}
