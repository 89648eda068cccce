/*
 * Runs the default Menu scene through host scripts and checks navigation between its views, the
 * interactable state of closed bricks and games, the info panels, language switching, the back
 * key, and saving at quit. Persistence checks point the host at a fresh data folder, edit the
 * PlayerPrefs.json it writes, and run again to see the edited content loaded. Screen checks read
 * the output slice after the n-th show command.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void ContentIsSavedAtQuitAndLoadedByTheNextRun()
        {
            // A fresh folder keeps one run's saved prefs out of other tests.
            var data = NewData();
            // An empty script still saves at quit: the run prints SAVE with the tower game closed,
            // writes PlayerPrefs.json, and prints no LOAD because no file existed yet.
            var first = Run("", "--data", data);
            Assert.Contains("SAVE{\"Games\":[{\"_term\":\"game_tower\",\"_isOpen\":false", first);
            Assert.True(File.Exists(Path.Combine(data, "PlayerPrefs.json")));
            Assert.DoesNotContain("LOAD", first);

            var prefs = Path.Combine(data, "PlayerPrefs.json");
            // Six leaderboard rows for game 0 are built with scores 1, 6, 3, 5, 2 and 4.
            var rows = string.Join(",", new[] { 1, 6, 3, 5, 2, 4 }.Select(s => "{\"game\":0,\"playerName\":\"p\",\"score\":" + s + "}"));
            File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("tower\\u0022,\\u0022_isOpen\\u0022:false", "tower\\u0022,\\u0022_isOpen\\u0022:true")
                .Replace("Leaderboards\\u0022:[]", "Leaderboards\\u0022:[" + rows.Replace("\"", "\\u0022") + "]"));
            var second = Run("click Games\nframes 1\nshow GamesView\npause\n", "--data", data);
            Assert.Contains("LOAD{", second);
            Assert.Contains("GamesView/Tower pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0)\n", second);
            // Only the tower was opened, so Darts stays not interactable.
            Assert.Contains("GamesView/Darts pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0) interactable=false", second);
            // After the second run's save, the row with score 1 is gone while the row with score 6
            // remains.
            var saved = File.ReadAllText(prefs);
            Assert.Contains("score\\u0022:6}", saved);
            Assert.DoesNotContain("score\\u0022:1}", saved);
        }

        [Fact]
        public void MenuNavigationShowsOnlyTheChosenView()
        {
            // Each click is followed by a show, so the n-th show slice belongs to the n-th view;
            // the first show is the start state, the AR view.
            var output = Run("show\nclick Collection\nshow\nclick Games\nshow\nclick VR\nshow\nclick AR\nshow\nclick Settings\nshow\n");
            var views = new[] { ("ARView", "menu_icon_scan"), ("CollectionView", "menu_headertext"), ("GamesView", "menu_icon_games"),
                ("VRView", "menu_icon_VR"), ("ARView", "menu_icon_scan") };
            for (int i = 0; i < views.Length; i++)
            {
                var screen = output.After("show", i + 1);
                Assert.Contains("Title term=" + views[i].Item2, screen);
                // A line counts as a top-level view when it starts with Scroll/ and has exactly
                // one slash, so only one view may be listed at a time.
                Assert.Single(screen.Split('\n'), l => l.StartsWith("Scroll/") && l.Split('/').Length == 2);
                Assert.Contains("Scroll/" + views[i].Item1 + "\n", screen);
            }
            // Settings replaces the scroll area, so its slice has the language panel and
            // BackFromSettings but no Scroll line.
            var settings = output.After("show", 6);
            Assert.Contains("Title term=menu_language", settings);
            Assert.Contains("\nLanguage\n", settings);
            Assert.Contains("\nBackFromSettings\n", settings);
            Assert.DoesNotContain("Scroll", settings);
        }

        [Fact]
        public void ClosedBricksAndGamesAreNotInteractable()
        {
            // With nothing opened, all five cells show their index and a counter of x0 and are not
            // interactable, and clicking Cell1 is refused with a message.
            var output = Run("click Collection\nclick Cell1\nshow\nclick Games\nframes 1\nshow GamesView\n");
            var grid = output.After("show");
            for (int i = 1; i <= 5; i++)
            {
                Assert.Contains($"Cell{i} interactable=false\nScroll/CollectionView/Cell{i}/Index text=\"{i}\"", grid);
                Assert.Contains($"Cell{i}/Counter text=\"x0\"", grid);
            }
            Assert.Contains("Cell1 is not interactable", output.After("click Cell1"));
            // Exactly five games view lines end in interactable=false.
            Assert.Equal(5, output.After("show GamesView").Split('\n').Count(l => l.EndsWith("interactable=false")));
        }

        [Fact]
        public void InfoWalksThroughThreePanels()
        {
            // Next is clicked three times: the second show has panel 2 with panel 1 hidden, and
            // after the third Next the whole InfoPanels object is inactive.
            var output = Run("click Info\nshow InfoPanels\nclick Next\nshow InfoPanels\nclick Next\nclick Next\nshow InfoPanels\n");
            var first = output.After("show InfoPanels");
            Assert.Contains("InfoPanels/Panel1 pos", first);
            Assert.Contains("Hider1 pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0) color=RGBA(0, 0, 0, 0)", first);
            Assert.Contains("InfoPanels/Panel2 pos", output.After("show InfoPanels", 2));
            Assert.Contains("Panel1 inactive", output.After("show InfoPanels", 2));
            Assert.StartsWith("InfoPanels inactive", output.After("show InfoPanels", 3));
        }

        [Fact]
        public void LanguageButtonsSwitchLanguageAndToggles()
        {
            // The 0.3 second waits let the toggle colours settle before printing; the chosen
            // language shows the accent colour and on, the other grey and off.
            var output = Run("click Settings\nclick Bulgarian\nwait 0.3\nshow Language\nshow\nclick English\nwait 0.3\nshow Language\n");
            var bulgarian = output.After("show Language");
            Assert.Contains("Language/Bulgarian pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0) color=RGBA(0.1, 0.79, 1, 1) on", bulgarian);
            Assert.Contains("Language/English pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0) color=RGBA(0.2, 0.2, 0.2, 1) off", bulgarian);
            Assert.Contains("language=Bulgarian", output.After("show"));
            Assert.Contains("Language/English pos=(0, 0, 0) scale=(1, 1, 1) rot=(0, 0, 0) color=RGBA(0.1, 0.79, 1, 1) on", output.After("show Language", 2));
        }

        [Fact]
        public void BackKeyLeavesSettingsThenQuits()
        {
            // The first Escape leaves settings for the collection view and the second saves and
            // quits. The last check shows that no show ran after quit.
            var output = Run("click Settings\nkey Escape\nshow\nkey Escape\nshow\n");
            Assert.Contains("Title term=menu_headertext", output.After("show"));
            var quit = output.After("key Escape", 2);
            Assert.Contains("SAVE{", quit);
            Assert.EndsWith("quit\n", quit);
            Assert.DoesNotContain("> show\n", output.Substring(output.IndexOf("quit")));
        }
    }
}
