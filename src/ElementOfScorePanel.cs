using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot in a score panel. It shows either a placeholder marker or a score number.
/// </summary>
[Serializable]
public class ElementOfScorePanel
{
    [SerializeField]
    private Text _score;

    [SerializeField]
    private GameObject _point;
    
    public void SetScore(int score)
    {
        // Hides the marker when a real score is shown.
        _point.SetActive(false);
        _score.text = score.ToString();
    }

    public int GetScore()
    {
        // Reads the score back from the label, so this works only after SetScore. After Reset the
        // text is empty and int.Parse throws FormatException.
        return int.Parse(_score.text);
    }

    public void Reset()
    {
        _score.text = string.Empty;
        _point.SetActive(true);
    }
}
