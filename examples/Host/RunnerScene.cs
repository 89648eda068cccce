using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 6: the endless run. The boy runs along floor blocks that the level adds as he passes
    /// their spawn points, jumps obstacles, collects bonuses, and ends on the first obstacle hit with
    /// the score and the Runner leaderboard.
    /// </summary>
    public static class RunnerScene
    {
        private static GameObject _floor, _bonus;
        private static GameObject[] _obstacles;
        private static AudioClip[] _bonusClips;

        /// <summary>A floor block 7.2 long whose spawn point, near its end, asks for the next one.</summary>
        private static GameObject Floor => Asset(ref _floor, () => Part("Floor", "SpawnPoint", 12, new Vector3(3.6f, 0, 0)));

        /// <summary>Three kinds of obstacle, so the level's magazine has something to draw from.</summary>
        private static GameObject[] Obstacles => Asset(ref _obstacles, () => new[]
        {
            Part("Obstacle1", "Body", 13, Vector3.zero), Part("Obstacle2", "Body", 13, Vector3.zero),
            Part("Obstacle3", "Body", 13, Vector3.zero)
        });

        private static GameObject Bonus => Asset(ref _bonus, () => Part("Bonus", "Coin", 18, new Vector3(0, 0.5f, 0)));

        private static AudioClip[] BonusClips => Asset(ref _bonusClips, () => new[] { Clip("Bonus1", 0.3f), Clip("Bonus2", 0.3f), Clip("Bonus3", 0.3f) });

        /// <summary>A prefab whose child carries the trigger that the player or the cleaner meets.</summary>
        private static GameObject Part(string name, string child, int layer, Vector3 at)
        {
            var prefab = Prefab(name);
            var part = Obj(child, prefab);
            part.layer = layer;
            part.transform.localPosition = at;
            part.AddComponent<BoxCollider>().isTrigger = true;
            return prefab;
        }

        public static void Build()
        {
            var camera = MainCamera("Camera");
            camera.transform.position = new Vector3(0, 1.5f, -4);
            var cleaner = Obj("Cleaner", camera);
            cleaner.transform.localPosition = new Vector3(-3, -1.5f, 4);
            cleaner.AddComponent<BoxCollider>().isTrigger = true;
            cleaner.AddComponent<RunnerLevelCleaner>();

            var player = Obj("Player");
            player.AddComponent<CharacterController>();
            player.AddComponent<Animator>();
            var controller = Add<PlayerController>(player, "_jumpSound", Sound(Obj("JumpSound", player), 0.3f));
            Add<RunnerCameraController>(camera, "PlayerToMove", player.transform);

            var bonusSound = Obj("BonusSound");
            var random = Add<RandomSoundGet>(bonusSound, "_audioSource", bonusSound.AddComponent<AudioSource>(), "_clips", BonusClips);
            Add<RunnerPlayerEventHandler>(player, "_bonusSound", random);

            var level = Add<RunnerLevelBuilder>(Obj("Level"), "_Player", player, "_FloorBlockPrefab", Floor,
                "Obstacles", Obstacles, "Bonuses", new[] { Bonus });
            Object.Instantiate(Floor).name = "Floor";

            var gameScore = Text("GameScore", null, "0");
            var score = Add<RunnerScoreSystem>(Obj("Score"), "_Player", controller, "scoreText", gameScore);
            var machine = Add<RunnerStateMachine>(Obj("StateMachine"), "_Player", player, "_LevelBuilder", level,
                "_RunnerScoreSystem", score);
            var contextObject = Obj("Context");
            var context = Add<RunnerGameContext>(contextObject, "_StateMachine", machine,
                "_startButtonSound", Sound(Obj("StartSound", contextObject), 0.2f),
                "_crashSound", Sound(Obj("CrashSound", contextObject), 1),
                "_backgroundSound", Sound(Obj("Music", contextObject), 120));
            Set(machine, "_GameContext", context);

            var startMenu = Ui("StartMenu");
            Button("Start", startMenu, context.ButtonStartClick);

            var endMenu = Ui("EndGameMenu", null, false);
            var endScore = Text("EndGameScore", endMenu);
            var name = Input("Name", endMenu);
            Button("AddEntry", endMenu, context.ButtonAddEntryClick);
            Button("Again", endMenu, machine.ResetGame);
            Button("Restart", endMenu, context.ButtonResetClick);
            var toMenu = Button("ToMenu", endMenu, context.ButtonBackToMainMenuClick);
            toMenu.onClick.AddListener(Add<SceneLoader>(toMenu.gameObject, "_sceneName", "Menu").Load);

            // The context finds the board on a click, so it sits on an active object; the panel it
            // shows holds the texts and goes with the end menu.
            var board = Ui("Leaderboard");
            var panel = Ui("Panel", endMenu, false);
            Leaderboard(board, panel, VallerexGameType.Runner, score, name);

            Set(context, "_StartMenu", startMenu, "_EndGameMenu", endMenu, "_EndGameScore", endScore.gameObject,
                "_GameScore", gameScore.gameObject, "_Leaderboard", panel);
        }
    }
}
