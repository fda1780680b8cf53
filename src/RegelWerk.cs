/*
 * A grouping node named by its short code that gathers Regel items. It is never clickable, and
 * because it has no parameterless constructor it cannot be loaded through ReadData.
 */
namespace Gefaehrdungskatalog
	{
	public class RegelWerk : DataItem
		{
		private string _Kurz;
		private TreeItems<Regel> _Regeln;

		public string Kurz
			{
			get
				{
				return _Kurz;
				}
			}

		public TreeItems<Regel> Regeln
			{
			get
				{
				return _Regeln;
				}
			}

		public RegelWerk(string Kurz)
			{
			_Regeln = new TreeItems<Regel>();
			_Kurz = Kurz;
			_Name = Kurz;
			}

		public override bool Enabled
			{
			get
				{
				return false;
				}
			}

		public override void Fill(SQLite.SQLiteQuery Data)
			{
			}
		}
	}
