/*
 * Holds one row of the Bestimmungen table. DataModul.ReadData fills it from the column order ID,
 * Kurz_2014, Lang_2014, Kurz_2013, Lang_2013, Link.
 */
namespace Gefaehrdungskatalog
	{
	using System;
	using SQLite;

	public class Bestimmung : DataItem
		{
		public string Name_Alt { get { return _Name_Alt; } }
		public string Kurz_Alt { get { return _Kurz_Alt; } }
		public string Kurz { get { return _Kurz; } }
		public string Link { get { return _Link; } }

		public override bool Enabled { get { return _Enabled; } }

		private string _Name_Alt, _Kurz_Alt, _Kurz, _Link;
		private bool _Enabled;

		public override void Fill(SQLiteQuery Data)
			{
			_ID = Data.ReadInt64(0, 0);
			_Kurz = Data.ReadText(1, "");
			_Name = Data.ReadText(2, "");
			_Kurz_Alt = Data.ReadText(3, "");
			_Name_Alt = Data.ReadText(4, "");
			_Link = Data.ReadText(5, "");
			// The entry is clickable only when it carries a link; an empty link disables it.
			_Enabled = !String.IsNullOrEmpty(_Link);
			}
		}
	}
