/*
 * Builds an in-memory catalogue tree from the SQLite database. The KatalogRoot constructor starts
 * the load. FillItems selects Katalog rows of the child type whose Parent is the node's ID,
 * creates each child with new T() and calls its Fill. In KatalogItem that Fill recurses through
 * FillItems, so Katalog, Gewerk and Gefaerdung nodes load depth-first. Gefaerdung and Loesung
 * override Fill and instead resolve link IDs through DataModul lookup tables. Expanded and
 * ExpandedCount track which parts of the tree are open.
 */
using Android.Graphics.Drawables;
using SQLite;
using System;
using System.Collections.Generic;

namespace Gefaehrdungskatalog
{
    public abstract class KatalogItem<T> : DataItem, ITreeItem where T : DataItem, new()
    {
        /// <summary>
        /// Liste mit allen untergeordneten Elementen des Knotens
        /// </summary>
        private readonly TreeItems<T> _Items;

        /// <summary>
        /// Typ der Unterelemente des Knotens
        /// </summary>
        protected abstract KatalogType GetItemType();

        /// <summary>
        /// Anzahl der gesetzten Elemente + Anelemente bei nicht geschlossenendeen Elementen
        /// </summary>
        public override int ExpandedCount { get { int c = _Items.Count; if (_Expanded) { foreach (T i in _Items) { if (i.Expanded) c += i.ExpandedCount; } } return c; } }

        /// <summary>
        /// Status, ob das Element geöffnet ist. Beim Schließen wird das Element und alle Unterelemente auf geschlossen gesetzt
        /// </summary>
        public override bool Expanded
        {
            get { return _Expanded; }
            set
            {
                // Collapsing cascades through the child setters, but only into children that were
                // open; a child already closed leaves its subtree untouched. Opening changes only
                // this node.
                if (value != _Expanded)
                {
                    _Expanded = value;
                    if (!value) foreach (T i in _Items) i.Expanded = false;
                }
            }
        }

        public TreeItems<T> Items { get { return _Items; } }

        /// <summary>
        /// Exposes the same child list through the interface, so tree code can walk nodes without
        /// knowing T.
        /// </summary>
        IList<ITreeItem> ITreeItem.Childs { get { return _Items; } }

        protected void FillItems()
        {
            SQLiteQuery Data;
            T Item;

            // Children are rows whose Type matches this level's child type and whose Parent equals
            // this node's ID.
            Data = new SQLiteQuery("SELECT [ID], [Name] FROM [Katalog] WHERE [Type] = ?1 AND [Parent] = ?2", DataModul.Database.Handle);
            // The finally block closes the query even when a child's Fill throws.
            try
            {
                Data.BindInt32(1, (int)GetItemType());
                Data.BindInt64(2, _ID);
                while (Data.Next())
                {
                    Item = new T();
                    // For KatalogItem children, Fill runs their own FillItems here, so a nested
                    // query opens while this one is still stepping.
                    Item.Fill(Data);
                    _Items.Add(Item);
                }
            }
            finally { Data.Close(); }
        }

        /// <summary>
        /// Initialisierung des Items mit den aus der Datenbank gelesenen Inhalten
        /// </summary>
        /// <param name="Data">Datensatz</param>
        public override void Fill(SQLiteQuery Data)
        {
            // _ID must be read before FillItems, which binds it as the Parent filter.
            _ID = Data.ReadInt64(0, 0L);
            _Name = Data.ReadText(1, "");
            FillItems();
        }

        public KatalogItem() : base()
        {
            _Items = new TreeItems<T>();
        }
    }


    public class Loesung : DataItem
    {
        private readonly TreeItems<Bestimmung> _Bestimmungen;
        private readonly TreeItems<RegelWerk> _Regelwerke;

        public override int Level { get { return 3; } }

        public TreeItems<Bestimmung> Bestimmungen { get { return _Bestimmungen; } }
        public TreeItems<RegelWerk> Regelwerke { get { return _Regelwerke; } }

        /// <summary>
        /// Initialisierung des Items mit den aus der Datenbank gelesenen Inhalten
        /// </summary>
        /// <param name="Data">Datensatz</param>
        public override void Fill(SQLiteQuery Data)
        {
            Bestimmung Best;
            Regel Regel;
            RegelWerk Werk;

            _ID = Data.ReadInt64(0, 0L);
            _Name = Data.ReadText(1, "");

            // Link IDs missing from DataModul.Bestimmungen are skipped silently, so that table
            // needs to be loaded before this Fill runs.
            DataModul.ReadLinks(ZuordungsType.Bestimmung, _ID, (long BID) =>
            {
                if (DataModul.Bestimmungen.TryGetValue(BID, out Best)) _Bestimmungen.Add(Best);
            });

            DataModul.ReadLinks(ZuordungsType.Regelwerk, _ID, (long BID) =>
            {
                // Rules are grouped by their Werk value. The first rule of a Werk creates a
                // RegelWerk, and later ones find it by a linear search on Kurz. Example: rules
                // A(X), B(Y), C(X) give X holding A and C, then Y holding B.
                if (DataModul.Regeln.TryGetValue(BID, out Regel))
                {
                    Werk = null;
                    foreach (RegelWerk i in _Regelwerke)
                    {
                        if (i.Kurz == Regel.Werk)
                        {
                            Werk = i;
                            break;
                        }
                    }
                    if (Werk is null)
                    {
                        Werk = new RegelWerk(Regel.Werk);
                        _Regelwerke.Add(Werk);
                    }
                    Werk.Regeln.Add(Regel);
                }
            });
        }

        public override Drawable CurrentIcon { get { return DataModul.SquareGreen; } }

        public Loesung() : base()
        {
            _Bestimmungen = new TreeItems<Bestimmung>();
            _Regelwerke = new TreeItems<RegelWerk>();
        }
    }

    public class Gefaerdung : KatalogItem<Loesung>
    {
        public override int Level { get { return 2; } }
        protected override KatalogType GetItemType() { return KatalogType.Loesung; }

        /// <summary>
        /// Initialisierung des Items mit den aus der Datenbank gelesenen Inhalten
        /// </summary>
        /// <param name="Data">Datensatz</param>
        public override void Fill(SQLiteQuery Data)
        {
            Loesung Item;

            // Unlike the base Fill, this calls no FillItems. Children come from link rows resolved
            // through DataModul.Loesungen, so the same Loesung object can sit under several
            // Gefaerdung nodes.
            _ID = Data.ReadInt64(0, 0L);
            _Name = Data.ReadText(1, "");

            DataModul.ReadLinks(ZuordungsType.Loesung, _ID, (long BID) =>
            {
                if (DataModul.Loesungen.TryGetValue(BID, out Item)) Items.Add(Item);
            });
        }

        public override Drawable CurrentIcon
        {
            get
            {
                // The icon follows the open state. Gewerk uses the blue pair, and Loesung uses a
                // fixed green square.
                if (Expanded) return DataModul.MinusRed;
                return DataModul.PlusRed;
            }
        }
    }

    public class Gewerk : KatalogItem<Gefaerdung>
    {
        public override int Level { get { return 1; } }
        protected override KatalogType GetItemType() { return KatalogType.Gefaerdung; }

        public override Drawable CurrentIcon
        {
            get
            {
                if (Expanded) return DataModul.MinusBlue;
                return DataModul.PlusBlue;
            }
        }
    }

    public class Katalog : KatalogItem<Gewerk>
    {
        /// <summary>
        /// Katalog and KatalogRoot both report level 0, so the root and its catalogues share a
        /// level.
        /// </summary>
        public override int Level { get { return 0; } }
        protected override KatalogType GetItemType() { return KatalogType.Gewerk; }

    }

    public class KatalogRoot : KatalogItem<Katalog>
    {
        public override int Level { get { return 0; } }
        protected override KatalogType GetItemType() { return KatalogType.Katalog; }

        /// <summary>
        /// Constructing the root loads the whole tree synchronously. With ID 0, the top-level
        /// catalogues are the rows with Parent 0.
        /// </summary>
        public KatalogRoot() : base()
        {
            _ID = 0L;
            _Name = "Katalog";
            FillItems();
        }
    }
}
