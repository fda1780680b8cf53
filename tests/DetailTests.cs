using Android.Content;
using Gefaehrdungskatalog;
using Xunit;

namespace Tests
{
    public class DetailTests
    {
        /// <summary>
        /// The screen after opening Rohbau, Absturz and Seitenschutz anbringen: row 0 is the
        /// designation switch, and only row 1 carries the link icon.
        /// </summary>
        private const string NewDesignations =
            "DetailActivity: Seitenschutz anbringen  [up]\n" +
            "tabs: *Bestimmungen | Regeln\n" +
            "  0  Stand: ab Mai 2014 (Hier tippen zum Ändern)\n" +
            "  1  [ExtLink]  DGUV V 38  Bauarbeiten\n" +
            "  2  ArbSchG  Arbeitsschutzgesetz";

        [Fact]
        public void Provisions_switch_between_the_new_and_the_old_designations()
        {
            var device = TestApp.Start();
            Assert.Equal(NewDesignations, device.Run("tap 0", "tap 1", "tap 2"));
            // Execute returns the command's answer, not the screen, and the row without a link
            // icon answers as disabled.
            Assert.Equal("row 2 is disabled", device.Execute("tap 2"));
            Assert.EndsWith("\ndialog: \"Datenstand wählen\" [positive: bis Mai 2014 (alt)] [neutral: ab Mai 2014) (neu)]", device.Run("tap 0"));
            Assert.Equal(
                "DetailActivity: Seitenschutz anbringen  [up]\n" +
                "tabs: *Bestimmungen | Regeln\n" +
                "  0  Stand: bis Mai 2014 (Hier tippen zum Ändern)\n" +
                "  1  [ExtLink]  BGV C22  Bauarbeiten (alt)\n" +
                "  2  ArbSchG  Arbeitsschutzgesetz\n" +
                "  3  BGV A1  Grundsätze der Prävention (alt)", device.Run("button positive"));
            Assert.Equal(NewDesignations, device.Run("tap 0", "button neutral"));
        }

        [Fact]
        public void Rules_show_under_their_rule_books_and_only_rules_with_a_link_open()
        {
            var device = TestApp.Start();
            Assert.EndsWith(
                "tabs: Bestimmungen | *Regeln\n" +
                "  0  Gelbe Mappe\n" +
                "  1  [ExtLink]  1.1  Absturzsicherung\n" +
                "  2  1.4  Seitenschutz\n" +
                "  3  Blaue Mappe\n" +
                "  4  [ExtLink]  2.3  Schutznetze\n" +
                "  5  TRBS\n" +
                "  6  [ExtLink]  2121  Gefährdung von Personen durch Absturz", device.Run("tap 0", "tap 1", "tap 2", "tab 1"));
            // A rule-book header (row 0) and a rule without a link icon (row 2) both answer as
            // disabled.
            Assert.Equal("row 0 is disabled", device.Execute("tap 0"));
            Assert.Equal("row 2 is disabled", device.Execute("tap 2"));
        }

        [Fact]
        public void Tabs_show_only_for_what_a_solution_has_and_leaving_keeps_the_tree()
        {
            var device = TestApp.Start();
            string tree = device.Run("tap 0", "tap 1", "tap 4");
            // The tree has Rohbau and both hazards open, so row 3 is Schutznetz spannen, which has
            // only provisions and so shows only their tab. Row 5 has only rules, and row 6 has
            // neither, leaving just the title line.
            Assert.Contains("\ntabs: *Bestimmungen\n", device.Run("tap 3"));
            Assert.Equal(tree, device.Run("up"));
            Assert.Contains("\ntabs: *Regeln\n", device.Run("tap 5"));
            Assert.Equal(tree, device.Run("back"));
            Assert.Equal("DetailActivity: Unterweisung durchführen  [up]", device.Run("tap 6"));
            // An id that matches no solution keeps the title seen on the main screen and shows no
            // tabs.
            device.Activities[0].StartActivity(new Intent(device.Activities[0], typeof(DetailActivity)).PutExtra("lid", 999L));
            Assert.Equal("DetailActivity: SiGe Mobile  [up]", device.Screen());
        }

        [Fact]
        public void Rules_group_by_rule_book_in_first_seen_order_links_to_missing_ids_are_skipped_and_the_header_comes_first()
        {
            string app = TestApp.InstallCopy(1, "INSERT INTO Zuordnungen VALUES (10, 30, 999), (11, 30, 998), (11, 30, 204), (12, 20, 997)");
            var device = TestApp.Start(appDir: app);
            Loesung loesung = DataModul.Loesungen[30];
            Assert.Equal(new[] { "GM", "BM", "TRBS" }, loesung.Regelwerke.ConvertAll(w => w.Kurz));
            Assert.Equal(new[] { new long[] { 200, 202 }, new long[] { 201, 204 }, new long[] { 203 } },
                loesung.Regelwerke.ConvertAll(w => w.Regeln.ConvertAll(r => r.ID).ToArray()));
            Assert.Equal(new long[] { 100, 101, 102 }, loesung.Bestimmungen.ConvertAll(b => b.ID));
            Assert.Equal(new long[] { 30, 31 }, ((Katalog)DataModul.Katalog.Items[0]).Items[0].Items[0].Items.ConvertAll(l => l.ID));

            // The adapter counts one more than the three provisions: position 0 is the designation
            // row, enabled with id 0, and each provision sits one place later.
            var adapter = new BestimmungAdapter(device.Activities[0], loesung.Bestimmungen);
            Assert.Equal(4, adapter.Count);
            Assert.Equal(0, adapter.GetItemId(0));
            Assert.True(adapter.IsEnabled(0));
            Assert.Same(loesung.Bestimmungen[0], adapter[1]);
        }
    }
}
