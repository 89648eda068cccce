using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class RunnerTests
    {
        private static string Run(string commands) => HostRun.Run("frames 1\n" + commands, "--scene", "Runner");

        private static float[] Pos(string lines, string name)
        {
            var m = Regex.Match(lines, "(^|/)" + Regex.Escape(name) + @" pos=\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline);
            return new[] { 2, 3, 4 }.Select(i => float.Parse(m.Groups[i].Value)).ToArray();
        }

        private static int Score(string lines) => int.Parse(Regex.Match(lines, @"^GameScore .*?text=""(\d+)""", RegexOptions.Multiline).Groups[1].Value);

        private static int Count(string lines, string root) => Regex.Matches(lines, "^" + root + @"\(Clone\)$", RegexOptions.Multiline).Count;

        [Fact]
        public void StartSetsTheBoyRunningFasterWithTheCameraAndScoreFollowing()
        {
            var output = HostRun.Run("show\nframes 1\nclick Start\nshow\nframes 50\nshow Player\nwait 40\nshow Player\nframes 50\nshow Player\nshow Camera\nshow GameScore\n",
                "--scene", "Runner");
            Assert.Contains("StartMenu/Start\n", output.After("show"));
            var running = output.After("show", 2);
            Assert.DoesNotContain("StartMenu", running);
            Assert.Contains("Context/StartSound playing", running);
            Assert.Contains("Context/Music playing", running);
            Assert.Contains("Player anim=Boy_FirstStep", running);
            float first = Pos(output.After("show Player"), "Player")[0], before = Pos(output.After("show Player", 2), "Player")[0];
            var player = Pos(output.After("show Player", 3), "Player");
            Assert.InRange(first, 0.7f, 0.8f);
            Assert.True(player[0] - before > first + 0.3f);
            var camera = Pos(output.After("show Camera"), "Camera");
            Assert.InRange(camera[0] - player[0], -0.05f, 0);
            Assert.Equal(new[] { 1.5f, -4 }, camera.Skip(1));
            Assert.InRange(Score(output.After("show GameScore")), (int)((player[0] - 0.15f) * 5), (int)((player[0] - 0.095f) * 5));
        }

        [Fact]
        public void ATouchOnTheGroundJumpsAndOneInTheAirDoesNothing()
        {
            var output = Run("click Start\nframes 5\ntouch Began 500 500\nshow Player\nframes 20\ntouch Began 500 500\nshow Player\nframes 45\nshow Player\n");
            var jump = output.After("show Player");
            Assert.Contains("anim=Boy_Jump", jump);
            Assert.Matches(@"JumpSound pos=\S+ \S+ \S+ scale=\S+ \S+ \S+ playing", jump);
            var air = output.After("show Player", 2);
            Assert.DoesNotContain("playing", air);
            Assert.True(Pos(air, "Player")[1] > Pos(jump, "Player")[1]);
            Assert.Equal(0, Pos(output.After("show Player", 3), "Player")[1]);
        }

        [Fact]
        public void TheLevelAddsFloorsObstaclesAndBonusesAndTheCleanerRemovesObstacles()
        {
            var output = Run("click Start\nshow Body\nhit Player SpawnPoint\nshow Floor(Clone)\nhit Player SpawnPoint\nshow Floor(Clone)\n" +
                "wait 1.4\nshow\nwait 1.42\nshow\nhit Cleaner Body\nframes 1\nshow\nwait 12.04\nshow" + string.Concat(Enumerable.Repeat("\nwait 0.8\nshow", 4)) + "\n");
            Assert.Equal(new[] { 3f, 0, 0 }, Pos(output.After("show Body"), "Body"));
            Assert.Equal(7.2f, Pos(output.After("show Floor(Clone)"), "Floor(Clone)")[0], 3);
            Assert.Equal(14.4f, Pos(output.After("show Floor(Clone)", 2), "Floor(Clone)")[0], 3);
            Assert.Equal(new[] { 1, 2, 1 }, new[] { 1, 2, 3 }.Select(n => Count(output.After("show", n), @"Obstacle\d")));
            var bonuses = new[] { 4, 5, 6, 7, 8 }.Select(n => Count(output.After("show", n), "Bonus")).ToList();
            Assert.Equal(0, bonuses[0]);
            Assert.True(bonuses.Last() >= 2);
            for (int i = 1; i < bonuses.Count; i++) Assert.Contains(bonuses[i] - bonuses[i - 1], new[] { 0, 2, 3 });
        }

        [Fact]
        public void EveryObstacleIsUsedBeforeAnyRepeats()
        {
            var output = Run("click Start\nwait 30\nshow\n");
            var drawn = Regex.Matches(output, @"^(Obstacle\d)\(Clone\)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();
            Assert.True(drawn.Count >= 9);
            for (int i = 0; i + 3 <= drawn.Count; i += 3) Assert.Equal(3, drawn.Skip(i).Take(3).Distinct().Count());
        }

        [Fact]
        public void ABonusAddsFiftyToFivePointsAUnitPastTheStart()
        {
            var output = Run("click Start\nwait 18.1\nshow\nhit Player Coin\nshow BonusSound\nframes 1\nshow\nhit Player Body\nframes 1\nshow Player\nshow GameScore\n");
            string before = output.After("show"), after = output.After("show", 2);
            Assert.Contains("collect", output.After("hit Player Coin"));
            Assert.Contains("playing", output.After("show BonusSound"));
            Assert.Equal(Count(before, "Bonus") - 1, Count(after, "Bonus"));
            Assert.InRange(Score(after) - Score(before), 50, 51);
            var x = Pos(output.After("show Player"), "Player")[0];
            Assert.InRange(Score(output.After("show GameScore")) - 50, (int)((x - 0.105f) * 5), (int)((x - 0.095f) * 5));
        }

        [Fact]
        public void AnObstacleEndsTheRunOnce()
        {
            var output = Run("click Start\nwait 2\nhit Player Body\nshow\nshow Player\nwait 20\nshow\nshow Player\nhit Player Body\nshow\n");
            var end = output.After("show");
            Assert.Contains("Context/CrashSound playing", end);
            Assert.Contains("Context/Music\n", end);
            Assert.Contains("Player anim=StartState", end);
            Assert.Contains("EndGameMenu/EndGameScore text=\"" + Score(end) + "\"", end);
            var later = output.After("show", 2);
            Assert.Equal(Count(end, @"Obstacle\d"), Count(later, @"Obstacle\d"));
            Assert.Equal(0, Count(later, "Bonus"));
            Assert.Equal(Pos(output.After("show Player"), "Player"), Pos(output.After("show Player", 2), "Player"));
            var again = output.After("show", 3);
            Assert.Contains("Context/CrashSound\n", again);
            Assert.Contains("EndGameMenu/EndGameScore text=\"" + Score(end) + "\"", again);
        }

        [Fact]
        public void AfterTheEndTheBoardFillsAndAgainRestartAndToMenuWork()
        {
            var output = Run("click Start\nwait 4\nhit Player SpawnPoint\nhit Player Body\ntype Name Ann\nclick AddEntry\nshow\n" +
                "click Again\nshow Floor(Clone)\nframes 50\nshow Player\nhit Player SpawnPoint\nshow Floor(Clone)\nhit Player Body\n" +
                "type Name Bob\nclick AddEntry\nshow Leaderboard\nclick Restart\nframes 2\nclick Start\nhit Player Body\nclick ToMenu\nframes 3\nshow\n");
            var board = output.After("show");
            Assert.DoesNotContain("\nGameScore", board);
            Assert.Contains("Leaderboard/Panel/Name1 text=\"1.Ann\"", board);
            Assert.Equal(new[] { 0f, 0, 0 }, Pos(output.After("show Floor(Clone)"), "Floor(Clone)"));
            Assert.InRange(Pos(output.After("show Player"), "Player")[0], 0.7f, 0.8f);
            Assert.Equal(7.2f, Pos(output.After("show Floor(Clone)", 2), "Floor(Clone)")[0], 3);
            Assert.Matches("Name1 .*text=\"1.Ann\"\n.*Score1 .*\n.*Name2 .*text=\"2.Bob\"", output.After("show Leaderboard"));
            Assert.Contains("scene Runner", output.After("frames 2"));
            Assert.Contains("scene Menu", output.After("frames 3"));
            Assert.Contains("Scroll/GamesView\n", output.After("show", 2));
        }
    }
}
