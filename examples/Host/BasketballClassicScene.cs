/*
 * Builds the classic basketball scene: a held ball, a manager wired by field name to the ball, the
 * thrown-ball prefab, the score, time and final texts and the final panel, and a basket under the
 * image target whose goal event feeds the manager's score. The thrown-ball prefab is made through
 * Asset with its own static field.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Scene 9: the first basketball loop, run by one manager: an upward swipe throws a copy of the
    /// held ball, the first throw starts the 20 s timer. No menu button leads here.
    /// </summary>
    public static class BasketballClassicScene
    {
        private static GameObject _instBall;

        private static GameObject InstBall => Asset(ref _instBall, () =>
        {
            var ball = Prefab("InstBall");
            ball.tag = "Ball";
            ball.AddComponent<SphereCollider>();
            ball.AddComponent<Rigidbody>();
            ball.AddComponent<MeshRenderer>();
            return ball;
        });

        public static void Build()
        {
            var camera = MainCamera("ARCamera");
            var target = Obj("ImageTarget");
            var ball = Obj("Ball");
            ball.transform.position = new Vector3(0, -0.1f, 0.3f);
            ball.AddComponent<MeshRenderer>();

            var finalUi = Ui("FinalUI", null, false);
            // Each name is followed by the value for that field; finalUi is both the parent of
            // FinalText and the FinalUI value.
            var game = Add<manager>(Obj("Manager"), "Ball", ball, "InstBall", InstBall, "ScoreText", Text("Score", null, "0"),
                "TimeText", Text("Time", null, "20"), "FinalText", Text("Final", finalUi), "FinalUI", finalUi);
            Button("Restart", finalUi, game.RestartGame);

            var basket = Obj("Basket", target);
            basket.AddComponent<BoxCollider>().isTrigger = true;
            Event(basket.AddComponent<BasketTrigger>(), "_onGoal").AddListener(game.ChangeScore);
            var shower = Text("ScoreShower", null, "0");
            // One text serves as both scoreText and totalScore.
            Add<BaskScoreShower>(shower.gameObject, "scoreText", shower, "totalScore", shower);
            Add<BaskFloatScoreSpawner>(Obj("FloatScore"), "floatText", BasketballScene.Label, "gameArea", target);
        }
    }
}
