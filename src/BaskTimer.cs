using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Threading;

/// <summary>
/// Counts _Time down once per second in a coroutine, updates the label, and fires timeIsOver when
/// it reaches zero.
/// </summary>
public class BaskTimer : MonoBehaviour {
    public Text timeShower;
    private Coroutine timerCoroutine;

    public event Action timeIsOver;

	public int _Time=20;
    public void StartTimer()
    {
        timerCoroutine=StartCoroutine(Timer());
    }
	private IEnumerator Timer()
    {
        while (_Time > 0)
        {
            yield return new WaitForSeconds(1);
            _Time--;
            // The label is set after the decrement, so a start of 20 shows 19 through 0.
            timeShower.text = _Time.ToString();
        }

        // Runs after about _Time seconds; with 20 that is after 20 one-second waits.
        timeIsOver();
        
    }

   
}
