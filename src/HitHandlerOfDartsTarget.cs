using System;
using UnityEngine;

/// <summary>
/// Reports a hit on a dart target zone through the static Hited event, passing this zone's score
/// and where the collider was. The nested Protection class stops one dart from scoring in two
/// adjacent zones.
/// </summary>
public class HitHandlerOfDartsTarget : MonoBehaviour
{

	[SerializeField]
	private int _score;

    private Protection _protecterFromHittingInTwoTarget;
    private class Protection
    {
        /// <summary>
        /// Static, so a single lock is shared by all targets. After any zone's hit, every zone
        /// ignores triggers until Unlock runs.
        /// </summary>
        private static bool _lock;
        private const float LockTime = 0.2f;
        
        private readonly MonoBehaviour _behaviour;

        public Protection(MonoBehaviour behaviour)
        {
            _behaviour = behaviour;
        }

        public void Protect(Action action)
        {
            // While locked, the hit is dropped entirely, not queued.
            if (_lock )
            {
                return;
            }
            Lock();
            action();
            // The lock is cleared only through Unlock, which is passed to WaitAndExecute with the
            // 0.2 s LockTime.
            _behaviour.WaitAndExecute(LockTime, Unlock);
        }

        private static void Unlock()
        { 
            _lock = false;
        }

        private static void Lock()
        {
            _lock = true;
        }
    }

    void Start()
    {
        _protecterFromHittingInTwoTarget = new Protection(this); 
    }

	private void OnTriggerEnter(Collider other)
	{
        // Every trigger entry goes through the protector; the position reported is the entering
        // collider's position.
        _protecterFromHittingInTwoTarget.Protect( () => OnHit(other.transform.position));
	}

	public delegate void Hit(int score, Vector3 positionHit);
	public static event Hit Hited;

	private void OnHit(Vector3 positionHit)
	{
		// With no subscribers, the hit is ignored.
		if (Hited != null)
			Hited(_score, positionHit);
	}
}
