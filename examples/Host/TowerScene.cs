/*
 * Builds the block-stacking scene in code. Four shared assets are defined first: the start block,
 * the falling block, the flying score label and a random text-and-colour set. Build then places a
 * camera, an image target holding the tower and a floor, a game object with the controller and
 * score system, a flying-score spawner, and the end menu, leaderboard, info panel and back button.
 * The GameController fields are set last, because they point at the menu, the prefabs and the
 * sounds made before them. The starter shares the background music source with the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 2: the block-stacking game on an image target, its flying scores, end menu and
    /// leaderboard.
    /// </summary>
    public static class TowerScene
    {
        private static GameObject _startBlock, _block, _flyScore;
        private static RandomTextAndColor _textAndColor;

        private static GameObject StartBlock => Asset(ref _startBlock, () =>
        {
            var block = Prefab("StartBlock");
            // Both block prefabs use layer 14, and the floor below uses 13.
            block.layer = 14;
            block.AddComponent<BoxCollider>();
            // A kinematic body is not moved by physics, so the start block stays where it is
            // placed.
            block.AddComponent<Rigidbody>().isKinematic = true;
            Sound(block);
            Add<BlockEventController>(block, "_fall", Clip("Fall"), "_build", Clip("Build", 0.5f));
            return block;
        });

        private static GameObject Block => Asset(ref _block, () =>
        {
            var block = Prefab("Block");
            var dust = Obj("Dust", block);
            block.layer = 14;
            // Stacked blocks are half the start block's scale, 0.5 on each axis.
            block.transform.localScale = 0.5f * Vector3.one;
            var body = block.AddComponent<Rigidbody>();
            // Gravity is off on the spawned block, and its body is handed to BlockController
            // together with the collider created inline.
            body.useGravity = false;
            Add<BlockController>(block, "_boxColliders", new[] { block.AddComponent<BoxCollider>() }, "_rigidbody", body);
            Sound(block);
            Add<BlockEventController>(block, "_fall", Clip("Fall"), "_build", Clip("Build", 0.5f));
            // The Dust child's collider is a trigger. The particle system is added to the block
            // itself, not to Dust, and then passed to DustParticleSystem.
            dust.AddComponent<BoxCollider>().isTrigger = true;
            Add<DustParticleSystem>(dust, "_particleSystem", block.AddComponent<ParticleSystem>());
            return block;
        });

        private static GameObject FlyScore => Asset(ref _flyScore, () =>
        {
            var label = Prefab("FlyScore");
            var renderer = label.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = new Material("FlyScore");
            var mesh = label.AddComponent<TextMesh>();
            mesh.fontSize = 30;
            // FlyScore receives the label's rigidbody, text mesh and renderer, and the renderer
            // uses a material named FlyScore.
            Add<FlyScore>(label, "_rigidbody", label.AddComponent<Rigidbody>(), "_textMesh", mesh, "_renderer", renderer);
            return label;
        });

        private static RandomTextAndColor TextAndColor => Asset(ref _textAndColor, () =>
            Set(ScriptableObject.CreateInstance<RandomTextAndColor>(),
                "_colors", new[] { new Color(1, 0.8f, 0), new Color(0.1f, 0.79f, 1) },
                "_commonMessage", new[] { "Great!" }, "_superMessage", new[] { "Super!" }));

        public static void Build()
        {
            var camera = MainCamera("ARCamera");
            camera.transform.position = new Vector3(0, 3, -6);
            camera.AddComponent<AutoFocusTower>();

            var target = Obj("ImageTarget");
            target.AddComponent<TrackableBehaviour>();
            var starter = target.AddComponent<ImageTargetStartGame>();
            var tower = Obj("Tower", target).AddComponent<TowerController>();
            var floor = Obj("Floor", target);
            floor.layer = 13;
            // Vector3.down puts the floor one unit below the target's origin, at local (0, -1, 0).
            floor.transform.localPosition = Vector3.down;
            floor.AddComponent<BoxCollider>();

            var game = Obj("Game");
            var controller = game.AddComponent<GameController>();
            var scoreSystem = game.AddComponent<TowerScoreSystem>();
            var music = Sound(Obj("Music", game), 60);

            Add<FlyScoreSpawnerTower>(Obj("FlyScores"), "_flyScorePrefab", FlyScore, "_textAndColor", TextAndColor,
                "_towerScoreSystem", scoreSystem, "_tower", tower).transform.position = Vector3.up;

            var score = Text("Score", null, "0");
            var endMenu = Ui("EndGameMenu", null, false);
            var result = Text("Result", endMenu);
            // The Restart button carries a RestartButton that points at the controller.
            Add<RestartButton>(Button("Restart", endMenu).gameObject, "gameController", controller);
            var name = Input("Name", endMenu);

            var leaderboard = Ui("Leaderboard", null, false);
            // One inactive object is passed as both board and panel here, while the Runner scene
            // passes two separate objects.
            Leaderboard(leaderboard, leaderboard, VallerexGameType.Tower, scoreSystem, name);

            var menu = Add<GameMenu>(Obj("Menu"), "gameController", controller, "leaderBoard", leaderboard);
            Button("ShowLeaderboard", endMenu, menu.ShowLeaderboard);
            // TestFall is created on the GameMenu's own object and calls its TestFall.
            Button("TestFall", menu.gameObject, menu.TestFall);

            var infoPanel = Ui("InfoPanel", null, false);
            var info = Add<ShowHideInfoTower>(infoPanel, "_gameController", controller);
            Button("Close", infoPanel, info.HideInfo);
            Button("Info", null, info.ShowInfo);

            // Back's return value is not used in this scene.
            Back();

            Set(scoreSystem, "scoreText", score);
            // The block prefab array holds one entry. The move and end sounds get their own
            // objects under Game, with values 60 and 2.
            Set(controller, "endGameMenu", endMenu, "_resultScoreText", result, "_blocksPrefab", new[] { Block },
                "_startBlock", StartBlock, "_gameMenu", menu, "_audioBackground", music,
                "_audioMove", Sound(Obj("Move", game), 60), "_audioEndSound", Sound(Obj("EndSound", game), 2));
            // The starter receives the same music source as the controller.
            Set(starter, "_gameController", controller, "_audioBackground", music);
        }
    }
}
