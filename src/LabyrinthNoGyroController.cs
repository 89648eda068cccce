/*
 * Each physics step, pushes the rigidbody with force from the ControlFreak2 Horizontal and
 * Vertical axes, scaled by frame time.
 */
using UnityEngine;

public class LabyrinthNoGyroController : MonoBehaviour
{
    Rigidbody rb;

    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
        rb.AddForce(ControlFreak2.CF2Input.GetAxis("Horizontal") * Time.deltaTime, ControlFreak2.CF2Input.GetAxis("Vertical") * Time.deltaTime, 0);
    }
}
