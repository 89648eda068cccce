/*
 * Assembles the timed darts scene in code. It makes an AR camera, a game manager with a 30 s
 * timer, and a swipe input. A thrower makes darts and plays a sound on each throw, at a trigger
 * board with scoring rings. Score and flying-score labels follow, then start, end, leaderboard and
 * info panels. The start and end menus are switched by listeners on the GameManagerUnityEvent's
 * game start and game over events. The dart, the flying label and its text and colour set are made
 * once and reused by every build.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 4: the timed darts game. A touch makes a dart, a swipe throws it at the board's rings,
    /// each ring hit scores with a flying label; at the timer's end the score goes to the leaderboard.
    /// </summary>
    public static class DartsScene
    {
        private static GameObject _dart, _flyScore;
        private static RandomTextAndColor _textAndColor;

        /// <summary>The held and thrown dart: no gravity until the throw, a throw and a stop sound.</summary>
        private static GameObject Dart => Asset(ref _dart, () =>
        {
            // The throw and stop sources sit on two child objects. ChickenSound gets two 0.5 s
            // throw clips and one stop clip; these are made inside the cached dart, so they too
            // are made only once.
            var dart = Prefab("Dart");
            var throwSource = Obj("Throw", dart).AddComponent<AudioSource>();
            var stopSource = Obj("Stop", dart).AddComponent<AudioSource>();
            dart.AddComponent<Dart>();
            dart.AddComponent<BoxCollider>();
            var body = dart.AddComponent<Rigidbody>();
            body.useGravity = false;
            body.isKinematic = true;
            Add<ChickenSound>(dart, "_audiosThrow", new[] { Clip("Cluck1", 0.5f), Clip("Cluck2", 0.5f) },
                "_audiosStop", new[] { Clip("Stop1", 0.5f) }, "_sourceStop", stopSource, "_sourceThrow", throwSource);
            return dart;
        });

        /// <summary>The flying label of a hit: a text mesh with its own renderer and a body to push.</summary>
        private static GameObject FlyScore => Asset(ref _flyScore, () =>
        {
            var label = Prefab("FlyScore");
            var body = label.AddComponent<Rigidbody>();
            body.useGravity = false;
            var mesh = label.AddComponent<TextMesh>();
            mesh.fontSize = 40;
            var renderer = label.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material("FlyScore");
            Add<FlyScore>(label, "_rigidbody", body, "_textMesh", mesh, "_renderer", renderer);
            return label;
        });

        private static RandomTextAndColor TextAndColor => Asset(ref _textAndColor, () => Set(
            ScriptableObject.CreateInstance<RandomTextAndColor>(),
            "_colors", new[] { new Color(1, 0.8f, 0), new Color(0.1f, 0.8f, 1), new Color(1, 0.3f, 0.3f) },
            "_commonMessage", new[] { "Great", "Nice shot" },
            "_superMessage", new[] { "Super!", "Bullseye!" }));

        public static void Build()
        {
            var camera = MainCamera("ARCamera");
            camera.AddComponent<AutoFocus>();
            var manager = Obj("GameManager").AddComponent<GameManager>();
            var timer = Text("Timer", null);
            Add<GameTimer>(timer.gameObject, "_startTimeInseconds", 30, "_timeOutput", timer);

            var input = Obj("Input");
            var inspector = input.AddComponent<ToucheInspector>();
            inspector.SwipeDetector = input.AddComponent<SwipeDetector>();

            var throwerObject = Obj("Thrower");
            var thrower = throwerObject.AddComponent<DartsThrower>();
            // Event fits only plain UnityEvent fields, so the thrower's generic throw event is
            // read with Get and cast, and each throw then calls the chicken sound's Play.
            var chicken = throwerObject.AddComponent<PlayChickenSoundOnThrow>();
            ((UnityEvent<GameObject>)Get(thrower, "_onThrow")).AddListener(chicken.Play);
            Add<TouchHandlerForDarts>(throwerObject, "_dartsThrower", thrower, "DartPrefab", Dart);

            var board = Obj("Board");
            board.AddComponent<BoxCollider>().isTrigger = true;
            board.AddComponent<DartStopper>();
            // Scores 10, 20, 30, 40 and 50 make Ring10 to Ring50, and Bull is worth 100; every
            // ring is a separate trigger child of the board.
            for (int score = 10; score <= 50; score += 10) Ring("Ring" + score, board, score);
            Ring("Bull", board, 100);

            var scoreText = Text("Score", null, "0");
            // Its fields are set further down, once the end menu's total text exists.
            var scoreSetter = scoreText.gameObject.AddComponent<ScoreSetter>();
            Add<FlyScoreSpawner>(Obj("FlyScores"), "_flyScorePrefab", FlyScore, "_textAndColor", TextAndColor);
            Obj("HitEvents").AddComponent<HitHandlerUnityEvent>();
            var uiEvents = Obj("UiEvents").AddComponent<GameManagerUnityEvent>();

            var startMenu = Ui("StartMenu");
            Button("Start", startMenu, manager.OnStartGame);
            var endMenu = Ui("EndMenu", null, false);
            var total = Text("Total", endMenu);
            var name = Input("Name", endMenu);
            var showLeaderboard = Button("ShowLeaderboard", endMenu);
            Button("Restart", endMenu, manager.OnGameRestart);
            Set(scoreSetter, "_scoreOutputText", scoreText, "_totalScoreText", total);
            // Game start hides the start menu, and game over shows the end menu.
            Event(uiEvents, "_onGameStart").AddListener(() => startMenu.SetActive(false));
            Event(uiEvents, "_onGameOver").AddListener(() => endMenu.SetActive(true));

            var leaderboard = Ui("Leaderboard", null, false);
            // Here the holder is the panel itself, so the component and its ten texts all live on
            // the leaderboard object, which starts inactive.
            var control = Leaderboard(leaderboard, leaderboard, VallerexGameType.Darts, scoreSetter, name);
            // Listeners run in the order they were added, so the leaderboard is filled while the
            // panel is still inactive and only then shown.
            showLeaderboard.onClick.AddListener(control.SetLeaderboard);
            showLeaderboard.onClick.AddListener(() => leaderboard.SetActive(true));

            var infoPanel = Ui("InfoPanel", null, false);
            var info = infoPanel.AddComponent<ShowHideInfo>();
            // The whole info panel is a button: a tap anywhere on it hides the panel, while the
            // Info button at the root shows it.
            infoPanel.AddComponent<Button>().onClick.AddListener(info.HideInfo);
            Button("Info", null, info.ShowInfo);
            Back();
        }

        private static void Ring(string name, GameObject board, int score)
        {
            var ring = Obj(name, board);
            ring.AddComponent<BoxCollider>().isTrigger = true;
            Add<HitHandlerOfDartsTarget>(ring, "_score", score);
        }
    }
}
