/*
 * Counts the whole seconds of a round in a coroutine and shows them as minutes and two-digit
 * seconds. StopTimer copies the shown time to the win label and stores the seconds as the score.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LabyrinthTimeShower : BaseScoreSystem
{
    [SerializeField]
    private Text _seconds;

    [SerializeField]
    private Text _minutes;

    public Text _winTimeShower;

    int timer;

    Coroutine timerCoroutine;

    private IEnumerator Timer()
    {
        while (true)
        {
            _minutes.text = (timer / 60).ToString();
            // For example, timer = 75 shows 1 and 15.
            _seconds.text = (timer % 60).ToString("00");
            yield return new WaitForSeconds(1f);
            timer += 1;
        }
    }

    public void ResetTime()
    {
        timer = 0;
    }

    public void StartTimer()
    {
        // Stopping the old coroutine first keeps repeated starts from running two counters.
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
        timerCoroutine = StartCoroutine(Timer());
    }

    public void StopTimer()
    {
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }
        _winTimeShower.text = _minutes.text + ":" + _seconds.text;
        score = timer;
    }
}
