/*
 * Plays the Runner scene through host scripts and reads positions, scores and clone counts out of
 * the printed state. It checks the run start and speed-up, jumping, level pieces spawned ahead,
 * obstacle order, bonuses, the crash, and the end menu with its leaderboard. Pos takes the three
 * coordinates printed for a name, Score the GameScore number, and Count the clones of a root name.
 * Score checks compare against the player's x, so they rely on the score growing by about five per
 * unit travelled.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class RunnerTests
    {
        /// <summary>
        /// Hides the shared Run so every script here opens the Runner scene.
        /// </summary>
        private static string Run(string commands) => HostRun.Run(commands, "--scene", "Runner");

        /// <summary>The position that the n-th `show NAME` printed.</summary>
        private static float[] Pos(string output, string name, int n = 1)
        {
            // The name may be printed alone or at the end of a path, hence the line start or slash
            // before it. The search begins after the n-th show of that name and takes the first
            // match.
            var m = Regex.Match(output.After("show " + name, n), "(^|/)" + Regex.Escape(name) + @" pos=\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)", RegexOptions.Multiline);
            // Groups 2 to 4 are x, y and z. If nothing matched, parsing an empty group throws and
            // the check errors instead of failing cleanly.
            return new[] { 2, 3, 4 }.Select(i => float.Parse(m.Groups[i].Value)).ToArray();
        }

        /// <summary>
        /// Only a line beginning with GameScore matches, so EndGameMenu/EndGameScore lines are not
        /// picked up.
        /// </summary>
        private static int Score(string lines) => int.Parse(Regex.Match(lines, @"^GameScore .*?text=""(\d+)""", RegexOptions.Multiline).Groups[1].Value);

        /// <summary>
        /// Counts lines holding only the root plus (Clone); root is a regex, so Obstacle\d counts
        /// every obstacle kind.
        /// </summary>
        private static int Count(string lines, string root) => Regex.Matches(lines, "^" + root + @"\(Clone\)$", RegexOptions.Multiline).Count;

        [Fact]
        public void StartSetsTheBoyRunningFasterWithTheCameraAndScoreFollowing()
        {
            // Speed is judged from x. After 50 frames the player is between 0.7 and 0.8, and after
            // a 40 second wait the next 50 frames must cover more than that plus 0.3.
            var output = Run("show\nclick Start\nshow\nframes 50\nshow Player\nwait 40\nshow Player\nframes 50\nshow Player\nshow Camera\nshow GameScore\n");
            Assert.Contains("StartMenu/Start\n", output.After("show"));
            var running = output.After("show", 2);
            Assert.DoesNotContain("StartMenu", running);
            Assert.Matches("Player anim=Boy_FirstStep\n(.*\n)*Context/StartSound playing\n.*\nContext/Music playing", running);
            float first = Pos(output, "Player")[0], before = Pos(output, "Player", 2)[0];
            var player = Pos(output, "Player", 3);
            Assert.InRange(first, 0.7f, 0.8f);
            Assert.True(player[0] - before > first + 0.3f);
            var camera = Pos(output, "Camera");
            // The camera trails the player by at most 0.05 in x, at a fixed height of 1.5 and
            // depth of -4.
            Assert.InRange(camera[0] - player[0], -0.05f, 0);
            Assert.Equal(new[] { 1.5f, -4 }, camera.Skip(1));
            // The score window traces five points per unit from a start offset, with casts
            // truncating: at x = 10.15 the bounds are (10.15 - 0.15) * 5 = 50 and (10.15 - 0.095)
            // * 5 = 50.275, which truncates to 50.
            Assert.InRange(Score(output.After("show GameScore")), (int)((player[0] - 0.15f) * 5), (int)((player[0] - 0.095f) * 5));
        }

        [Fact]
        public void ATouchOnTheGroundJumpsAndOneInTheAirDoesNothing()
        {
            // The first touch, on the ground after 5 frames, starts the jump. The second, 20
            // frames later in the air, plays nothing, and 45 frames after that the player is back
            // at height 0.
            var output = Run("click Start\nframes 5\ntouch Began 500 500\nshow Player\nframes 20\ntouch Began 500 500\nshow Player\nframes 45\nshow Player\n");
            Assert.Matches("anim=Boy_Jump\n.*JumpSound .* playing", output.After("show Player"));
            Assert.DoesNotContain("playing", output.After("show Player", 2));
            Assert.True(Pos(output, "Player", 2)[1] > Pos(output, "Player")[1]);
            Assert.Equal(0, Pos(output, "Player", 3)[1]);
        }

        [Fact]
        public void TheLevelAddsFloorsObstaclesAndBonusesAndTheCleanerRemovesObstacles()
        {
            // Each SpawnPoint hit adds a floor 7.2 further on, so the printed floor clones sit at
            // 7.2 and then 14.4.
            var output = Run("click Start\nshow Body\nhit Player SpawnPoint\nshow Floor(Clone)\nhit Player SpawnPoint\nshow Floor(Clone)\n" +
                "wait 1.4\nshow\nwait 1.42\nshow\nhit Cleaner Body\nframes 1\nshow\nwait 12.04\nshow" + string.Concat(Enumerable.Repeat("\nwait 0.8\nshow", 4)) + "\n");
            Assert.Equal(new[] { 3f, 0, 0 }, Pos(output, "Body"));
            Assert.Equal(7.2f, Pos(output, "Floor(Clone)")[0], 3);
            Assert.Equal(14.4f, Pos(output, "Floor(Clone)", 2)[0], 3);
            // Obstacle counts across the first three shows are 1, 2 and 1: one more appears after
            // about 1.4 seconds, and the Cleaner hitting an obstacle body removes one.
            Assert.Equal(new[] { 1, 2, 1 }, new[] { 1, 2, 3 }.Select(n => Count(output.After("show", n), @"Obstacle\d")));
            var bonuses = new[] { 4, 5, 6, 7, 8 }.Select(n => Count(output.After("show", n), "Bonus")).ToList();
            Assert.Equal(0, bonuses[0]);
            Assert.True(bonuses.Last() >= 2);
            // Bonuses start at zero, grow by 0, 2 or 3 per 0.8 second step, and reach at least two
            // by the last show.
            for (int i = 1; i < bonuses.Count; i++) Assert.Contains(bonuses[i] - bonuses[i - 1], new[] { 0, 2, 3 });
        }

        [Fact]
        public void EveryObstacleIsUsedBeforeAnyRepeats()
        {
            // Thirty seconds yields at least nine obstacle clones; in print order, each
            // consecutive group of three must hold three different kinds.
            var output = Run("click Start\nwait 30\nshow\n");
            var drawn = Regex.Matches(output, @"^(Obstacle\d)\(Clone\)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();
            Assert.True(drawn.Count >= 9);
            for (int i = 0; i + 3 <= drawn.Count; i += 3) Assert.Equal(3, drawn.Skip(i).Take(3).Distinct().Count());
        }

        [Fact]
        public void ABonusAddsFiftyToFivePointsAUnitPastTheStart()
        {
            // After 18.1 seconds, bonuses are on the track. The Coin hit prints collect, plays
            // BonusSound, removes one bonus and raises the score by 50, with one point of slack.
            var output = Run("click Start\nwait 18.1\nshow\nhit Player Coin\nshow BonusSound\nframes 1\nshow\nhit Player Body\nframes 1\nshow Player\nshow GameScore\n");
            string before = output.After("show"), after = output.After("show", 2);
            Assert.Contains("collect", output.After("hit Player Coin"));
            Assert.Contains("playing", output.After("show BonusSound"));
            Assert.Equal(Count(before, "Bonus") - 1, Count(after, "Bonus"));
            Assert.InRange(Score(after) - Score(before), 50, 51);
            var x = Pos(output, "Player")[0];
            // With the 50 bonus points taken off, the rest must match about five per unit of x
            // beyond 0.1.
            Assert.InRange(Score(output.After("show GameScore")) - 50, (int)((x - 0.105f) * 5), (int)((x - 0.095f) * 5));
        }

        [Fact]
        public void AnObstacleEndsTheRunOnce()
        {
            // After a crash, 20 seconds of waiting changes neither the obstacle count nor the
            // player's position and leaves no bonuses. A second Body hit does not replay the crash
            // sound or change the end score.
            var output = Run("click Start\nwait 2\nhit Player Body\nshow\nshow Player\nwait 20\nshow\nshow Player\nhit Player Body\nshow\n");
            var end = output.After("show");
            Assert.Matches("Player anim=StartState\n(.*\n)*Context/CrashSound playing\nContext/Music\n", end);
            Assert.Contains("EndGameMenu/EndGameScore text=\"" + Score(end) + "\"", end);
            var later = output.After("show", 2);
            Assert.Equal(Count(end, @"Obstacle\d"), Count(later, @"Obstacle\d"));
            Assert.Equal(0, Count(later, "Bonus"));
            Assert.Equal(Pos(output, "Player"), Pos(output, "Player", 2));
            var again = output.After("show", 3);
            Assert.Contains("Context/CrashSound\n", again);
            Assert.Contains("EndGameMenu/EndGameScore text=\"" + Score(end) + "\"", again);
        }

        [Fact]
        public void AfterTheEndTheBoardFillsAndAgainRestartAndToMenuWork()
        {
            // Ann's entry goes in after the first crash. Again restarts in the same scene: the
            // floor clone is back at 0 and the player reaches about 0.75 in 50 frames. Bob's entry
            // then lands second, Restart reloads Runner, and ToMenu opens the menu on its games
            // tab.
            var output = Run("click Start\nwait 4\nhit Player SpawnPoint\nhit Player Body\ntype Name Ann\nclick AddEntry\nshow\n" +
                "click Again\nshow\nshow Floor(Clone)\nframes 50\nshow Player\nhit Player SpawnPoint\nshow Floor(Clone)\nhit Player Body\n" +
                "type Name Bob\nclick AddEntry\nshow EndGameMenu/Panel\nclick Restart\nclick Start\nhit Player Body\nclick ToMenu\nframes 3\nshow\n");
            var board = output.After("show");
            Assert.DoesNotContain("\nGameScore", board);
            Assert.Contains("EndGameMenu/Panel/Name1 text=\"1.Ann\"", board);
            var again = output.After("show", 2);
            Assert.Matches("\nGameScore text=\"\\d+\"", again);
            Assert.DoesNotContain("Panel", again);
            Assert.Equal(new[] { 0f, 0, 0 }, Pos(output, "Floor(Clone)"));
            Assert.InRange(Pos(output, "Player")[0], 0.7f, 0.8f);
            Assert.Equal(7.2f, Pos(output, "Floor(Clone)", 2)[0], 3);
            Assert.Matches("Name1 .*text=\"1.Ann\"\n.*Score1 .*\n.*Name2 .*text=\"2.Bob\"", output.After("show EndGameMenu/Panel"));
            Assert.Contains("scene Runner", output.After("click Restart"));
            Assert.Contains("scene Menu", output.After("frames 3"));
            Assert.Contains("Scroll/GamesView\n", output.After("show", 3));
        }
    }
}
