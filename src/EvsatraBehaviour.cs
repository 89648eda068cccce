using UnityEngine;
using Google.ProtocolBuffers;

public class EvsatraBehaviour : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
