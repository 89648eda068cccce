/*
 * Assembles the tilt-maze scene in code. It makes an AR camera and an image target holding a maze
 * with walls, floor and a trigger collectable. A spawner places the player ball at one of three
 * start points, and a minutes-and-seconds timer runs. A watcher owns the start, end and
 * leaderboard panels. The watcher's fields are set last, once every panel and sound exists, and
 * then the target's handler is linked to it.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 5: the tilt maze on the image target, played against the clock, with its leaderboard.
    /// </summary>
    public static class LabyrinthScene
    {
        private static GameObject _player;
        /// <summary>
        /// One slot per sound, indexed by the clip number given to Source: 0 walls, 1 floor, 2
        /// start, 3 music, 4 end, 5 ambience.
        /// </summary>
        private static readonly AudioClip[] Clips = new AudioClip[6];

        /// <summary>The ball: a body that the joystick pushes and that tells of the collectable.</summary>
        private static GameObject Player => Asset(ref _player, () =>
        {
            var player = Prefab("Player");
            player.AddComponent<SphereCollider>();
            player.AddComponent<Rigidbody>();
            player.AddComponent<LabyrinthPlayerEventHandler>();
            player.AddComponent<LabyrinthNoGyroController>();
            return player;
        });

        public static void Build()
        {
            var camera = MainCamera("ARCamera");

            var target = Obj("ImageTarget");
            target.AddComponent<TrackableBehaviour>();
            var handler = target.AddComponent<LabyrinthTrackableEventHandler>();
            var maze = Obj("Maze", target);
            maze.AddComponent<GravityController>();
            var walls = Obj("Walls", maze);
            walls.AddComponent<BoxCollider>();
            // The wall and floor sounds use clip slots 0 and 1, each 0.3 s long.
            Add<AudioWall>(walls, "_audioSource", Source(walls, 0, 0.3f));
            var floor = Obj("MazeFloor", maze);
            floor.AddComponent<BoxCollider>();
            Add<AudioFloor>(floor, "_audioSource", Source(floor, 1, 0.3f));
            var collectable = Obj("Collectable", maze);
            collectable.layer = 10;
            collectable.AddComponent<BoxCollider>().isTrigger = true;

            var spawner = Add<LabyrinthPlayerSpawner>(Obj("Spawner"), "Parrent", maze, "PlayerPrefab", Player,
                "StartPoints", new[] { new Vector3(-0.4f, 0.05f, -0.4f), new Vector3(0.4f, 0.05f, -0.4f), new Vector3(0, 0.05f, 0.4f) });

            var time = Ui("Time");
            // Minutes and seconds are two texts under the Time object; the end screen's win-time
            // text is attached to the same shower below.
            var shower = Add<LabyrinthTimeShower>(time, "_minutes", Text("Minutes", time, "0"), "_seconds", Text("Seconds", time, "0"));

            var watcherObject = Obj("Watcher");
            var watcher = watcherObject.AddComponent<LabyrinthGameWatcher>();

            var startMenu = Ui("StartMenu");
            Button("Start", startMenu, watcher.ButtonStart);

            var endScreen = Ui("EndScreen", null, false);
            shower._winTimeShower = Text("WinTime", endScreen);
            var name = Input("Name", endScreen);
            Button("ShowLeaderboard", endScreen, watcher.ShowLeaderboard);
            Button("Restart", endScreen, watcher.Restart);

            var leaderboard = Ui("Leaderboard", null, false);
            // Found by the watcher in Start, so it sits on an object active then; its texts are in the panel.
            Leaderboard(watcherObject, leaderboard, VallerexGameType.Labyrinth, shower, name);

            Ui("Joystick").AddComponent<GyroCheckerMaze>();
            Back();

            // Clip numbers 2 to 5 give a 0.5 s start sound, 120 s music, a 2 s end sound and 120 s
            // of ambience.
            Set(watcher, "PlayerSpawner", spawner, "TimeWatcher", shower, "EndScreen", endScreen, "StartMenu", startMenu,
                "Leaderboard", leaderboard, "StartButtonSound", Source(Obj("StartSound", watcherObject), 2, 0.5f),
                "BackgroundSound", Source(Obj("Music", watcherObject), 3, 120), "EndgameSound", Source(Obj("EndSound", watcherObject), 4, 2),
                "_ambience", Source(Obj("Ambience", watcherObject), 5, 120));
            handler._GameWatcher = watcher;
        }

        /// <summary>A sound source whose clip, made once, is shared by every load.</summary>
        private static AudioSource Source(GameObject go, int clip, float seconds)
        {
            var source = go.AddComponent<AudioSource>();
            // The first call for a slot fixes the clip's name and length; later loads reuse that
            // clip even when given another object or length.
            source.clip = Asset(ref Clips[clip], () => Clip(go.name, seconds));
            return source;
        }
    }
}
