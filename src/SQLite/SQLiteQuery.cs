using System;
using SQLitePCL;

namespace SQLite
{
	/// <summary>
	/// One prepared statement on a connection's handle. Parameters are 1-based (?1, ?2); columns
	/// are 0-based, and a NULL column gives the default. Close must be called once the rows are read.
	/// </summary>
	public class SQLiteQuery
	{
		private readonly sqlite3 _Handle;
		private sqlite3_stmt _Statement;

		public SQLiteQuery(string QueryText, sqlite3 Handle)
		{
			_Handle = Handle;
			Check(raw.sqlite3_prepare_v2(Handle, QueryText, out _Statement));
		}

		/// <summary>Steps to the next row; false at the end.</summary>
		public bool Next()
		{
			int Result = raw.sqlite3_step(_Statement);
			if (Result == raw.SQLITE_ROW)
				return true;
			if (Result == raw.SQLITE_DONE)
				return false;
			Check(Result);
			return false;
		}

		public void BindInt32(int Index, int Value)
		{
			Check(raw.sqlite3_bind_int(_Statement, Index, Value));
		}

		public void BindInt64(int Index, long Value)
		{
			Check(raw.sqlite3_bind_int64(_Statement, Index, Value));
		}

		public long ReadInt64(int Column, long Default)
		{
			if (raw.sqlite3_column_type(_Statement, Column) == raw.SQLITE_NULL)
				return Default;
			return raw.sqlite3_column_int64(_Statement, Column);
		}

		public string ReadText(int Column, string Default)
		{
			if (raw.sqlite3_column_type(_Statement, Column) == raw.SQLITE_NULL)
				return Default;
			return raw.sqlite3_column_text(_Statement, Column).utf8_to_string();
		}

		/// <summary>
		/// Finalizes the statement. The result of finalize repeats the last step's error, which the
		/// step has already thrown, so it is not checked here.
		/// </summary>
		public void Close()
		{
			raw.sqlite3_finalize(_Statement);
		}

		private void Check(int Result)
		{
			if (Result != raw.SQLITE_OK)
				throw SQLiteException.New((SQLite3.Result)Result, raw.sqlite3_errmsg(_Handle).utf8_to_string());
		}
	}
}
