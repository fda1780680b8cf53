/*
 * Tests the expandable tree on the main screen. Each catalogue tab keeps its own list, and tapping
 * a trade or hazard row opens or closes it, shifting the rows below by the number shown or hidden.
 * Indentation and the plus, minus and square icons show each row's depth and state.
 */
using Gefaehrdungskatalog;
using Xunit;

namespace Tests
{
    public class TreeTests
    {
        [Fact]
        public void Each_catalogue_has_its_tab_and_keeps_its_list()
        {
            var device = TestApp.Start();
            device.Run("tap 0", "tab 2");
            Assert.Equal("MainActivity: SiGe Mobile\ntabs: Hochbau | Tiefbau | *Abbruch", device.Screen());
            // Switching tabs keeps each list as it was: Tiefbau is still closed here, and back on
            // Hochbau, Rohbau is still open.
            Assert.EndsWith("*Tiefbau | Abbruch\n  0  [PlusBlue]  Kanalbau", device.Run("tab 1"));
            Assert.Contains("  0  [MinusBlue]  Rohbau\n  1    [PlusRed]  Absturz\n", device.Run("tab 0"));
        }

        [Fact]
        public void Trades_open_to_hazards_and_hazards_to_solutions_and_close_again()
        {
            var device = TestApp.Start();
            Assert.EndsWith(
                "  0  [MinusBlue]  Rohbau\n" +
                "  1    [MinusRed]  Absturz\n" +
                "  2      [SquareGreen]  Seitenschutz anbringen\n" +
                "  3      [SquareGreen]  Schutznetz spannen\n" +
                "  4    [PlusRed]  Herabfallende Teile\n" +
                "  5  [PlusBlue]  Dachdecker", device.Run("tap 0", "tap 1"));
            Assert.EndsWith("  0  [PlusBlue]  Rohbau\n  1  [PlusBlue]  Dachdecker", device.Run("tap 0"));
            Assert.EndsWith(
                "  0  [MinusBlue]  Rohbau\n" +
                "  1    [PlusRed]  Absturz\n" +
                "  2    [PlusRed]  Herabfallende Teile\n" +
                "  3  [MinusBlue]  Dachdecker\n" +
                "  4    [MinusRed]  Absturz vom Dach\n" +
                "  5      [SquareGreen]  Seitenschutz anbringen", device.Run("tap 0", "tap 3", "tap 4"));
        }

        [Fact]
        public void The_count_of_an_open_node_takes_in_its_open_children_and_closing_removes_just_those_rows()
        {
            var device = TestApp.Start();
            Gewerk rohbau = ((Katalog)DataModul.Katalog.Items[0]).Items[0];
            // Rohbau is closed before any tap, yet it already counts its two hazards; opening both
            // hazards adds their two solutions each.
            Assert.Equal(2, rohbau.ExpandedCount);
            device.Run("tap 0", "tap 1", "tap 4");
            Assert.Equal(2 + 2 + 2, rohbau.ExpandedCount);
            Assert.EndsWith("  4    [MinusRed]  Herabfallende Teile\n" +
                "  5      [SquareGreen]  Schutzhelm tragen\n" +
                "  6      [SquareGreen]  Unterweisung durchführen\n" +
                "  7  [PlusBlue]  Dachdecker", device.Screen());
            // Closing Absturz (row 1) drops only its two solution rows; the open Herabfallende
            // Teile moves up with its children.
            Assert.EndsWith("  1    [PlusRed]  Absturz\n" +
                "  2    [MinusRed]  Herabfallende Teile\n" +
                "  3      [SquareGreen]  Schutzhelm tragen\n" +
                "  4      [SquareGreen]  Unterweisung durchführen\n" +
                "  5  [PlusBlue]  Dachdecker", device.Run("tap 1"));
            Assert.EndsWith("  0  [PlusBlue]  Rohbau\n  1  [PlusBlue]  Dachdecker", device.Run("tap 0"));
            // Closing Rohbau leaves the hazard opened earlier closed as well.
            Assert.False(rohbau.Items[1].Expanded);
        }
    }
}
