/*
 * Assembles the basketball scene in code. An AR camera and an image target hold the game area with
 * its basket, floor and walls. A swipe input feeds a thrower, and texts show the score, floating
 * scores and the timer. A watcher's start, end and leaderboard panels drive each round. The ball,
 * crash mark and floating label are made once through Asset and kept in static fields, so every
 * later Build reuses the same objects. Component fields are filled by name through Add and Set.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 3: the basketball game on an image target: swipe to throw, goals in a row score more,
    /// a 20 s round, then the leaderboard.
    /// </summary>
    public static class BasketballScene
    {
        private static GameObject _ball, _crash;
        private static TextMesh _label;

        /// <summary>
        /// The ball is tagged "Ball" and starts with a kinematic body; the thrower and the test
        /// spawner below both receive this same cached object.
        /// </summary>
        private static GameObject Ball => Asset(ref _ball, () =>
        {
            var ball = Prefab("Ball");
            ball.tag = "Ball";
            ball.AddComponent<SphereCollider>();
            ball.AddComponent<Rigidbody>().isKinematic = true;
            return ball;
        });

        private static GameObject CrashMark => Asset(ref _crash, () =>
        {
            var crash = Prefab("Crash");
            crash.AddComponent<DestroyCrash>();
            return crash;
        });

        /// <summary>The floating score label, shared with BasketballClassic.</summary>
        internal static TextMesh Label => Asset(ref _label, () =>
        {
            // The behaviour is added before the TextMesh, and the TextMesh is what gets returned
            // and cached, so callers get the text component of the label object.
            var label = Prefab("FloatText");
            label.AddComponent<BaskFloatingScoreBehaviour>();
            return label.AddComponent<TextMesh>();
        });

        public static void Build()
        {
            var camera = MainCamera("ARCamera");
            camera.AddComponent<AutoFocus>();
            var target = Obj("ImageTarget");
            target.AddComponent<TrackableBehaviour>();
            target.AddComponent<LocalImageTargetTrackableEventHandler>();
            var area = Obj("GameArea", target);
            // The area is a child of the target, so its offset (0, -1, 3) is local to the target
            // and it moves with it.
            area.transform.localPosition = new Vector3(0, -1, 3);
            var basket = Obj("Basket", area);
            basket.transform.localPosition = new Vector3(0, 0.5f, 0);
            basket.AddComponent<BoxCollider>().isTrigger = true;
            basket.AddComponent<BasketTrigger>();
            var floor = Obj("Floor", area);
            floor.AddComponent<BoxCollider>();
            Add<Crash>(floor, "CrashObject", CrashMark);
            var walls = Obj("Walls", area);
            walls.AddComponent<BoxCollider>();
            Add<AudioWall>(walls, "_audioSource", Sound(walls, 0.5f));

            var input = Obj("Input");
            Add<ToucheInspector>(input, "SwipeDetector", input.AddComponent<SwipeDetector>());
            var thrower = Obj("Thrower");
            thrower.transform.position = new Vector3(0, -0.3f, 0.5f);
            // The ball prefab and a DartsThrower added to the same object are handed to the touch
            // handler in one call; the thrower sits at world (0, -0.3, 0.5), outside the target.
            Add<BaskTouchHandler>(thrower, "ballPrefab", Ball, "_ballThrover", thrower.AddComponent<DartsThrower>());

            var scoreText = Text("ScoreShower", null, "0");
            var shower = Add<BaskScoreShower>(scoreText.gameObject, "scoreText", scoreText);
            // Vector3 is a struct, so the spawner keeps a copy of the basket's local position (0,
            // 0.5, 0) taken now; moving the basket later leaves it unchanged.
            Add<BaskFloatScoreSpawner>(Obj("FloatScore"), "floatText", Label, "gameArea", area,
                "spawnPosition", basket.transform.localPosition);
            var time = Text("Timer", null, "20");
            Add<BaskTimer>(time.gameObject, "timeShower", time);

            var watcher = Obj("Watcher");
            var game = watcher.AddComponent<BaskGameWatcher>();
            var startMenu = Ui("StartMenu");
            Button("Start", startMenu, game.ButtonStartClick);
            var endMenu = Ui("EndMenu", null, false);
            // The score shower made above also gets the end menu's total text and is passed below
            // as the leaderboard's score system.
            shower.totalScore = Text("Total", endMenu, "0");
            var name = Input("Name", endMenu);
            Button("ShowLeaderboard", endMenu, game.ShowLeaderboard);
            Button("Restart", endMenu, game.RestartGame);
            var board = Ui("Leaderboard", null, false);
            // Active from the start, so the watcher finds it in Start; its texts are in the panel.
            Leaderboard(watcher, board, VallerexGameType.Basketball, shower, name);
            // The buttons already hold the watcher's methods as listeners; only here are its
            // panels and sounds filled in: a 1 s start sound, 60 s music and a 2 s end sound.
            Set(game, "StartMenu", startMenu, "EndMenu", endMenu, "Leaderboard", board,
                "StartSound", Sound(Obj("StartSound", watcher)), "BackgroundSound", Sound(Obj("Music", watcher), 60),
                "_audioEndGame", Sound(Obj("EndSound", watcher), 2));

            var panel = Ui("InfoPanel", null, false);
            var info = panel.AddComponent<ShowHideInfo>();
            Button("Close", panel, info.HideInfo);
            Button("Info", null, info.ShowInfo);
            Add<TestSpawner>(Obj("Spawner"), "ball", Ball, "GameArea", area);
            Back();
        }
    }
}
