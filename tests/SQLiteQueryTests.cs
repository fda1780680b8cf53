/*
 * Tests SQLiteQuery on a fresh database whose table T holds one row of nulls: placeholders bind by
 * their number, null columns give the caller's default, and errors raise SQLiteException.
 */
using System.IO;
using SQLite;
using Xunit;

namespace Tests
{
    public class SQLiteQueryTests
    {
        private static SQLiteConnection NewDatabase()
        {
            var db = new SQLiteConnection(Path.Combine(TestApp.NewFolder(), "test.db3"), false);
            db.Execute("CREATE TABLE T (A INTEGER, B TEXT)");
            db.Execute("INSERT INTO T VALUES (NULL, NULL)");
            return db;
        }

        [Fact]
        public void Parameters_reach_the_placeholder_of_their_number()
        {
            // Column 0 selects ?2, so it must return the value bound second; 9000000000 needs more
            // than 32 bits.
            var query = new SQLiteQuery("SELECT ?2, ?1", NewDatabase().Handle);
            query.BindInt32(1, 7);
            query.BindInt64(2, 9000000000L);
            Assert.True(query.Next());
            Assert.Equal(9000000000L, query.ReadInt64(0, 0));
            Assert.Equal(7L, query.ReadInt64(1, 0));
            Assert.False(query.Next());
            query.Close();
        }

        [Fact]
        public void A_null_column_gives_the_default()
        {
            var query = new SQLiteQuery("SELECT A, B, 'x' FROM T", NewDatabase().Handle);
            Assert.True(query.Next());
            Assert.Equal(5L, query.ReadInt64(0, 5));
            Assert.Equal("none", query.ReadText(1, "none"));
            Assert.Equal("x", query.ReadText(2, "none"));
            query.Close();
        }

        [Fact]
        public void Errors_throw_and_close_after_a_failed_read_does_not()
        {
            var db = NewDatabase();
            Assert.Throws<SQLiteException>(() => new SQLiteQuery("SELECT [Nope] FROM T", db.Handle));
            // abs of the smallest 64-bit integer overflows, so preparing succeeds but stepping
            // fails; Close must still work afterwards and leave the connection usable, as the
            // count shows.
            var query = new SQLiteQuery("SELECT abs(-9223372036854775807 - 1)", db.Handle);
            Assert.Throws<SQLiteException>(() => query.Next());
            query.Close();
            Assert.Equal(1, db.ExecuteScalar<int>("SELECT COUNT(*) FROM T"));
        }
    }
}
