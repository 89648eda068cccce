using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// When a ball hits this object, resets the basketball combo, spawns a crash effect at the ball's
/// position, destroys the ball and raises _onCrash.
/// </summary>
public class Crash : MonoBehaviour {

    public GameObject CrashObject;
    public BaskScoreShower ScoreShower;
    private BaskScoreShower scorer; 
    private GameObject parrent;
    [SerializeField]
    private UnityEvent _onCrash;

    void Start()
    {
        scorer = FindObjectOfType<BaskScoreShower>();
        // Uses whichever Crash FindObjectOfType returns as the effect parent. With a single Crash
        // in the scene, that is this object.
        parrent = FindObjectOfType<Crash>().gameObject;
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.gameObject.CompareTag("Ball"))
        {
           
            scorer.ComboReset();
            var ball = collision.transform.gameObject;
            var crashEffect = Instantiate(CrashObject, transform.localPosition, Quaternion.identity);
            crashEffect.transform.SetParent(parrent.transform);
            // The world position is set after parenting, so the effect appears exactly where the
            // ball was.
            crashEffect.transform.position = ball.transform.position;

            Destroy(ball);
            _onCrash.Invoke();
        }
            
    }
	
}
