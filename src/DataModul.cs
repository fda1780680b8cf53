/*
 * Loads the app's shared state once per start and exposes it through static getters. Initialise
 * first reads the device size, icons, colours and pixel dimensions from the Activity's resources.
 * It then copies the bundled SQLite database into app storage when the package version code is
 * newer than the last copied one, opens it, fills the three lookup dictionaries through ReadData
 * and finally builds the catalogue root. Initialise must run before any getter is read, because
 * every backing field stays null or zero until then. ReadLinks later queries the same connection
 * on demand.
 */
namespace Gefaehrdungskatalog
	{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Util;
	using SQLite;

	public static class DataModul
		{
		//================

		public static void Initialise(Activity Context)
			{
			//------------
			//Alle globalen Daten initialisieren

			_Bestimmungen = new Dictionary<long, Bestimmung>();

			_Regeln = new Dictionary<long, Regel>();

			_Loesungen = new Dictionary<long, Loesung>();

			// Shared empty list that DataItem returns as its ITreeItem.Childs, so leaf items
			// allocate no list of their own.
			_EmptyList = new TreeItems<ITreeItem>();

			//------------
			//Device informationen ermitteln

			_IsTablet = (Context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) >= Android.Content.Res.ScreenLayout.SizeLarge;

			//------------
			//Drawable Resourcen ermitteln

			if (Utilities.VersionCheck(21))
				{
				// Context.GetDrawable exists from API level 21; older devices go through
				// Resources.GetDrawable instead.
				_LinkIcon = Context.GetDrawable(Resource.Drawable.ExtLink);
				_PlusBlue = Context.GetDrawable(Resource.Drawable.PlusBlue);
				_MinusBlue = Context.GetDrawable(Resource.Drawable.MinusBlue);
				_PlusRed = Context.GetDrawable(Resource.Drawable.PlusRed);
				_MinusRed = Context.GetDrawable(Resource.Drawable.MinusRed);
				_SquareGreen = Context.GetDrawable(Resource.Drawable.SquareGreen);
				}
			else
				{
				_LinkIcon = Context.Resources.GetDrawable(Resource.Drawable.ExtLink);
				_PlusBlue = Context.Resources.GetDrawable(Resource.Drawable.PlusBlue);
				_MinusBlue = Context.Resources.GetDrawable(Resource.Drawable.MinusBlue);
				_PlusRed = Context.Resources.GetDrawable(Resource.Drawable.PlusRed);
				_MinusRed = Context.Resources.GetDrawable(Resource.Drawable.MinusRed);
				_SquareGreen = Context.Resources.GetDrawable(Resource.Drawable.SquareGreen);
				}

			//------------
			//Farbdefinitionen

			if (Utilities.VersionCheck(23))
				{
				// Context.GetColor exists from API level 23; older versions use
				// Resources.GetColor, which already returns a Color.
				BackColor = new Color(Context.GetColor(Resource.Color.tree_backcolor));
				TextColor = new Color(Context.GetColor(Resource.Color.tree_text));

				LineColor1 = new Color(Context.GetColor(Resource.Color.solidlines_alpha));
				TextColor1 = new Color(Context.GetColor(Resource.Color.buttontext));
				BackColor1 = new Color(Context.GetColor(Resource.Color.buttonback));
				}
			else
				{
				BackColor = Context.Resources.GetColor(Resource.Color.tree_backcolor);
				TextColor = Context.Resources.GetColor(Resource.Color.tree_text);

				LineColor1 = Context.Resources.GetColor(Resource.Color.solidlines_alpha);
				TextColor1 = Context.Resources.GetColor(Resource.Color.buttontext);
				BackColor1 = Context.Resources.GetColor(Resource.Color.buttonback);
				}

			// Keeps the RGB of LineColor1 but sets alpha to 100 of 255, about 39% opacity, giving
			// a translucent line of the same hue.
			LineColor2 = new Color(LineColor1.R, LineColor1.G, LineColor1.B, 100);

			//------------
			//Maßdefinitionen

			dp001 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp001));
			// GetDimension yields pixels as a float, and Convert.ToInt32 rounds to the nearest
			// integer with halves going to the even value, so 2.5 px becomes 2 and 3.5 px becomes
			// 4.
			dp002 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp002));
			dp003 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp003));
			dp004 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp004));
			dp005 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp005));
			dp008 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp008));
			dp020 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp020));
			dp024 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp024));
			dp025 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp025));

			dp115 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp115));
			dp230 = Convert.ToInt32(Context.Resources.GetDimension(Resource.Dimension.dp230));

			//------------
			//Datenbank

			string DBPath = Context.FilesDir.AbsolutePath + "/SiGe.db3";

			// The stored "dbv" preference holds the version code that last copied the bundled
			// database. It defaults to 0, so a first start always copies.
			using (ISharedPreferences prefs = Context.GetSharedPreferences("AppConfigs", FileCreationMode.Private))
				{
				int loaded_dbv = Context.PackageManager.GetPackageInfo(Context.PackageName, 0).VersionCode;
				// Any newer version code overwrites the local copy with the asset from the new
				// package.
				if (prefs.GetInt("dbv", 0) < loaded_dbv)
					{
					// FileMode.Create truncates an existing file before the asset is streamed in.
					using (FileStream DBFile = new FileStream(DBPath, FileMode.Create, FileAccess.Write))
						{
						using (Stream s = Context.Assets.Open("SiGe.db3"))
							{
							s.CopyTo(DBFile);
							// The version is recorded only after CopyTo has returned, so an
							// exception during the copy leaves the old value and the copy is
							// retried on the next start.
							using (ISharedPreferencesEditor edit = prefs.Edit())
								{
								edit.PutInt("dbv", loaded_dbv);
								edit.Commit();
								}
							}
						}
					}
				}

			// Opened only after the FileStream is closed, so the connection reads the finished
			// copy; ReadData and ReadLinks both depend on this handle.
			_Database = new SQLiteConnection(DBPath, false);

			// Each SELECT lists its columns in the order the matching Fill method reads them by
			// index, so changing one side requires changing the other.
			ReadData<Bestimmung>(_Bestimmungen, "SELECT [ID],[Kurz_2014],[Lang_2014],[Kurz_2013],[Lang_2013],[Link] FROM [Bestimmungen]");
			ReadData<Regel>(_Regeln, "SELECT [ID],[Werk],[ONum],[Name],[Link] FROM [Regelwerke]");
			ReadData<Loesung>(_Loesungen, "SELECT [ID],[Name] FROM [Katalog] WHERE [Type]=4");

			//------------

			_Katalog = new KatalogRoot();
			}

		/// <summary>
		/// Creates one T per result row, lets it fill itself from the current row and stores it
		/// under its ID. Dictionary.Add throws on a duplicate ID, and the finally block closes the
		/// query even then.
		/// </summary>
		private static void ReadData<T>(Dictionary<long, T> Dict, string QueryText)
			where T : DataItem, new()
			{
			T item;
			var query = new SQLiteQuery(QueryText, _Database.Handle);
			try
				{
				while (query.Next())
					{
					item = new T();
					item.Fill(query);
					Dict.Add(item.ID, item);
					}
				}
			finally
				{
				query.Close();
				}
			}

		/// <summary>
		/// Binds the assignment type to ?1 and the owner ID to ?2, then passes each matching BID to
		/// Callback in row order. When no row matches, the callback is not called.
		/// </summary>
		public static void ReadLinks(ZuordungsType Typ, long AID, LinkCallback Callback)
			{
			var query = new SQLiteQuery("SELECT [BID] FROM [Zuordnungen] WHERE [Type]=?1 AND [AID]=?2", _Database.Handle);
			try
				{
				query.BindInt32(1, (int)Typ);
				query.BindInt64(2, AID);
				while (query.Next())
					Callback(query.ReadInt64(0, 0));
				}
			finally
				{
				query.Close();
				}
			}

		//================

		private static TreeItems<ITreeItem> _EmptyList;
		private static bool _IsTablet;

		private static Drawable _LinkIcon;
		private static Drawable _PlusBlue, _MinusBlue, _PlusRed, _MinusRed;
		private static Drawable _SquareGreen;

		public static TreeItems<ITreeItem> EmptyList { get { return _EmptyList; } }
		public static bool IsTablet { get { return _IsTablet; } }

		public static Color BackColor { get; private set; }
		public static Color TextColor { get; private set; }
		public static Color BackColor1 { get; private set; }
		public static Color TextColor1 { get; private set; }
		public static Color LineColor1 { get; private set; }
		public static Color LineColor2 { get; private set; }

		public static int dp001 { get; private set; }
		public static int dp002 { get; private set; }
		public static int dp003 { get; private set; }
		public static int dp004 { get; private set; }
		public static int dp005 { get; private set; }
		public static int dp008 { get; private set; }
		public static int dp020 { get; private set; }
		public static int dp024 { get; private set; }
		public static int dp025 { get; private set; }
		public static int dp115 { get; private set; }
		public static int dp230 { get; private set; }

		public static Drawable LinkIcon { get { return _LinkIcon; } }
		public static Drawable PlusBlue { get { return _PlusBlue; } }
		public static Drawable MinusBlue { get { return _MinusBlue; } }
		public static Drawable PlusRed { get { return _PlusRed; } }
		public static Drawable MinusRed { get { return _MinusRed; } }
		public static Drawable SquareGreen { get { return _SquareGreen; } }

		private static SQLiteConnection _Database;
		private static Dictionary<long, Bestimmung> _Bestimmungen;       //Bestimmung Text
		private static Dictionary<long, Regel> _Regeln;                  //Regel Text
		private static Dictionary<long, Loesung> _Loesungen;             //Loesung Text, noetig falls eine Loesung nur als Text vorliegt, oder als Bild/AutoCAD  (Link)

		public static SQLiteConnection Database { get { return _Database; } }
		public static Dictionary<long, Bestimmung> Bestimmungen { get { return _Bestimmungen; } }
		public static Dictionary<long, Regel> Regeln { get { return _Regeln; } }
		public static Dictionary<long, Loesung> Loesungen { get { return _Loesungen; } }

		private static KatalogRoot _Katalog;
		public static KatalogRoot Katalog { get { return _Katalog; } }
		//================
		}
	}
