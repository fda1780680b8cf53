/*
 * Bit-flag options for opening a SQLite connection and for creating tables. The Flags attribute
 * lets the values be combined with bitwise OR.
 */
using System;

namespace SQLite
{
	 [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 0x00000001,
        ReadWrite = 0x00000002,
        Create = 0x00000004,
        NoMutex = 0x00008000,
        FullMutex = 0x00010000,
        SharedCache = 0x00020000,
        PrivateCache = 0x00040000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }
    [Flags]
    public enum CreateFlags
	{
		None = 0,
		ImplicitPK = 0x1,
		ImplicitIndex = 0x2,
		/// <summary>
		/// Equals ImplicitPK | ImplicitIndex (0x1 | 0x2), so it sets both bits.
		/// </summary>
		AllImplicit = 0x3,

		AutoIncPK = 0x4
	}
	
}
