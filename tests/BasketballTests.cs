/*
 * Plays the Basketball and BasketballClassic scenes in the host process from one-line command
 * scripts, then checks the sections of the echoed output that After and Count pick out. The
 * scripts press, click, type, hit and wait, and the checks cover the round, scores, labels,
 * crashes, the leaderboard, restart and the info panel. Speed turns a printed ball velocity into
 * its distance from a straight throw. One test bypasses the host and feeds touches straight to a
 * SwipeDetector to check its arithmetic.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class BasketballTests
    {
        /// <summary>
        /// Semicolons become command lines, so a whole script fits on one line. The leading frame
        /// lets the scene start first, and Run adds a fresh --data folder because no option names
        /// one, so every test starts with no saved scores.
        /// </summary>
        private static string Game(string commands, string scene = "Basketball")
            => Run("frames 1\n" + commands.Replace(';', '\n') + "\n", "--scene", scene);


        /// <summary>
        /// Reads the first velocity=(x, y, z) in the text and takes its distance from (0, 0, z).
        /// For example, velocity=(0.3, 0.2, 4.5) with z 4.17 gives the square root of 0.09 + 0.04 +
        /// 0.11, about 0.49.
        /// </summary>
        private static float Speed(string text, float z)
        {
            var v = Regex.Match(text, @"velocity=\((.+?), (.+?), (.+?)\)").Groups.Cast<Group>().Skip(1)
                .Select(g => float.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2] - z).magnitude;
        }

        [Fact]
        public void RoundThrowsBallsUntilTheTimeIsOver()
        {
            // Touches before Start must make no ball. After Start, a second Began while holding
            // must not add a ball. The swipe from 200 to 1000 throws hard, the one from 200 to 300
            // throws softly, and the two waits of 10 s run the round out.
            var output = Game("touch Began 540 200;touch Ended 540 200;show;click Start;show;touch Began 540 200;touch Began 540 200;" +
                "show Ball(Clone);touch Moved 600 600;show Ball(Clone);touch Ended 540 1000;show Ball(Clone);" +
                "touch Began 540 200;touch Ended 540 300;show Ball(Clone);wait 10;show Timer;wait 10;show;" +
                "touch Began 540 200;show");
            Assert.DoesNotContain("exception", output);
            Assert.DoesNotContain("Ball(Clone)", output.After("show"));
            Assert.Contains("StartSound playing\nWatcher/Music playing", output.After("show", 2));
            Assert.Contains("pos=(0, -0.3, 0.5)", output.After("show Ball(Clone)"));
            Assert.Contains("pos=(0, 0, 0)", output.After("show Ball(Clone)", 2));
            // Power 10 times the swipe's length (800 of 1920 px), give or take the thrower's 0.8 of jitter.
            Assert.True(Speed(output.After("show Ball(Clone)", 3), 10 * 800 / 1920f) <= 0.81f);
            // The swipe from 200 to 300 px is 100 of 1920 px, about 0.05, so it falls under the
            // tenth that SwipeIsStartMinusEndAndZeroUpToATenth shows counts as no swipe. Only the
            // jitter is left around a zero speed.
            Assert.True(Speed(output.After("show Ball(Clone)", 4), 0) <= 0.81f);
            Assert.Contains("text=\"10\"", output.After("show Timer"));
            // This is the show after the full 20 s. The two thrown balls stay in the scene, and
            // the touch after the end adds none.
            var end = output.After("show", 3);
            Assert.Contains("Timer text=\"0\"", end);
            Assert.Contains("Music\nWatcher/EndSound playing\nEndMenu\n", end);
            Assert.Equal(2, Count(end, "Ball(Clone)"));
            Assert.Equal(2, Count(output.After("show", 4), "Ball(Clone)"));
        }

        [Fact]
        public void GoalScoresWithALabelAndFloorLeavesACrash()
        {
            var output = Game("key Space;hit Basket Ball(Clone);hit Basket Walls;show;show EndMenu/Total;wait 1;" +
                "show FloatText(Clone);wait 2;show;hit Floor Ball(Clone);frames 1;show;show Floor;wait 5;show Floor");
            // Only the ball's contact with Basket scores. The Walls contact leaves the score at 5,
            // and the floating label is listed with it.
            Assert.Contains("FloatText(Clone) text=\"5\"\nInput\nThrower\nScoreShower text=\"5\"", output.After("show"));
            Assert.Contains("text=\"5\"", output.After("show EndMenu/Total"));
            // The label has moved here 1 s after the goal, and it is gone 2 s later.
            Assert.Contains("pos=(0, -0.3, 3)", output.After("show FloatText(Clone)"));
            Assert.DoesNotContain("FloatText", output.After("show", 2));
            Assert.DoesNotContain("Ball(Clone)", output.After("show", 3));
            Assert.Contains("Floor/Crash(Clone) pos=(-0.16, 0, 5.12)", output.After("show Floor"));
            Assert.DoesNotContain("Crash", output.After("show Floor", 2));
        }

        [Fact]
        public void LeaderboardAddsTheScore()
        {
            var output = Game("click Start;key Space;hit Basket Ball(Clone);wait 20;type Name Ann;click ShowLeaderboard;show");
            Assert.Contains("Leaderboard/Name1 text=\"1.Ann\"\nLeaderboard/Score1 text=\"5\"\nLeaderboard/Name2 text=\"\"",
                output.After("show"));
        }

        [Fact]
        public void RestartResetsTimerAndScore()
        {
            var output = Game("click Start;key Space;hit Basket Ball(Clone);wait 20;click Restart;frames 2;show");
            Assert.Contains("ScoreShower text=\"0\"\nFloatScore\nTimer text=\"20\"", output.After("show"));
            Assert.DoesNotContain("Ball(Clone)", output.After("show"));
        }

        [Fact]
        public void InfoWallsDropAndBack()
        {
            var output = Game("click Info;show;click Close;show;key Space;hit Walls Ball(Clone);hit Walls Ball(Clone);" +
                "show GameArea;click Back;frames 2;show");
            Assert.Contains("InfoPanel/Close", output.After("show"));
            Assert.DoesNotContain("InfoPanel", output.After("show", 2));
            Assert.Equal("Walls\n", output.After("hit Walls Ball(Clone)"));
            Assert.Equal("", output.After("hit Walls Ball(Clone)", 2));
            Assert.Contains("GameArea/Ball(Clone) pos=(-0.16, 0, 5.12)", output.After("show GameArea"));
            Assert.Contains("Title term=menu_icon_games\n", output.After("show", 3));
        }

        [Fact]
        public void ClassicThrowsScoresAndEnds()
        {
            var output = Game("touch Began 540 200;touch Ended 540 1000;show ImageTarget;show Ball;frames 1;show ImageTarget;" +
                "hit Basket InstBall(Clone);show Score;wait 1;touch Began 540 200;touch Ended 540 1000;wait 10;show;" +
                "wait 10;show FinalUI/Final;click Restart;frames 1;show", "BasketballClassic");
            Assert.Contains("(0, -0.1, 0.3) scale=(1, 1, 1) rot=(0, 0, 0) velocity=(0, 5.33, 21.62) spin=(0, 0, 0) gravity hidden", output.After("show ImageTarget"));
            Assert.Contains("pos=(0, 0, 0.13)", output.After("show Ball"));
            Assert.Contains("velocity=(0, 5.33, 21.62) spin=(0, 0, 0) gravity\n", output.After("show ImageTarget", 2));
            Assert.Contains("text=\"1\"", output.After("show Score"));
            Assert.Equal(2, Count(output.After("show"), "InstBall(Clone)"));
            Assert.Contains("Time text=\"10\"", output.After("show"));
            Assert.Contains("text=\"1\"", output.After("show FinalUI/Final"));
            Assert.Contains("Score text=\"0\"\nTime text=\"20\"", output.After("show", 2));
            Assert.DoesNotContain("InstBall", output.After("show", 2));
        }

        [Fact]
        public void GoalRunGrowsUntilACrash()
        {
            var output = Game("key Space;hit Basket Ball(Clone);hit Basket Ball(Clone);hit Basket Ball(Clone);show;" +
                "hit Floor Ball(Clone);key Space;hit Basket Ball(Clone);show");
            // Three goals in a row make three labels and 30 points, more than three single goals
            // of 5. After the Floor crash, the next goal adds just 5 (30 to 35).
            Assert.Equal(3, Count(output.After("show"), "FloatText(Clone) text=\""));
            Assert.Contains("ScoreShower text=\"30\"", output.After("show"));
            Assert.Contains("ScoreShower text=\"35\"", output.After("show", 2));
        }

        /// <summary>
        /// Calls DetectSwipe on the detector directly with one touch, so no host command or frame
        /// is needed.
        /// </summary>
        private static void Swipe(SwipeDetector detector, TouchPhase phase, float x, float y)
            => StandIn.Engine.Send(detector, "DetectSwipe", new Touch { phase = phase, position = new Vector2(x, y) });

        [Fact]
        public void SwipeIsStartMinusEndAndZeroUpToATenth()
        {
            var detector = new GameObject("Input").AddComponent<SwipeDetector>();
            Host.Build.Set(detector, "_screenHeight", 1000f, "_screenWidth", 500f);
            var swipes = "";
            detector.SwipedY += swipe => swipes += swipe + " ";
            // With a 500 by 1000 screen, (100, 500) gives start minus end of (0 - 50) / 500 = -0.1
            // and (100 - 500) / 1000 = -0.4. A y part of exactly a tenth (100 to 200) zeroes the
            // whole swipe, x included. At 0.101 (100 to 201), both parts are kept and printed as
            // -0.1.
            foreach (var (from, to) in new[] { (100, 500), (500, 100), (100, 200), (100, 201) })
            {
                Swipe(detector, TouchPhase.Began, 0, from);
                Swipe(detector, TouchPhase.Ended, 50, to);
            }
            Assert.Equal("(-0.1, -0.4) (-0.1, 0.4) (0, 0) (-0.1, -0.1) ", swipes);
        }

        [Fact]
        public void ClassicThrowsOnlyOnAnUpwardSwipe()
        {
            // A swipe that ends lower or stays put throws nothing, and the timer stays at 20. A
            // swipe ending one pixel higher is enough to throw in this scene.
            var output = Game("touch Began 540 1000;touch Ended 540 200;touch Began 540 500;touch Ended 540 500;wait 2;show;" +
                "touch Began 540 500;touch Ended 540 501;show", "BasketballClassic");
            Assert.DoesNotContain("InstBall", output.After("show"));
            Assert.Contains("Time text=\"20\"", output.After("show"));
            Assert.Contains("ImageTarget/InstBall(Clone)", output.After("show", 2));
        }
    }
}
