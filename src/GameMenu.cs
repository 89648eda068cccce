using UnityEngine;

/// <summary>
/// Button handlers for the game menu and leaderboard panel.
/// </summary>
public class GameMenu : MonoBehaviour {
    [SerializeField] private GameController gameController;
    [SerializeField] private GameObject leaderBoard;

    /// <summary>
    /// Перезапустить игру
    /// </summary>
    public void RestartButtonClick() {
        gameController.RestartGame();
    }

    /// <summary>
    /// Показываем лидерборд
    /// </summary>
    public void ShowLeaderboard() {
        // The leaderboard is filled before it is shown, so it never appears with stale entries.
        leaderBoard.GetComponent<VallerexLeaderboardControll>().SetLeaderboard();
        leaderBoard.SetActive(true);
    }

    /// <summary>
    /// Скрываем лидерборд
    /// </summary>
    public void HideLeaderBoard() {
        leaderBoard.SetActive(false);
    }

    /// <summary>
    /// Для быстрого тестирования методов блока
    /// </summary>
    public void TestFall() {
        // Throws if no falling block exists, such as right after a round ends.
        GameController.CurrentBlock.GetComponent<BlockController>().TestFall();
    }
}
