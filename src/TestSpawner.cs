using UnityEngine;

/// <summary>
/// Spawns a ball when Space is pressed, at a fixed spot inside the game area with physics enabled.
/// </summary>
public class TestSpawner : MonoBehaviour {

    public GameObject ball;
    public GameObject GameArea;
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            var newBall=Instantiate(ball,GameArea.transform);
            // The coordinates are local to GameArea because the ball is created as its child.
            newBall.transform.localPosition = new Vector3(-0.155f, 1f, 2.115f);
            newBall.GetComponent<Rigidbody>().isKinematic = false;
        }
            
	}
}
