/*
 * Covers the Scan scene: loading behind a loading screen, the error without a camera, unlocking by
 * scanning pages, holograms for closed bricks, touch focus, the tablet hint, sharing a screenshot,
 * and how unlocked content, brick counters and persistence show in the menu. Most checks chain
 * snippets: ToScan opens the scene, Page1 scans the first page and dismisses the message, Back
 * returns to the menu, and Grid prints the games view and then the collection view. The last two
 * checks skip the host and build components directly, with Build.Set filling members by name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host.Build;
using static Tests.HostRun;

namespace Tests
{
    public class ScanTests
    {
        /// <summary>
        /// The 1.1 second wait covers loading, since the Scan scene appears between 0.5 and 1.1
        /// seconds after the click.
        /// </summary>
        private const string ToScan = "click Scan\nwait 1.1\n";
        /// <summary>
        /// Tracking the page for two seconds unlocks it, and OK closes the message.
        /// </summary>
        private const string Page1 = ToScan + "track Page1 found\nwait 2\nclick OK\n";
        private const string Back = "click Back\nwait 0.1\n";
        private const string Grid = "click Games\nframes 1\nshow\nclick Collection\nframes 1\nshow\n";

        /// <summary>
        /// Passes only when every part appears somewhere in the text, in any order.
        /// </summary>
        private static void Has(string text, params string[] parts)
        {
            foreach (var part in parts) Assert.Contains(part, text);
        }

        [Fact]
        public void ScanLoadsBehindTheLoadingScreen()
        {
            var output = Run("click Scan\nshow\nwait 0.5\nshow Loading\nwait 0.6\nshow\n");
            // Right after Scan, the AR and VR buttons are not interactable and the loading spinner
            // is the last thing listed.
            Assert.EndsWith("AR interactable=false\nVR interactable=false\nLoading\nLoading/Spinner\n", output.After("show"));
            Has(output.After("show Loading"), "color=RGBA(0.46, 0.51, 0.53, 1)");
            Assert.DoesNotContain("scene Scan", output.After("wait 0.5"));
            Has(output.After("wait 0.6"), "scene Scan");
            Has(output.After("show", 2), "InfoPanels/Panel1\n");
            // Opened directly, Scan lists no info panels, whereas arriving from the menu shows the
            // first panel.
            Assert.DoesNotContain("InfoPanels", Run("show\n", "--scene", "Scan").After("show"));
        }

        [Fact]
        public void TrackingStartFailsWithoutCamera()
        {
            // With --no-camera, the Error scene loads after Scan; with a camera it does not, even
            // two frames later.
            Has(Run(ToScan, "--no-camera"), "scene Error");
            Assert.DoesNotContain("scene Error", Run(ToScan + "frames 2\n"));
        }

        [Fact]
        public void ScanningAPageUnlocks()
        {
            // Page1 shows its model at once and the congratulation message after two seconds, with
            // Back, Info and Share disabled. Page2 found before OK raises no second message.
            // Losing Page1 hides its model, and scanning it again gives the old-detail text.
            var output = Run(ToScan + "track Page1 found\nshow Page1\nwait 2\nshow\ntrack Page2 found\nclick OK\nshow\n" +
                "track Page1 lost\nshow Page1\ntrack Page1 found\nwait 2\nshow Message\n");
            Has(output.After("show Page1"), "Page1/Model pos");
            Has(output.After("show"), "Message playing\nMessage/Panel\nMessage/MessageBox term=scan_text_congratulation_new_detail",
                "Back interactable=false", "Info interactable=false", "Share interactable=false");
            Assert.DoesNotMatch("MessageBox|interactable=false", output.After("show", 2));
            Has(output.After("show Page1", 2), "Page1/Model inactive");
            Assert.Matches("^Message [^\n]*\\)\nMessage/Panel .*color=RGBA\\(0, 0, 0, 0.6\\)\n(.*\n)*.*term=scan_text_old_detail", output.After("show Message"));
            // Basketball stays closed, so scanning Page1 does not open it.
            Has(output, "\"game_basketball\",\"_isOpen\":false");
        }

        [Fact]
        public void ClosedBricksShowHolograms()
        {
            // On the second visit after Page1, brick 0 shows its standard model while the other
            // bricks still show holograms.
            var output = Run(Page1 + "show\n" + Back + ToScan + "show\n");
            Assert.Matches("Brick0/Hologram\n(.*\n.*Brick\\d/Hologram\n){4}", output.After("show"));
            Has(output.After("show", 2), "Holograms/Brick0/Standard\n", "Holograms/Brick1/Hologram\n");
        }

        [Fact]
        public void TouchFocusesOncePerSpell()
        {
            // Touches at the start, again at once, about 1.4 seconds later and 0.1 seconds after
            // that give focus only for the first and last, so a focus blocks new ones for more
            // than 1.4 and at most 1.5 seconds.
            var output = Run(ToScan + "touch Began 1 1\ntouch Began 1 1\nwait 1.4\ntouch Began 1 1\nwait 0.1\ntouch Began 1 1\n");
            var focus = Enumerable.Range(1, 4).Select(n => output.After("touch Began 1 1", n).Contains("focus"));
            Assert.Equal(new[] { true, false, false, true }, focus);
        }

        [Fact]
        public void TabletGetsItsOwnHint()
        {
            // A 1536x2048 screen at 264 dpi gets the tablet hint; the default screen gets the
            // plain hint, and the newline stops the tablet term from matching.
            Has(Run(ToScan + "show Hint\n", "--screen", "1536x2048", "--dpi", "264"), "term=scan_text_hint_tablet");
            Has(Run(ToScan + "show Hint\n"), "term=scan_text_hint\n");
        }

        [Fact]
        public void ShareWritesAJpeg()
        {
            var data = NewData();
            // The first line after Share is "share " plus a file path inside the data folder;
            // Substring(6) drops that prefix.
            var line = Run(ToScan + "click Share\n", "--data", data).After("click Share").Split('\n')[0];
            Assert.StartsWith("share " + data + "/", line);
            // A JPEG file begins with the bytes FF D8.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(line.Substring(6)).Take(2));
        }

        [Fact]
        public void BackShowsUnlockedContent()
        {
            // Bulgarian is chosen before the scan, and its toggle still reads on after returning
            // to the menu.
            var output = Run("click Settings\nclick Bulgarian\nclick AR\n" + Page1 + Back + Grid + "show Bulgarian\n");
            Has(output.After("show"), "GamesView/Tower\n", "GamesView/Basketball interactable=false");
            Has(output.After("show", 2), "CollectionView/Cell1\n", "Cell1/Counter text=\"x1\"", "CollectionView/Cell2 interactable=false");
            Assert.EndsWith(" on", output.After("show Bulgarian").Split('\n')[0]);
            // Escape also returns to the menu, and scanning another page afterwards still raises
            // the new-detail message.
            output = Run(ToScan + "track Page1 found\nwait 2\nkey Escape\nwait 0.1\n" + ToScan + "track Page2 found\nwait 2\nshow Message\n");
            Has(output.After("wait 0.1"), "scene Menu");
            Has(output.After("show Message"), "Message/MessageBox pos");
        }

        [Fact]
        public void BrickDetailCounts()
        {
            // Page1 and Page4 are unlocked. Cell1 starts at 1, Plus makes 2, three Minus clicks
            // stop at 0, and the grid then reads x0. Play stays inactive for Cell1 but is shown
            // for Cell4.
            var output = Run(Page1 + "track Page4 found\nwait 2\nclick OK\n" + Back + Grid +
                "click Cell1\nshow UpView\nclick Plus\nshow UpView/Counter\nclick Minus\nclick Minus\nclick Minus\n" +
                "show UpView/Counter\nclick BackFromUpView\nshow Cell1\nclick Cell4\nshow Play\n");
            Has(output.After("show UpView"), "term=lego_cash", "texture=lego_cash", "text=\"1\"", "UpView/Play inactive");
            Has(output.After("show UpView/Counter"), "text=\"2\"");
            Has(output.After("show UpView/Counter", 2), "text=\"0\"");
            Has(output.After("show Cell1"), "text=\"x0\"");
            Assert.DoesNotContain("inactive", output.After("show Play"));
        }

        [Fact]
        public void ContentOutlivesTheRun()
        {
            var data = NewData();
            // The first run unlocks Page1 and raises Cell1 to 2 before quitting; the second run on
            // the same folder shows the tower and x2.
            Run(Page1 + Back + "click Collection\nframes 1\nclick Cell1\nclick Plus\nquit\n", "--data", data);
            var output = Run(Grid, "--data", data);
            Has(output.After("show"), "GamesView/Tower\n");
            Has(output.After("show", 2), "CollectionView/Cell1\n", "Cell1/Counter text=\"x2\"");
        }

        [Fact]
        public void OpenersReportThePriorState()
        {
            // One game and one lego are enough; DbControll is initialized with them before both
            // openers are wired to it by member name.
            var content = ScriptableObject.CreateInstance<VallerexBricksContentCollection>();
            content.Games = new[] { new VallerexGame() };
            content.Legos = new[] { new VallerexLego() };
            var go = new GameObject("Openers");
            var db = go.AddComponent<DbControll>();
            db.Initialize(content);
            var game = Set(go.AddComponent<VallerexGameOpener>(), "DbControll", db);
            var lego = Set(go.AddComponent<VallerexLegoOpener>(), "DbControll", db);
            var heard = "";
            // The handler records each event's type and flag: the first open of each reports False
            // and the second True.
            VallerexContentOpener.OpenContent listen = (type, open) => heard += type + " " + open + ",";
            VallerexContentOpener.TryContentOpen += listen;
            foreach (var opener in new VallerexContentOpener[] { game, lego, game, lego }) opener.TryOpenContent();
            // Unsubscribing keeps this static event from calling the handler in later tests.
            VallerexContentOpener.TryContentOpen -= listen;
            Assert.Equal("Game False,Lego False,Game True,Lego True,", heard);
        }

        [Fact]
        public void DecreaseStopsAtZero()
        {
            var lego = new VallerexLego();
            var go = new GameObject("UpView");
            // UpView gets a lego with count 0 and a Text on the same object as its counter.
            var upView = Set(go.AddComponent<UpView>(), "_lego", lego, "Counter", go.AddComponent<Text>());
            upView.Counter.text = "0";
            // Decrease at zero leaves both the text and the count at 0.
            upView.Decrease();
            Assert.Equal(("0", 0), (upView.Counter.text, lego.Count));
        }
    }
}
