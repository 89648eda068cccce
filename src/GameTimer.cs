using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Counts down from _startTimeInseconds once per second after the game starts, showing each value.
/// At zero it stops and raises the static TimeEnded event. TotalTime is static, so other code can
/// read the time left.
/// </summary>
public class GameTimer : GameBehaviour
{

    [SerializeField]
    private int _startTimeInseconds;

    [SerializeField]
    private Text _timeOutput;

    private Coroutine _timeUpdater;


    public static int TotalTime { get; private set; }

    protected override void OnGameOver()
    {
    }

    protected override void OnGameStart()
    {
        TotalTime = _startTimeInseconds;
        _timeOutput.text = _startTimeInseconds.ToString();
        _timeUpdater = StartCoroutine(UpdateTime());
    }

    private IEnumerator UpdateTime()
    {
        // The loop runs until Stop ends the coroutine, which happens only after a decrement lands
        // exactly on zero.
        while (true)
        {
            yield return new WaitForSeconds(1);
            TotalTime--;
            SetTime();
            // For example, a start of 3 shows 2, 1 and 0, and the event fires on the third tick.
            if (TotalTime == 0)
            {
                // Stopping from inside the coroutine ends it after this step, so OnTimeEnd below
                // still runs.
                Stop();
                OnTimeEnd();
            }
        }
    }

    private void SetTime()
    {
        _timeOutput.text = TimeToString(TotalTime);
    }

    private static string TimeToString(int timeInSeconds)
    {
        return timeInSeconds.ToString();
    }

    private void Stop()
    {
        StopCoroutine(_timeUpdater);
    }

    public static event Action TimeEnded;

    private static void OnTimeEnd()
    {
        // The null check lets the timer end with no listeners.
        if(TimeEnded != null)
            TimeEnded();
    }
}
