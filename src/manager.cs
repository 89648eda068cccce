using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Runs an AR ball-throwing round with Vuforia. While a touch moves, the held ball follows the
/// raycast hit. An upward swipe clones the ball, throws it with impulses from the swipe length and
/// sideways offset, and puts the held ball back near the camera. The first throw starts a
/// self-restarting one-second timer that shows the final score when time runs out.
/// </summary>
public class manager : MonoBehaviour{

    /// <summary>
    /// Swipe start and end in screen coordinates. Both are reset to zero around each throw.
    /// </summary>
    Vector2 StartPosition;
    Vector2 EndedPosition;
    public GameObject Ball;
    public GameObject InstBall;
    public Text ScoreText;
    public Text FinalText;
    public Text TimeText;
    public GameObject FinalUI;
    private int Score;
    private bool StartGame;
    int TimeSeconds = 20;
	void Start()
    {
        // DEVICE world center mode places the world origin on the device.
        Vuforia.VuforiaARController.Instance.SetWorldCenterMode(Vuforia.VuforiaARController.WorldCenterMode.DEVICE);

    }

	void Update ()
    {
        

        if (Input.touchCount == 0)
        {
            return;
        }

        // The AR camera is looked up by name on every frame that has a touch.
        Camera cam = GameObject.Find("ARCamera").GetComponent<Camera>();

        RaycastHit hit;
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Moved)
        {
            var ray = cam.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                
                // The point along the ray at the hit distance is the hit point itself.
                Ball.transform.position = ray.GetPoint(hit.distance);
            }
        }


        if (touch.phase == TouchPhase.Began)
        {
            StartPosition = new Vector2(0, 0);
            EndedPosition = new Vector2(0, 0);
            StartPosition = Input.GetTouch(0).position;
        }

        if (touch.phase == TouchPhase.Ended)
        {
           
            EndedPosition = Input.GetTouch(0).position;
            // Only swipes that end higher than they started count as throws; downward swipes do
            // nothing.
            if (StartPosition.y < EndedPosition.y)
            {
                if (StartGame == false)
                {
                    // The timer starts once, on the first valid throw.
                    StartGame = !StartGame;
                    StartCoroutine(Timer());
                }
                var thrownBall = Instantiate(InstBall, transform.localPosition, Quaternion.identity);
                thrownBall.transform.position = Ball.transform.position;
                // The clone is hidden until WaitShowRenderer turns it back on after a zero-second
                // wait.
                thrownBall.GetComponent<MeshRenderer>().enabled = false;
                StartCoroutine(WaitShowRenderer(thrownBall));
                // Puts the held ball 0.129 in front of the camera along world z, not along the
                // camera's facing.
                Ball.transform.position = new Vector3(cam.transform.position.x, cam.transform.position.y, cam.transform.position.z+0.129f);
                float len = (EndedPosition - StartPosition).magnitude;
                float DeltaX = EndedPosition.x - StartPosition.x;
                // Same impulses as BaskBallThrower: len/37 forward, DeltaX/120 on x and len/150
                // up. For example, a straight 370-pixel swipe gives 10 forward and about 2.47 up.
                thrownBall.GetComponent<Rigidbody>().AddForce(cam.transform.forward * (len / 37), ForceMode.Impulse);
                thrownBall.GetComponent<Rigidbody>().AddForce(DeltaX / 120, len/150, 0, ForceMode.Impulse);
                // Parents the thrown ball to the "ImageTarget" object so it stays fixed relative
                // to the tracked image.
                thrownBall.transform.SetParent(GameObject.Find("ImageTarget").transform);
                StartPosition = new Vector2(0, 0);
                EndedPosition = new Vector2(0, 0);
            }

        }
        
    }
    private IEnumerator WaitShowRenderer(GameObject GoBall)
    {
        yield return new WaitForSeconds(0);
        GoBall.GetComponent<MeshRenderer>().enabled = true;
    }
    public float Minus(Vector3 f1, Vector3 f2)
    {
        // Returns the vertical difference divided by 80; for example, f2.y 160 above f1.y gives 2.
        return (f2.y - f1.y)/80;
    }

    public void ChangeScore()
    {
        Score++;
        ScoreText.text = Score.ToString();
    }

    /// <summary>
    /// Each tick waits one second, checks the time, then restarts itself before the decrement. With
    /// TimeSeconds 20, the labels show 20 down to 1, and the final UI appears on the 21st tick.
    /// </summary>
    private IEnumerator Timer()
    {
        yield return new WaitForSeconds(1);
        if (TimeSeconds <= 0)
        {
            FinalText.text = Score.ToString();
            FinalUI.SetActive(true);
        }
        else
        {
            TimeText.text = TimeSeconds.ToString();
            StartCoroutine(Timer());
        }
        TimeSeconds--;
    }

    public void RestartGame()
    {
       
        Application.LoadLevel(Application.loadedLevel);
    }
}
