/*
 * Drives the Labyrinth scene through scripted host commands and checks the printed state: a round
 * starts on image tracking or the Start button, gravity follows tilt unless the gyro is off,
 * collisions play sounds, and the end screen shows the round time. It also checks the leaderboard
 * and the scene changes on Restart and Back. Every script goes through Lab, which runs one frame
 * first and appends the scene option. Each assertion reads the slice of output that follows a
 * given command and occurrence number.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class LabyrinthTests
    {
        /// <summary>
        /// Options from the caller come first and the scene selection is appended, so a call can
        /// add flags such as --no-gyro without repeating it.
        /// </summary>
        private static string Lab(string commands, params string[] options)
            => Run("frames 1\n" + commands, options.Concat(new[] { "--scene", "Labyrinth" }).ToArray());

        [Fact]
        public void TrackingStartsARoundThatTheCollectableOrALostTrackingEnds()
        {
            // The 75 second wait between spawn and the Collectable hit is what the timer checks
            // trace: 75 seconds shows as Minutes 1 and Seconds 15, and the end screen prints 1:15.
            var output = Lab("track ImageTarget found\nframes 1\nshow\nshow Player(Clone)\nwait 75\nshow Time\n" +
                "hit Player(Clone) Collectable\nframes 1\nshow\n");
            Assert.Contains("world center CAMERA", output);
            var started = output.After("show");
            Assert.Contains("Watcher/Music playing\nWatcher/EndSound\nWatcher/Ambience playing", started);
            Assert.DoesNotContain("StartMenu", started);
            // The ball appears at one of two positions, so the pattern accepts either one.
            Assert.Matches(@"pos=\((-?0\.4, 0\.05, -0\.4|0, 0\.05, 0\.4)\)", output.After("show Player(Clone)"));
            Assert.Matches("Minutes .*text=\"1\"\n.*Seconds .*text=\"15\"", output.After("show Time"));
            // The second show follows the Collectable hit, so this slice is the ended state: music
            // stopped, end sound playing and the ball removed.
            var ended = output.After("show", 2);
            Assert.Contains("Watcher/Music\nWatcher/EndSound playing\nWatcher/Ambience\nEndScreen\nEndScreen/WinTime text=\"1:15\"", ended);
            Assert.DoesNotContain("Player(Clone)", ended);

            // Here the Start button and a tracking found begin the round. A second found during
            // the round does not restart it, and losing tracking after two seconds ends it with
            // 0:02.
            output = Lab("click Start\nframes 1\ntrack ImageTarget found\nframes 1\nshow\ntrack ImageTarget found\nwait 2\ntrack ImageTarget lost\nframes 1\nshow\n");
            Assert.Contains("Maze/Player(Clone)", output.After("show"));
            ended = output.After("show", 2);
            Assert.Contains("Watcher/Music\nWatcher/EndSound playing\nWatcher/Ambience\nEndScreen\nEndScreen/WinTime text=\"0:02\"", ended);
            Assert.DoesNotContain("Player(Clone)", ended);
        }

        [Fact]
        public void TiltSteersGravityOrWithoutGyroTheJoystickPushesTheBall()
        {
            // Tilt is scaled by ten into gravity with z negated: (0.1, -0.9, 0.4) appears as (1,
            // -9, -4).
            var output = Lab("tilt 0.1 -0.9 0.4\nframes 1\nshow\n");
            Assert.Contains("gravity=(1, -9, -4)", output.After("show"));
            Assert.DoesNotContain("Joystick", output.After("show"));

            // With --no-gyro, tilt is ignored, gravity stays (0, 0, 10) and the Joystick appears.
            // Holding Horizontal at 1 for one second leaves the ball moving at 0.02 along x.
            output = Lab("tilt 0.1 -0.9 0.4\nframes 1\nshow\nclick Start\naxis Horizontal 1\nwait 1\nshow Player(Clone)\n", "--no-gyro");
            Assert.Contains("gravity=(0, 0, 10)", output.After("show"));
            Assert.Contains("\nJoystick\n", output.After("show"));
            Assert.Contains("velocity=(0.02, 0, 0)", output.After("show Player(Clone)"));
        }

        [Fact]
        public void WallsAndMovingBallOnTheFloorPlayTheirSoundOnce()
        {
            // The first floor hit comes before any movement and stays silent; only after six
            // seconds of pushing does a floor hit play.
            var output = Lab("click Start\nhit Player(Clone) MazeFloor\nshow MazeFloor\nhit Player(Clone) Walls\n" +
                "hit Player(Clone) Walls\nshow Walls\naxis Horizontal 1\nwait 6\nhit Player(Clone) MazeFloor\nshow MazeFloor\n", "--no-gyro");
            Assert.DoesNotContain("playing", output.After("show MazeFloor"));
            // The first wall hit prints a single Walls line and the second prints nothing, which
            // shows the repeated contact is ignored.
            Assert.Equal("Walls\n", output.After("hit Player(Clone) Walls"));
            Assert.Equal("", output.After("hit Player(Clone) Walls", 2));
            Assert.Contains("playing", output.After("show Walls"));
            Assert.Contains("playing", output.After("show MazeFloor", 2));
        }

        [Fact]
        public void LeaderboardShowsTheRoundsTimeAsMinutesAndSeconds()
        {
            // The 75 seconds shows as 1:15 beside the typed name, and the second row stays empty
            // because only one round was played.
            var output = Lab("click Start\nwait 75\nhit Player(Clone) Collectable\ntype Name Ann\nclick ShowLeaderboard\nshow\n");
            Assert.Contains("Leaderboard/Name1 text=\"1.Ann\"\nLeaderboard/Score1 text=\"1:15\"\nLeaderboard/Name2 text=\"\"", output.After("show"));
        }

        [Fact]
        public void RestartReloadsAndBackOpensTheMenusGamesTab()
        {
            // Tracking found then lost ends the round before Restart, which must reload Labyrinth
            // with the start menu back and no end screen. Back then needs two frames before the
            // Menu scene shows its games tab.
            var output = Lab("track ImageTarget found\ntrack ImageTarget lost\nclick Restart\nshow\nclick Back\nframes 2\nshow\n");
            Assert.Contains("scene Labyrinth", output.After("click Restart"));
            Assert.Contains("\nStartMenu\n", output.After("show"));
            Assert.DoesNotContain("EndScreen", output.After("show"));
            Assert.Contains("scene Menu", output.After("frames 2"));
            Assert.Contains("Title term=menu_icon_games", output.After("show", 2));
            Assert.Contains("Scroll/GamesView\n", output.After("show", 2));
        }

        [Fact]
        public void LeaderboardKeepsTheFiveShortestTimesShortestFirst()
        {
            // Six rounds lasting 3, 1, 5, 2, 4 and 6 seconds are joined by a Restart and two
            // frames. Each round enters the name P plus its length, so a row's name tells which
            // round it came from.
            var rounds = string.Join("click Restart\nframes 2\n", new[] { 3, 1, 5, 2, 4, 6 }.Select(s => "click Start\nwait " + s +
                "\nhit Player(Clone) Collectable\ntype Name P" + s + "\nclick ShowLeaderboard\n"));
            var output = Lab(rounds + "show Leaderboard\n");
            var board = output.After("show Leaderboard");
            // Name and score texts are collected in printed order; the expected string is sorted
            // ascending by time with the six second round left out.
            var shown = Regex.Matches(board, "(Name|Score)\\d .*text=\"([^\"]*)\"").Select(m => m.Groups[2].Value);
            Assert.Equal("1.P1 0:01 2.P2 0:02 3.P3 0:03 4.P4 0:04 5.P5 0:05", string.Join(" ", shown));
        }

        [Fact]
        public void LostTrackingWithNoBallEndsCleanly()
        {
            // The Collectable hit ends the round and removes the ball before tracking is lost, so
            // the lost event arrives with no ball and must still leave the end screen at 0:00 and
            // no exception.
            var output = Lab("track ImageTarget found\nhit Player(Clone) Collectable\nframes 1\ntrack ImageTarget lost\nframes 1\nshow\n");
            Assert.DoesNotContain("exception", output);
            Assert.Contains("Watcher/EndSound playing\nWatcher/Ambience\nEndScreen\nEndScreen/WinTime text=\"0:00\"", output.After("show"));
        }
    }
}
