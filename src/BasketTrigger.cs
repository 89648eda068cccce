using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Counts a goal when a collider tagged "Ball" enters the basket trigger.
/// </summary>
public class BasketTrigger : MonoBehaviour {

    [SerializeField]
    private UnityEvent _onGoal;


	public void OnTriggerEnter(Collider Ball)
    {
        if (Ball.CompareTag("Ball"))
        {
            // Finds the score component by the object name "ScoreShower" on every goal, then
            // raises _onGoal.
            GameObject.Find("ScoreShower").GetComponent<BaskScoreShower>().UpdateScore();
            _onGoal.Invoke();
        }
        
    }
}
