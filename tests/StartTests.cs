/*
 * Tests the app's start. The splash screen gives way to the main screen after its delay. The
 * database asset is copied into the data folder again only when the manifest's version code rises,
 * and the copied version is kept in shared preferences.
 */
using System.IO;
using System.Text.RegularExpressions;
using SQLite;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void The_splash_loads_the_catalogue_and_gives_way_to_the_main_screen_after_two_seconds()
        {
            var device = new StandIn.Device(typeof(Gefaehrdungskatalog.SplashActivity).Assembly, TestApp.NewFolder());
            string started = device.Start();
            Assert.Matches(@"^started SplashActivity at \d+ ms\s+started MainActivity at \d+ ms\s+finished SplashActivity$", started);
            // The device skips the wait instead of sleeping, so the logged start time of
            // MainActivity shows the two-second delay.
            Assert.True(long.Parse(Regex.Match(started, @"MainActivity at (\d+)").Groups[1].Value) >= 2000, started);
            Assert.StartsWith("MainActivity: SiGe Mobile\ntabs: *Hochbau | Tiefbau | Abbruch\n", device.Screen());
            // The splash is already finished, so back on the main screen closes the app.
            Assert.Equal("(the app is closed)", device.Run("back"));
        }

        [Fact]
        public void The_database_is_copied_again_only_for_a_higher_version_code()
        {
            string data = TestApp.NewFolder(), copy = Path.Combine(data, "files", "SiGe.db3");
            TestApp.Start(data);
            Assert.Equal("dbv=1", File.ReadAllText(Path.Combine(data, "shared_prefs", "AppConfigs")).Trim());
            using (var db = new SQLiteConnection(copy))
            {
                db.Execute("UPDATE Katalog SET Name = 'Geändert' WHERE ID = 1");
                // Renaming a row and adding 5000 rows makes the copy differ from the asset, so the
                // later byte comparison shows a fresh copy.
                db.Execute("CREATE TABLE Gross AS WITH RECURSIVE N(I) AS (SELECT 1 UNION ALL SELECT I + 1 FROM N WHERE I < 5000) SELECT I FROM N");
            }

            Assert.Contains("*Geändert | Tiefbau", TestApp.Start(data).Screen());

            string update = TestApp.InstallCopy(2);
            Assert.Contains("*Hochbau | Tiefbau", TestApp.Start(data, update).Screen());
            Assert.Equal(File.ReadAllBytes(Path.Combine(update, "Assets", "SiGe.db3")), File.ReadAllBytes(copy));
            Assert.Equal("dbv=2", File.ReadAllText(Path.Combine(data, "shared_prefs", "AppConfigs")).Trim());
        }
    }
}
