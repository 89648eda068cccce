/*
 * Records the current score under the name typed into the input field, then fills five rows of
 * names and scores from the ranked leaderboard of the configured game.
 */
using UnityEngine;
using UnityEngine.UI;

public class VallerexLeaderboardControll : MonoBehaviour
{
    [SerializeField] private VallerexGameType gameType;
    [SerializeField] private BaseScoreSystem scoreSystem;
    [SerializeField] private Text[] namesText;
    [SerializeField] private Text[] scoreText;
    public InputField nameField;
    public void SetLeaderboard()
    {
        // Each call appends a new entry, so calling this twice records the same score twice.
        AddEntry();

        var leaderboard = Singleton<DbControll>.Instance.GetLeaderboard(gameType);
       
        // namesText and scoreText need at least five elements; rows past the end of the list are
        // cleared.
        for (int i = 0; i < 5; i++)
        {
            if (i < leaderboard.Count)
            {
                if (gameType == VallerexGameType.Labyrinth)
                {
                    namesText[i].text = (i + 1).ToString() + "." + leaderboard[i].playerName;
                    // Labyrinth scores are shown as minutes and seconds; for example, 125 becomes
                    // 2:05.
                    scoreText[i].text = (leaderboard[i].score / 60).ToString() + ":" + (leaderboard[i].score % 60).ToString("00");
                }
                else
                {
                    namesText[i].text = (i + 1).ToString() + "." + leaderboard[i].playerName;
                    scoreText[i].text = leaderboard[i].score.ToString();
                }
            }
            else
            {
                namesText[i].text = string.Empty;
                scoreText[i].text = string.Empty;
            }
        }
    }


    private void AddEntry()
    {
        // The score is read from the score system at the moment of the call, and the name is
        // whatever the field holds, even if it is empty.
        var boardEntry = new VallerexLeaderboardData() { game = gameType, score = scoreSystem.score, playerName = nameField.text };
        Singleton<DbControll>.Instance.NewEntryToLeaderboardList(boardEntry);
    }
}
