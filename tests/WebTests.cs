/*
 * Tests the web page screen reached from a rule or provision row. It covers how a page is scaled,
 * what the browser menu item hands to the device as an outside VIEW intent, and how back, up and
 * the error dialog's OK move through page history. It also checks how PDF links go through a
 * document viewer.
 */
using Xunit;

namespace Tests
{
    public class WebTests
    {
        private const string Page = "WebActivity: Partner Webseite  [up]\nweb: ";

        [Fact]
        public void A_link_opens_its_page_and_the_browser_button_opens_it_outside()
        {
            var device = TestApp.Start();
            Assert.Equal(Page + "https://content-portal.example/html/bausteine/dguv-v-38.html (100 % scale)\n" +
                "menu: menu_browser \"Im Browser öffnen\" enabled", device.Run("tap 0", "tap 1", "tap 2", "tap 1"));
            // The browser item sends an intent with no component, which the device lists as opened
            // outside.
            Assert.EndsWith("\nopened outside: android.intent.action.VIEW https://content-portal.example/html/bausteine/dguv-v-38.html",
                device.Run("menu menu_browser"));
            Assert.StartsWith(Page + "https://www.example.org/next.html (100 % scale)", device.Run("link https://www.example.org/next.html"));
            // Back first returns to the previous page in the same view; the next back leaves the
            // activity.
            Assert.StartsWith(Page + "https://content-portal.example/html/bausteine/dguv-v-38.html", device.Run("back"));
            Assert.StartsWith("DetailActivity: Seitenschutz anbringen", device.Run("back"));
            // Up leaves the web screen at once, even with a page in its history.
            Assert.StartsWith("DetailActivity: Seitenschutz anbringen", device.Run("tab 1", "tap 6", "link https://www.example.org/next.html", "up"));
        }

        [Fact]
        public void A_page_that_cannot_load_shows_its_message_and_OK_goes_back_a_page_or_closes()
        {
            var device = TestApp.Start();
            Assert.Equal(Page + "www.example.org/bm/3-1.html (fitted to width)\n" +
                "menu: menu_browser \"Im Browser öffnen\" disabled\n" +
                "dialog: \"net::ERR_INVALID_URL\" [positive: OK]", device.Run("tap 0", "tap 2", "tap 3", "tap 1"));
            // With no page to go back to, OK closes the web screen.
            Assert.StartsWith("DetailActivity: Schutzhelm tragen", device.Run("button positive"));
            Assert.Contains("\ndialog: \"net::ERR_FILE_NOT_FOUND\" [positive: OK]", device.Run("back", "tap 1", "tap 2", "tap 1", "link https://www.example.org/next.html", "link file:///nonexistent.html"));
            Assert.StartsWith(Page + "https://www.example.org/next.html", device.Run("button positive"));
        }

        [Fact]
        public void A_pdf_goes_through_the_viewer_and_the_browser_gets_it_without_either_prefix()
        {
            var device = TestApp.Start();
            Assert.StartsWith(Page + "https://docs.google.com/gview?embedded=true&url=https://www.example.org/regeln/dguv-r-101-038.PDF (fitted to width)",
                device.Run("tap 0", "tap 1", "tap 3", "tap 1"));
            Assert.EndsWith("outside: android.intent.action.VIEW https://www.example.org/regeln/dguv-r-101-038.PDF", device.Run("menu menu_browser"));
            // A viewer link followed inside the page also reaches the browser bare, with the http
            // scheme and viewer prefix removed.
            Assert.EndsWith("outside: android.intent.action.VIEW https://x.example/a.pdf",
                device.Run("link http://docs.google.com/gview?embedded=true&url=https://x.example/a.pdf", "menu menu_browser"));
        }
    }
}
