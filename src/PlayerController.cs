/*
 * Moves a runner character. StartRunning launches a coroutine that each frame applies gravity,
 * raises a speed multiplier and moves the CharacterController along x. While that coroutine
 * exists, Update checks for a tap to jump. StopRunning ends it, and ResetPosition puts the
 * character and multiplier back at their start.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    CharacterController playerController;
    Animator playerAnimator;
    public AudioSource _jumpSound;

    private float verticalMovement;
    private Vector3 moveVector;
    private Vector3 playerStartPosition;

    Coroutine playerMovementCoroutine;

    public float Speed = 1f;
    public float Gravity = 5;
    public float jumpHeights = 3;
    /// <summary>
    /// The speed multiplier starts at 0.75 and grows toward maxTimeFactor during a run.
    /// </summary>
    private float timeFactor = 0.75f;
    private float maxTimeFactor = 1.75f;

    void Start()
    {
        playerController = GetComponent<CharacterController> ();
        playerAnimator = GetComponent<Animator>();
        playerStartPosition = transform.position;
    }
    
    void Update()
    {
        if (playerMovementCoroutine != null)
        {
            Jump();
        }
    }

    private IEnumerator CharacterMovement()
    {
        while (true)
        {
            // One movement step runs per rendered frame, using that frame's deltaTime.
            yield return new WaitForEndOfFrame();

            if (!playerController.isGrounded)
            {
                // Gravity builds up only in the air. On the ground, verticalMovement keeps its
                // last value.
                verticalMovement -= Gravity * Time.deltaTime;
            }

            if(timeFactor < maxTimeFactor)
            {
                // At 0.01 per second, the multiplier takes about 100 seconds to climb from 0.75 to
                // 1.75. With Speed 1, the run speed goes from 0.75 to 1.75 units per second.
                timeFactor += Time.deltaTime * 0.01f;
            }
            moveVector.x = Speed * timeFactor;
            moveVector.y = verticalMovement;
            playerController.Move(moveVector * Time.deltaTime);
        }
    }

    private void Jump()
    {
        if(Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && playerController.isGrounded)
            {
                _jumpSound.Play();
                // jumpHeights sets an upward speed, and Gravity then reduces it each frame in the
                // air.
                verticalMovement = jumpHeights;
                playerAnimator.PlayInFixedTime("Boy_Jump");
            }
        }
        
    }

    private void UnityJump()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow) && playerController.isGrounded)
        {
            _jumpSound.Play();
            verticalMovement = jumpHeights;
            playerAnimator.PlayInFixedTime("Boy_Jump");
        }
    }

    public void ResetPosition()
    {
        verticalMovement = 0;
        transform.position = playerStartPosition;
        timeFactor = 0.75f;
    }

    public void StartRunning()
    {
        playerMovementCoroutine = StartCoroutine(CharacterMovement());
        playerAnimator.PlayInFixedTime("Boy_FirstStep");
    }

    public void StopRunning()
    {
        if(playerMovementCoroutine != null)
        {
            StopCoroutine(playerMovementCoroutine);
        }
        playerMovementCoroutine = null;
        playerAnimator.PlayInFixedTime("StartState");
        moveVector = Vector3.zero;
    }
}
