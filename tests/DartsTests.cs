/*
 * Plays the Darts scene in the host from newline-separated command scripts and checks the echoed
 * sections. The tests follow a round from the start menu through timer end, and cover ring hits
 * that score with a floating label, and the hit lock of a fifth of a second. They also check label
 * sizes and messages, the leaderboard, a restart that reloads the scene, and the info panel's
 * focus touches and Escape back to the menu.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class DartsTests
    {
        /// <summary>The Darts scene after its first frame, so its behaviours have started.</summary>
        private static string Darts(string commands) => Run("frames 1\n" + commands, "--scene", "Darts");


        [Fact]
        public void RoundMakesHoldsAndThrowsDartsUntilTheTimeIsUp()
        {
            var output = Darts("touch Began 540 400\nshow\nclick Start\nshow\ntouch Began 540 400\ntouch Moved 540 800\n" +
                "touch Began 540 400\nshow\ntouch Ended 540 1400\nshow Dart(Clone)\ntouch Began 540 400\nshow\n" +
                "wait 30\nshow\ntouch Began 540 400\nshow\n");
            Assert.DoesNotContain("Dart(Clone)", output.After("show"));
            Assert.DoesNotContain("StartMenu", output.After("show", 2));
            Assert.Contains("Timer text=\"30\"", output.After("show", 2));
            // A second Began while a dart is held makes no second dart, so exactly one line ends
            // in Dart(Clone).
            Assert.Equal(1, Count(output.After("show", 3), "Dart(Clone)\n"));
            var thrown = output.After("show Dart(Clone)");
            var z = float.Parse(Regex.Match(thrown, @"velocity=\(\S+, \S+, (\S+)\)").Groups[1].Value, CultureInfo.InvariantCulture);
            Assert.InRange(z, 4.4f, 6.1f); // forward 10 x the swipe's half screen, plus up to 0.8 at random
            // The negative lookahead rejects a spin of exactly (0, 0, 0), so the thrown dart must
            // be turning.
            Assert.Matches(@"spin=\((?!0, 0, 0\))[^)]*\) gravity\n", thrown);
            Assert.Matches(@"Dart\(Clone\)/Throw pos=.* playing", thrown);
            Assert.Equal(2, Count(output.After("show", 4), "Dart(Clone)\n"));
            Assert.Contains("EndMenu/Total text=\"0\"", output.After("show", 5));
            Assert.Contains("Timer text=\"0\"", output.After("show", 5));
            // Once the time is up, a touch adds no dart, so the count stays at two.
            Assert.Equal(2, Count(output.After("show", 6), "Dart(Clone)\n"));
            Assert.DoesNotContain("exception", output);
        }

        [Fact]
        public void HitsScoreWithALabelAndStopTheDart()
        {
            var output = Darts("hit Ring30 Board\nshow Score\nwait 0.2\nclick Start\ntouch Began 540 400\ntouch Ended 540 1400\n" +
                "hit Ring30 Dart(Clone)\nshow\nhit Board Dart(Clone)\nshow Dart(Clone)\ntouch Began 540 400\n" +
                "hit Dart(Clone) Dart(Clone)\nshow Dart(Clone)/Stop\nwait 0.3\nhit Dart(Clone) Dart(Clone)\nwait 0.3\n" +
                "show Dart(Clone)/Stop\n");
            // Before Start the ring hit leaves the score at 0. The 0.2 s wait is as long as the
            // hit lock, so a lock from that hit cannot block the scored hit later.
            Assert.Contains("text=\"0\"", output.After("show Score"));
            Assert.Contains("Score text=\"30\"", output.After("show"));
            Assert.EndsWith("FlyScore(Clone) text=\"30\"\n", output.After("show"));
            // Contact with the Board leaves the dart kinematic, so it no longer flies.
            Assert.Matches(@"\) kinematic\n", output.After("show Dart(Clone)"));
            Assert.Contains("playing", output.After("show Dart(Clone)/Stop"));
            // The second contact came while the stop sound played, so it did not start it again.
            Assert.DoesNotContain("playing", output.After("show Dart(Clone)/Stop", 2));
        }

        [Fact]
        public void LeaderboardAddsTheRoundsScoreUnderTheTypedName()
        {
            // One Ring40 hit scores 40. The round ends after 30 s, and with a fresh data folder
            // Ann's is the only row.
            var output = Darts("click Start\nhit Ring40 Board\nwait 30\ntype Name Ann\nclick ShowLeaderboard\nshow\n");
            Assert.Contains("Leaderboard/Name1 text=\"1.Ann\"\nLeaderboard/Score1 text=\"40\"\n" +
                "Leaderboard/Name2 text=\"\"", output.After("show"));
        }

        [Fact]
        public void RestartLoadsAFreshRoundWithoutTheOldHandlers()
        {
            var output = Darts("click Start\nhit Ring30 Board\nwait 30\nclick Restart\nframes 2\nshow\n" +
                "click Start\nhit Ring20 Board\nshow\n");
            var fresh = output.After("show");
            // After Restart the timer text is empty and the start menu is back.
            Assert.Contains("Timer text=\"\"\n", fresh);
            Assert.Contains("Score text=\"0\"\n", fresh);
            Assert.Contains("StartMenu/Start\n", fresh);
            // The new round shows 20, not 50, with one label, so the old round's score and
            // handlers did not carry over into the reloaded scene.
            Assert.Contains("Score text=\"20\"", output.After("show", 2));
            Assert.Equal(1, Count(output.After("show", 2), "FlyScore(Clone)"));
            Assert.DoesNotContain("exception", output);
        }

        [Fact]
        public void InfoAutofocusAndBackToTheGamesTab()
        {
            var output = Darts("click Info\nshow InfoPanel\nclick InfoPanel\nshow InfoPanel\ntouch Began 1 1\n" +
                "touch Began 1 1\nwait 1.5\ntouch Began 1 1\nkey Escape\nframes 1\nshow\n");
            Assert.DoesNotContain("inactive", output.After("show InfoPanel"));
            Assert.Contains("inactive", output.After("show InfoPanel", 2));
            // A touch on the screen while the panel is closed asks the camera to focus.
            Assert.Contains("focus FOCUS_MODE_TRIGGERAUTO", output.After("touch Began 1 1"));
            // A touch right after the first prints nothing, but one 1.5 s later focuses again, so
            // focus touches are spaced in time.
            Assert.Equal("", output.After("touch Began 1 1", 2));
            Assert.Contains("focus FOCUS_MODE_TRIGGERAUTO", output.After("touch Began 1 1", 3));
            Assert.Contains("scene Menu", output.After("frames 1", 2));
            Assert.Contains("Title term=menu_icon_games\n", output.After("show"));
            Assert.Contains("Scroll/GamesView\n", output.After("show"));
        }

        [Fact]
        public void OneLockOfAFifthOfASecondCoversEveryRing()
        {
            // Ring30 at 0 s sets the lock. Ring10 at 0 s and Ring20 at 0.18 s fall inside it, and
            // Ring40 at 0.2 s counts, so 30 + 40 = 70.
            var output = Darts("click Start\nhit Ring30 Board\nhit Ring10 Board\nwait 0.18\nhit Ring20 Board\nwait 0.02\n" +
                "hit Ring40 Board\nshow Score\n");
            Assert.Contains("text=\"70\"", output.After("show Score"));
        }

        [Fact]
        public void LabelShowsThePointsASuperMessageOrThePointsWithACommonMessage()
        {
            // Each 0.2 s wait outlasts the hit lock, so every hit makes its own label. The
            // patterns accept either of two messages.
            var output = Darts("hit Ring20 Board\nshow FlyScore(Clone)\nwait 0.2\nhit Ring50 Board\nshow FlyScore(Clone)\n" +
                "wait 0.2\nhit Bull Board\nshow FlyScore(Clone)\n");
            Assert.Matches("size=40 .* text=\"20\"\n", output.After("show FlyScore(Clone)"));
            Assert.Matches("size=60 .* text=\"(Super!|Bullseye!)\"\n", output.After("show FlyScore(Clone)", 2));
            Assert.Matches("size=53 .* text=\"100! (Great|Nice shot)\"\n", output.After("show FlyScore(Clone)", 3));
        }

        [Fact]
        public void TimerEndsTheGameOnceAndStopsAtZero()
        {
            var output = Darts("click Start\nwait 29.9\nshow Timer\nwait 0.2\nhit Ring30 Board\nwait 3\nshow\n");
            // With 0.1 s left the timer still shows 1, so the shown time is rounded up.
            Assert.Contains("text=\"1\"", output.After("show Timer"));
            var after = output.After("show");
            // The timer stops at 0 rather than going below it.
            Assert.Contains("Timer text=\"0\"\n", after);
            // A later hit still scores but no second game over writes it into the total.
            Assert.Contains("Score text=\"30\"", after);
            Assert.Contains("EndMenu/Total text=\"0\"", after);
        }
    }
}
