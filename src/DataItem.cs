namespace Gefaehrdungskatalog
	{
	using System.Collections.Generic;
	using Android.Graphics.Drawables;
	using Java.Lang;
	using SQLite;

	/// <summary>
	/// Base for tree entries. By default an entry is clickable, collapsed, at level 0, with no icon
	/// and no children.
	/// </summary>
	public abstract class DataItem : Object, ITreeItem
		{
		public DataItem()
			{
			_Expanded = false;
			}

		/// <summary>
		/// Ist der Eintrag anklickbar?
		/// Wird hauptsächlich verwendet um vorsortierte Einträge, sowie Bestimmungen-Einträge ohne Link nicht anklickbar zu machen.
		/// </summary>
		public virtual bool Enabled
			{
			get
				{
				return true;
				}
			}

		/// <summary>Ist dieses Element aufgeklappt?</summary>
		public virtual bool Expanded
			{
			get
				{
				return _Expanded;
				}
			set
				{
				_Expanded = value;
				}
			}

		protected bool _Expanded;

		/// <summary>Wie viele Unterelemente hängen an diesem Element?</summary>
		public virtual int ExpandedCount
			{
			get
				{
				return 0;
				}
			}

		/// <summary>Gibt das zum aktuellen Status des Button passende Icon zurück.</summary>
		public virtual Drawable CurrentIcon
			{
			get
				{
				return null;
				}
			}

		/// <summary>Gibt die Einrückungstiefe des Buttons im Baum an.</summary>
		public virtual int Level
			{
			get
				{
				return 0;
				}
			}

		/// <summary>
		/// Explicit implementation, so it cannot be overridden. A subclass with children must
		/// implement ITreeItem again to return its own list.
		/// </summary>
		IList<ITreeItem> ITreeItem.Childs
			{
			get
				{
				return DataModul.EmptyList;
				}
			}

		public long ID	{ get { return _ID; } }
		public string Name { get { return _Name; } }

		protected long _ID;
		protected string _Name;

		/// <summary>
		/// Called once per row, with the query positioned on that row. The column order is set by
		/// the query in DataModul.
		/// </summary>
		public abstract void Fill(SQLiteQuery Data);
		}
	}
