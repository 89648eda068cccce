/*
 * Plays the Tower scene through host scripts, each run on its own data folder unless a folder is
 * passed in to share the leaderboard. A touch drops a block, hit commands between numbered tower
 * entries land it, and a hit with the floor ends the round. The checks cover block swinging,
 * landing score steps and floating labels, dust, pausing on lost tracking and on the info panel,
 * the end menu, leaderboard order and size, restart, and returning to the menu. One check builds
 * TowerScoreSystem directly to trace the score arithmetic.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class TowerTests
    {
        private const string Drop = "touch Began 500 500\n";
        /// <summary>
        /// Drops a block that lands on the floor instead of the tower, ending the round.
        /// </summary>
        private const string Lose = Drop + "hit Tower/2 Floor\nframes 1\n";

        /// <summary>
        /// Two frames run first so the scene is set up; a null folder gets a fresh one so runs
        /// share no saved board.
        /// </summary>
        private static string Tower(string commands, string data = null) => Run("frames 2\n" + commands, "--scene", "Tower", "--data", data ?? NewData());

        /// <summary>
        /// Block on+1 hits block on, so Land(0) drops block 1 onto block 0.
        /// </summary>
        private static string Land(int on) => Drop + $"hit Tower/{on + 1} Tower/{on}\n";

        /// <summary>
        /// Returns the first pos=(...) text after the n-th occurrence of the command, or an empty
        /// string when none follows.
        /// </summary>
        private static string Pos(string output, string command, int n = 1)
            => Regex.Match(output.After(command, n), @"pos=\([^)]*\)").Value;

        [Fact]
        public void RoundStacksBlocksScoresInStepsAndEndsOnTheFloor()
        {
            // Block 1 hit before any drop reports no contact. One landing scores 1 and leaves the
            // next block at height 2.4, and five landings score 5. The sixth landing shows Super!
            // at size 90 and the twelfth Great! at size 120. The floor hit by block 13 vibrates
            // and ends with 50, matching five steps of 1, five of 5 and two of 10.
            var output = Tower("show Tower/1\nframes 5\nshow Tower/1\nhit Tower/1 Tower/0\n" + Land(0) + "show Score\nshow Tower/2\n"
                + Land(1) + Land(2) + Land(3) + Land(4) + "show Score\n" + Land(5) + "show FlyScore(Clone)\n"
                + string.Concat(Enumerable.Range(6, 6).Select(Land)) + "show FlyScore(Clone)\n" + Drop + "hit Tower/13 Floor\nshow\n");
            Assert.NotEqual(Pos(output, "show Tower/1"), Pos(output, "show Tower/1", 2));
            Assert.Contains("no contact", output.After("hit Tower/1 Tower/0"));
            Assert.Contains("text=\"1\"", output.After("show Score"));
            Assert.Contains(", 2.4, 0)", Pos(output, "show Tower/2"));
            Assert.Contains("text=\"5\"", output.After("show Score", 2));
            Assert.Matches("size=90 .*text=\"Super!\"", output.After("show FlyScore(Clone)"));
            Assert.Matches("size=120 .*text=\"Great!\"", output.After("show FlyScore(Clone)", 2));
            Assert.Contains("vibrate", output.After("hit Tower/13 Floor"));
            var end = output.After("show");
            Assert.Contains("Game/EndSound playing", end);
            Assert.DoesNotContain("Game/Music playing", end);
            Assert.Contains("EndGameMenu/Result text=\"50\"", end);
        }

        [Fact]
        public void LandingSpawnsAColouredRisingLabelThatFadesAndGoes()
        {
            var output = Tower(Land(0) + "show FlyScore(Clone)\nwait 2.5\nshow FlyScore(Clone)\nwait 2.5\nshow FlyScore(Clone)\n");
            var label = output.After("show FlyScore(Clone)");
            // The label starts at (0, 1.7, 0) rising, in one of two colours. After 2.5 seconds its
            // material alpha is 0.5, and after 5 seconds it is gone.
            Assert.Matches(@"pos=\(0, 1.7, 0\) .*velocity=\(0, 0.21, 0.6\) .*color=RGBA\((1, 0.8, 0|0.1, 0.79, 1), 1\) size=60 .*text=""1""", label);
            Assert.Contains("material=FlyScore RGBA(1, 1, 1, 0.5)", output.After("show FlyScore(Clone)", 2));
            Assert.Contains("no object", output.After("show FlyScore(Clone)", 3));
        }

        [Fact]
        public void DustPlaysOnceOnTouchingTheTower()
        {
            // The second dust hit reports no contact, and the dust object ends inactive after its
            // particles played.
            var output = Tower("hit Tower/1/Dust Tower/0\nhit Tower/1/Dust Tower/0\nshow Tower/1\n");
            Assert.Matches(@"Block\(Clone\) pos.* particles\n.*Dust inactive", output.After("show Tower/1"));
            Assert.Contains("no contact", output.After("hit Tower/1/Dust Tower/0", 2));
        }

        [Fact]
        public void LostTrackingPausesAndFoundResumesOrShowsTheEnd()
        {
            // While tracking is lost, a drop still triggers focus but its hit gives no contact.
            // Found resumes the round, and a landing scores 1. Losing and finding tracking after
            // the round ended leaves the end sound playing.
            var output = Tower("track ImageTarget found\ntrack ImageTarget lost\n" + Drop + "hit Tower/1 Tower/0\ntrack ImageTarget found\n" + Land(0)
                + "show Score\n" + Lose + "wait 3\ntrack ImageTarget lost\ntrack ImageTarget found\nshow Game\n");
            Assert.Contains("focus FOCUS_MODE_TRIGGERAUTO", output.After(Drop.Trim()));
            Assert.Contains("no contact", output.After("hit Tower/1 Tower/0"));
            Assert.Contains("text=\"1\"", output.After("show Score"));
            Assert.Matches("EndSound .* playing", output.After("show Game"));
        }

        [Fact]
        public void LeaderboardShowsRoundsBestFirst()
        {
            var data = NewData();
            // Ann scores 1 and Bob 2 in one folder, so Bob ranks first. A later run on the same
            // folder still lists Ann second, so the board persists.
            var output = Tower(Land(0) + Lose + "type Name Ann\nclick ShowLeaderboard\nclick Restart\nframes 1\n"
                + Land(0) + Land(1) + Drop + "hit Tower/3 Floor\ntype Name Bob\nclick ShowLeaderboard\nshow\n", data);
            Assert.Matches("Name1 text=\"1.Bob\"\n.*Score1 text=\"2\"\n.*Name2 text=\"2.Ann\"\n.*Score2 text=\"1\"\n.*Name3 text=\"\"",
                output.After("show"));
            Assert.Matches("Name2 .*text=\"2.Ann\"", Tower(Drop + "hit Tower/1 Floor\nclick ShowLeaderboard\nshow Leaderboard\n", data).After("show Leaderboard"));
        }

        [Fact]
        public void RestartClearsEverythingAndStartsANewRound()
        {
            // After Restart, the end menu and board are gone and the score is 0. Music and the
            // move sound play, and the tower holds a fresh start block, block and dust.
            var output = Tower(Land(0) + Lose + "click ShowLeaderboard\nclick Restart\nframes 1\nshow\n" + Land(0) + "show Score\n");
            var shown = output.After("show");
            Assert.DoesNotContain("EndGameMenu", shown);
            Assert.DoesNotContain("Leaderboard", shown);
            Assert.Contains("Score text=\"0\"", shown);
            Assert.Contains("Game/Music playing\nGame/Move playing", shown);
            Assert.Matches(@"Tower/StartBlock\(Clone\)\n.*Tower/Block\(Clone\)\n.*Dust\n.*Floor", shown);
            Assert.Contains("text=\"1\"", output.After("show Score"));
        }

        [Fact]
        public void InfoPausesTheRound()
        {
            // While the info panel is open, a hit gives no contact; Close hides the panel.
            var output = Tower("click Info\nshow\n" + Drop + "hit Tower/1 Tower/0\nclick Close\nshow\n");
            Assert.Contains("InfoPanel/Close", output.After("show"));
            Assert.Contains("no contact", output.After("hit Tower/1 Tower/0"));
            Assert.DoesNotContain("InfoPanel", output.After("show", 2));
        }

        [Fact]
        public void TestFallDropsTheSwingingBlock()
        {
            // TestFall drops the block without a touch, so the next hit lands and scores 1.
            var output = Tower("click TestFall\nhit Tower/1 Tower/0\nshow Score\n");
            Assert.Contains("text=\"1\"", output.After("show Score"));
        }

        [Theory]
        [InlineData("click Back")]
        [InlineData("key Escape")]
        public void BackOpensTheMenuOnTheGamesTab(string back)
        {
            var output = Tower(back + "\nframes 3\nshow\n");
            // The scene change may print right after the back command or after the three frames,
            // so both slices are searched.
            Assert.Contains("scene Menu", output.After("frames 3") + output.After(back));
            Assert.Contains("Title term=menu_icon_games", output.After("show"));
            Assert.Contains("Scroll/GamesView\n", output.After("show"));
        }

        [Fact]
        public void ScoreStepIsOneBelowFiveFloorsThenFiveTimesFloorsOverFive()
        {
            // The score text is set by name because the system is built outside the scene;
            // StartScore is called before the first Add.
            var system = new GameObject("Game").AddComponent<TowerScoreSystem>();
            Build.Set(system, "scoreText", new GameObject("Score").AddComponent<Text>());
            system.StartScore();
            // Each pair is floors and expected step: below 5 the step is 1, otherwise five times
            // floors over five in integer division, so 9 gives 5 and 15 gives 15. The total is
            // 1+1+5+5+10+15 = 37.
            foreach (var (floors, step) in new[] { (1, 1), (4, 1), (5, 5), (9, 5), (10, 10), (15, 15) })
            {
                system.Add(floors);
                Assert.Equal(step, system.LocalScore);
            }
            Assert.Equal(37, system.GetScore());
        }

        [Fact]
        public void SecondContactOfOneLandingCountsOnce()
        {
            // A repeated contact after a landing, in either order, adds nothing and spawns no
            // block 3.
            var output = Tower(Land(0) + "hit Tower/0 Tower/1\nhit Tower/1 Tower/0\nshow Score\nshow Tower/3\n");
            Assert.Contains("text=\"1\"", output.After("show Score"));
            Assert.Contains("no object", output.After("show Tower/3"));
        }

        [Fact]
        public void LeaderboardShowsAtMostFiveRows()
        {
            var entries = "";
            // One round's score is entered six times as P1 to P6; the board keeps five rows and P6
            // is left out.
            for (int i = 1; i <= 6; i++) entries += $"type Name P{i}\nclick ShowLeaderboard\n";
            var shown = Tower(Land(0) + Lose + entries + "show Leaderboard\n").After("show Leaderboard");
            Assert.Matches("Name5 .*text=\"5.P5\"", shown);
            Assert.DoesNotContain("P6", shown);
        }
    }
}
