/*
 * Spawns a floating score label above the tower each time a block hits the tower, then turns it
 * toward the main camera. The label's text and size depend on the running total, and its push
 * grows with tower height. It subscribes to the collision event in Start and unsubscribes in
 * OnDestroy.
 */
using UnityEngine;

public class FlyScoreSpawnerTower : FlyScoreSpawner {
    [SerializeField] private TowerScoreSystem _towerScoreSystem;
    [SerializeField] private TowerController _tower;

    protected override void Start() {
        BlockEventController.OnCollisionWithTower += CreateNewScore;
    }

    private void CreateNewScore() {
        Vector3 positionSpawn = _tower.Height * Vector3.up + transform.position;
        CreateFlyScore(_towerScoreSystem.LocalScore, positionSpawn);
        CurrentFlyScore.transform.LookAt(Camera.main.transform);
        // LookAt aims the label's forward axis at the camera, and this extra 180 degrees about
        // local Y reverses that facing.
        CurrentFlyScore.transform.localEulerAngles += 180 * Vector3.up;
    }

    protected override void SetScore(TextMesh textMesh, int score) {
        // Checked in order: a nonzero multiple of 50 (e.g. 100) gets a common message at four
        // times the font size. Other multiples of 10, including 0, get a super message at three
        // times. Everything else shows the number at double size.
        if (_towerScoreSystem.CurrentScore % 50 == 0 && _towerScoreSystem.CurrentScore != 0) {
            textMesh.text = _textAndColor.RandomCommonMessage;
            textMesh.fontSize += 3 * textMesh.fontSize;
        } else if (_towerScoreSystem.CurrentScore % 10 == 0) {
            textMesh.text = _textAndColor.RandomSuperMessage;
            textMesh.fontSize += 2 * textMesh.fontSize;
        } else {
            textMesh.text = score.ToString();
            textMesh.fontSize += textMesh.fontSize;
        }
    }

    protected override void AddForce(Rigidbody rigidBody) {
        // Tower height sets the upward part while the forward part stays 2; e.g. height 1.4 with
        // power 1 gives (0, 1.4, 2).
        var force = _flyPower * new Vector3(0, _tower.Height, 2);
        rigidBody.AddForce(force, ForceMode.Acceleration);
    }

    protected override void OnDestroy() {
        BlockEventController.OnCollisionWithTower -= CreateNewScore;
    }
}
