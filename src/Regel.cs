/*
 * Holds one row of Regelwerke, which DataModul.ReadData fills from the column order ID, Werk,
 * ONum, Name, Link. As with Bestimmung, it is clickable only when its link is non-empty.
 */
namespace Gefaehrdungskatalog
	{
	using System;
	using SQLite;

	public class Regel : DataItem
		{
		public string Werk { get { return _Werk; } }
		public string ONum { get { return _ONum; } }
		public string Link { get { return _Link; } }

		public override bool Enabled { get { return _Enabled; } }

		private string _Werk, _ONum, _Link;
		private bool _Enabled;

		public override void Fill(SQLiteQuery Data)
			{
			_ID = Data.ReadInt64(0, 0);
			_Werk = Data.ReadText(1, "");
			_ONum = Data.ReadText(2, "");
			_Name = Data.ReadText(3, "");
			_Link = Data.ReadText(4, "");
			_Enabled = !String.IsNullOrEmpty(_Link);
			}
		}
	}
