/*
 * Runs the app through scripts of newline-separated commands (click, wait, frames, show, key,
 * touch, mouse, track, state) with command-line options. Each test checks the text that follows a
 * marker command in the output. The tests cover entering VR from the menu or the collection,
 * choosing cardboard or touch-drag input by gyro and screen size, the info board shown once,
 * marker taps that move the player, the walker and follower, and leaving by Back or Escape.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.HostRun;

namespace Tests
{
    public class VRTests
    {
        /// <summary>
        /// Script prefix that opens the VR menu and presses EnterVR; tests append their own waits
        /// and checks.
        /// </summary>
        private const string Enter = "click VR\nclick EnterVR\n";

        /// <summary>
        /// Takes the numbers inside the first pos=(...) in the text and parses them with the
        /// invariant culture, so the decimal point is read the same on any locale; for "pos=(1.95,
        /// 0, 2)" it returns {1.95, 0, 2}.
        /// </summary>
        private static float[] Pos(string lines) => Regex.Match(lines, @"pos=\(([^)]*)\)").Groups[1].Value
            .Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

        [Fact]
        public void EnteringSwitchesTheDeviceOnPhonesThenLoadsThroughTheLoadingScreen()
        {
            // The 0.5 s wait ends before the scene loads and the further 0.6 s ends after it, so
            // the two checks bracket the loading time.
            var output = Run(Enter + "frames 1\nwait 0.5\nwait 0.6\nkey Escape\nframes 2\n");
            // The device is picked at the click, but XR is only enabled one frame later.
            Assert.Contains("xr device cardboard", output.After("click EnterVR"));
            Assert.DoesNotContain("xr enabled", output.After("click EnterVR"));
            Assert.Contains("xr enabled True", output.After("frames 1"));
            Assert.DoesNotContain("scene VR", output.After("wait 0.5"));
            var loaded = output.After("wait 0.6");
            foreach (var line in new[] { "scene VR", "webcam on", "resolution 540x960", "orientation LandscapeLeft" }) Assert.Contains(line, loaded);
            Assert.Contains("webcam off", output.After("frames 2"));
            // Playing a scanned page from the collection must switch the device the same way as
            // the menu.
            output = Run("click Scan\nwait 1.1\ntrack Page4 found\nwait 2\nclick OK\nclick Back\nwait 0.1\nclick Collection\nclick Cell4\n" +
                "click Play\nframes 1\nwait 1.1\n");
            Assert.Contains("xr device cardboard", output.After("click Play"));
            Assert.Contains("xr enabled True", output.After("frames 1"));
            Assert.Contains("scene VR", output.After("wait 1.1", 2));
            // A large tablet screen and a phone without a gyro both load VR with no XR output at
            // all.
            foreach (var options in new[] { new[] { "--screen", "1536x2048", "--dpi", "264" }, new[] { "--no-gyro" } })
            {
                output = Run(Enter + "wait 1.1\n", options);
                Assert.DoesNotContain("xr ", output);
                Assert.Contains("scene VR", output.After("wait 1.1"));
            }
        }

        [Fact]
        public void GyroPhonesUseTheCardboardOthersDragTheCamera()
        {
            // With a gyro and the default screen, cardboard input is used and touch stays off.
            Assert.Contains("Inputs/Touch inactive", Run("frames 1\nshow Inputs\n", "--scene", "VR").After("show Inputs"));
            var output = Run("frames 1\nshow Inputs\ntouch Moved 5 5 60 -400\nshow Camera\ntouch Moved 5 5 0 400\ntouch Moved 5 5 0 400\nshow Player/Camera\n",
                "--no-gyro", "--scene", "VR");
            Assert.Contains("Inputs/Cardboard inactive", output.After("show Inputs"));
            Assert.Contains("Inputs/Touch/Look pos", output.After("show Inputs"));
            // A drag of (60, -400) gives x 80; two more drags of 400 take x to 280, which is -80
            // written as a 0–360 angle.
            Assert.Contains("rot=(80, 30, 0)", output.After("show Camera"));
            Assert.Contains("rot=(280, 30, 0)", output.After("show Player/Camera"));
        }

        [Fact]
        public void InfoBoardHangsOnlyOnTheFirstVisit()
        {
            var data = NewData();
            // One data path from NewData is shared, so this run and the later run both see the
            // first visit.
            var output = Run("frames 1\nshow InfoBoard\nwait 20\nshow InfoBoard\nkey Escape\nframes 2\n" + Enter + "wait 1.2\nshow InfoBoard\n",
                "--data", data, "--scene", "VR");
            Assert.Contains("Player/Camera/InfoBoard pos=(0, 1.6, 0.36)", output.After("show InfoBoard"));
            Assert.Contains("no object InfoBoard", output.After("show InfoBoard", 2));
            Assert.Contains("no object InfoBoard", output.After("show InfoBoard", 3));
            Assert.Contains("no object InfoBoard", Run("frames 1\nshow InfoBoard\n", "--data", data, "--scene", "VR"));
        }

        [Fact]
        public void TappingAMarkerMovesThePlayerThereAndSwapsTheMarkers()
        {
            var output = Run("frames 1\nshow Sign\nmouse Point2/Circle\nwait 1.1\nshow Player\nshow Sign\n" +
                "mouse Point3/Circle\nwait 1.1\nshow Point2\nshow Point3\nwait 5\nshow Point1\nwait 0.3\nshow Point1\n", "--scene", "VR");
            Assert.Contains("rot=(0, 146.31, 0) material=SignEnglish", output.After("show Sign"));
            Assert.Contains("Player pos=(4, 0, 4)", output.After("show Player"));
            Assert.Contains("rot=(0, 80.54, 0)", output.After("show Sign", 2));
            Assert.Contains("Point2 pos=(4, 0, 4) scale=(1, 1, 1)", output.After("show Point2"));
            Assert.Contains("Point3 pos=(4, 0, 0) scale=(0, 0, 0)", output.After("show Point3"));
            // Point1's second and third output lines must differ between two shows 0.3 s apart.
            string[] before = output.After("show Point1").Split('\n'), after = output.After("show Point1", 2).Split('\n');
            Assert.NotEqual(before[1], after[1]);
            Assert.NotEqual(before[2], after[2]);
            // The language chosen in settings carries through to the sign material in VR.
            output = Run("click Settings\nclick Bulgarian\nclick BackFromSettings\n" + Enter + "wait 1.2\nshow Sign\n");
            Assert.Contains("material=SignBulgarian", output.After("show Sign"));
        }

        [Fact]
        public void WalkerActsAtItsStopUntilToldToReturnAndFollowerKeepsNearThePlayer()
        {
            var output = Run("wait 4\nshow Walker\nshow Follower\nwait 3\nshow Walker\nstate Walker Return\nwait 1\nshow Walker\nshow Follower\n", "--scene", "VR");
            Assert.Contains("Walker pos=(1.95, 0, 2) scale=(1, 1, 1) rot=(0, 0, 0) anim=Wave", output.After("show Walker"));
            // Identical output 3 s later shows the walker stays at its stop until it is told to
            // return.
            Assert.Equal(output.After("show Walker"), output.After("show Walker", 2));
            Assert.True(Pos(output.After("show Walker", 3))[0] < 0);
            var follower = Pos(output.After("show Follower"));
            // The follower stays 1 to 1.5 units from the origin, and it has not moved after the
            // walker returns.
            Assert.InRange(new UnityEngine.Vector3(follower[0], follower[1], follower[2]).magnitude, 1f, 1.5f);
            Assert.Equal(follower, Pos(output.After("show Follower", 2)));
        }

        [Fact]
        public void BackLoadsTheMenuAndSwitchesTheDeviceOff()
        {
            var output = Run("wait 1.1\nshow BackButton\nwait 5\nshow BackButton\nmouse BackButton\nframes 2\n", "--no-gyro", "--scene", "VR");
            // The button's z moves from 1.5–1.99 at 1.1 s to 0.33–0.45 five seconds later.
            Assert.InRange(Pos(output.After("show BackButton"))[2], 1.5f, 1.99f);
            Assert.InRange(Pos(output.After("show BackButton", 2))[2], 0.33f, 0.45f);
            Assert.Contains("xr device none", output.After("mouse BackButton"));
            Assert.Contains("xr enabled False\nwebcam off\nscene Menu", output.After("frames 2"));
            foreach (var options in new[] { new[] { "--no-gyro", "--scene", "VR" }, new[] { "--scene", "VR" } })
            {
                output = Run("frames 1\nkey Escape\nframes 2\n", options);
                // Escape emits only the device switch at once; the menu loads within the next two
                // frames.
                Assert.Equal("xr device none\n", output.After("key Escape"));
                Assert.Contains("scene Menu", output.After("frames 2"));
            }
        }

        [Fact]
        public void TabletLineIsAtSixAndAHalfInches()
        {
            // 1000x2400 has a 2600-pixel diagonal, which is 6.5 in at 400 dpi and counts as a
            // phone. At 401 dpi it is about 6.48 in and counts as a tablet.
            Assert.Contains("Inputs/Cardboard inactive", Run("frames 1\nshow Inputs\n", "--screen", "1000x2400", "--dpi", "400", "--scene", "VR"));
            Assert.Contains("Inputs/Touch inactive", Run("frames 1\nshow Inputs\n", "--screen", "1000x2400", "--dpi", "401", "--scene", "VR"));
        }

        [Fact]
        public void PlayerIgnoresAMoveWhileOneRuns()
        {
            // The second tap at 0.5 s comes while the first move is still running. It is ignored,
            // so the player ends at Point2 and Point3 keeps full scale.
            var output = Run("frames 1\nmouse Point2/Circle\nwait 0.5\nmouse Point3/Circle\nwait 0.6\nshow Player\nshow Point3\n", "--scene", "VR");
            Assert.Contains("Player pos=(4, 0, 4)", output.After("show Player"));
            Assert.Contains("Point3 pos=(4, 0, 0) scale=(1, 1, 1)", output.After("show Point3"));
        }
    }
}
