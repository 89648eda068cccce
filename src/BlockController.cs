/*
 * Swings a block from side to side until a tap in Game mode drops it under physics. Its colliders
 * stay off while it swings. Fall turns them on, hands the body to gravity and clears
 * GameController.CurrentBlock.
 */
using UnityEngine;
using DG.Tweening;

public class BlockController : MonoBehaviour
{
    [SerializeField]
    private BoxCollider[] _boxColliders;

    [SerializeField]
    private Rigidbody _rigidbody;

    /// <summary>
    /// The swing runs from x = -2 to x = +2 in local space.
    /// </summary>
    private static readonly Vector3 Direction = 2 * Vector3.right;

    bool _move;

    /// <summary>
    /// This field is static, so all blocks share one phase, and a new block picks up the sine where
    /// the last one stopped.
    /// </summary>
    static float _t;

    // Use this for initialization
    void Start()
    {
        SetActiveColliders(false);
        OnStart();
    }

    private void OnStart()
    {
        transform.DOScale(1, 2);
        _move = true;
    }

    void Move()
    {
        _t += 2 * Time.deltaTime;

        // Maps the sine's -1..1 range to 0..1. At _t = 0, s = 0.5, which puts the block at the
        // midpoint x = 0.
        var s = (Mathf.Sin(_t) + 1) / 2;

        var position = Vector3.Lerp(-Direction, Direction, s);
        position.y = transform.localPosition.y;

        transform.localPosition = position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1 && GameController.CurrentMode == GameController.GameMode.Game)
        {
            // Only the first frame of a touch drops the block. While a touch is held in Game mode,
            // the block also stops swinging.
            if (Input.GetTouch(0).phase != TouchPhase.Began) return;
            Fall();
        }
        else if (_move)
        {
            Move();
        }
    }

    void Fall()
    {
        SetActiveColliders(true);
        _rigidbody.useGravity = true;
        _rigidbody.isKinematic = false;
        GameController.CurrentBlock = null;
        _move = false;
    }

    private void SetActiveColliders(bool value)
    {
        _boxColliders.ForEach(x => x.enabled = value);
    }

    public void TestFall()
    {
        if (GameController.CurrentMode == GameController.GameMode.Game)
        {
            SetActiveColliders(true);
            _move = false;
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            GameController.CurrentBlock = null;
        }
    }
}
