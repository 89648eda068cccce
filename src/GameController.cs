/*
 * Runs a round of tower stacking. Starting resets height and score, places a start block under the
 * tower, and spawns a random block above the top. A tower hit while the current block is null
 * scores, raises the tower and spawns the next block. A floor hit vibrates, destroys the current
 * block and ends the game. SetMode switches the end menu and audio, RestartGame clears every tower
 * child before starting over, and CurrentBlock and CurrentMode are static so other scripts share
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    [SerializeField] private GameObject endGameMenu;
    [SerializeField] private Text _resultScoreText;
    [SerializeField] private GameObject[] _blocksPrefab;
    [SerializeField] private GameObject _startBlock;
    /// <summary>
    /// OnCollisionWithTower only scores while this is null, so whatever sets CurrentBlock to null
    /// decides when a landing counts.
    /// </summary>
    private static GameObject _block;
    private TowerController _tower;
    private TowerScoreSystem _scoreSystem;
    [SerializeField] private GameMenu _gameMenu;
    [SerializeField] private AudioSource _audioBackground;
    [SerializeField] private AudioSource _audioMove;
    [SerializeField] private AudioSource _audioEndSound;
    private bool isGame;

    public static GameMode CurrentMode {
        get {
            return currentMode;
        }
    }

    public static GameObject CurrentBlock {
        get {
            return _block;
        }

        set {
            _block = value;
        }
    }

    public bool IsGame {
        get {
            return isGame;
        }
    }

    private void Start() {
        BlockEventController.OnCollisionWithFloor += StopGameOnCollision;
        BlockEventController.OnCollisionWithTower += OnCollisionWithTower;
        // Physics.gravity is global, so this affects every rigidbody in the scene.
        Physics.gravity = 9.8f * Vector3.down;
        _tower = FindObjectOfType<TowerController>();
        _scoreSystem = GetComponent<TowerScoreSystem>();
        StartGame();
    }

    private void StartGame() {
        _tower.ResetTowetHeight();
        _scoreSystem.StartScore();
        _gameMenu.HideLeaderBoard();
        _block = CreateFirstBlock();
        // The start block stays under the tower but is not kept in _block, so StopGameOnCollision
        // does not destroy it; CreateNewBlock fills _block next.
        _block = null;
        isGame = true;
        CreateNewBlock();
    }

    private GameObject CreateFirstBlock() {
        var firstBlock = Instantiate(_startBlock, _tower.transform);
        firstBlock.transform.localPosition = Vector3.zero;
        firstBlock.transform.localEulerAngles = -90 * Vector3.up;
        return firstBlock;
    }

    //Проигрыш
    private void EndGame() {
        SetMode(GameMode.End);
    }

    public void RestartGame() {
        DestroyTower();
        SetMode(GameMode.Game);
        _audioBackground.Play();
        _audioMove.Play();
        StartGame();
    }

    private void DestroyTower() {
        // Destroy is deferred to the end of the frame, so removing children here does not disturb
        // the loop over them.
        foreach (Transform block in _tower.transform) {
            Destroy(block.gameObject);
        }
    }

    private void CreateNewBlock() {
        var newBlockGO = GetRandomPrefab();
        _block = Instantiate(newBlockGO, _tower.transform);
        _block.transform.localEulerAngles = -90 * Vector3.up;
        // Spawns 2 units along local X and 1.7 above the current height; e.g. height 1.4 gives (2,
        // 3.1, 0).
        _block.transform.localPosition = new Vector3(2f, _tower.Height + 1.7f);
    }

    private GameObject GetRandomPrefab() {
        // The int overload of Random.Range excludes the upper bound, so the index runs from 0 to
        // Length-1.
        int blockIndex = UnityEngine.Random.Range(0, _blocksPrefab.Length);
        return _blocksPrefab[blockIndex];
    }

    private void OnCollisionWithTower() {
        if (_block == null) {
            // Scoring runs before UpHeight, so Add sees the floor count from before this landing;
            // e.g. the fifth landing passes 4 and scores 1.
            IncreaseScore();
            _tower.UpHeight();
            CreateNewBlock();
        }
    }

    private void StopGameOnCollision() {
        Handheld.Vibrate();
        if (_block != null) {
            Destroy(_block);
        }
        EndGame();
    }

    public void SetMode(GameMode mode) {
        switch (mode) {
            case GameMode.Game:
                endGameMenu.SetActive(false);
                break;
            // Pause changes no UI or audio; only currentMode is updated below.
            case GameMode.Pause:
                break;
            case GameMode.End:
                _audioBackground.Stop();
                _audioMove.Stop();
                // A repeated End, such as ImageTargetStartGame sends when tracking returns after
                // the game ended, does not restart a sound still playing.
                if (!_audioEndSound.isPlaying) {
                    _audioEndSound.Play();
                }
                isGame = false;
                endGameMenu.SetActive(true);
                _resultScoreText.text = _scoreSystem.GetScore().ToString();
                break;
        }
        currentMode = mode;
    }
    private void IncreaseScore() {
        _scoreSystem.Add(_tower.CntFloor);
    }

    private void OnDestroy() {
        BlockEventController.OnCollisionWithFloor -= StopGameOnCollision;
        BlockEventController.OnCollisionWithTower -= OnCollisionWithTower;
    }

    /// <summary>
    /// Only SetMode changes this, and being static it keeps its value across RestartGame.
    /// </summary>
    private static GameMode currentMode = GameMode.Start;

    public enum GameMode { Start, Pause, Game, End }

}
