using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Forwards each static dart-target hit to a UnityEvent set up in the inspector.
/// </summary>
public class HitHandlerUnityEvent : EvsatraBehaviour
{
	[SerializeField]
	private HitEvent _hited;

	[System.Serializable]
	private class HitEvent : UnityEvent<int, Vector3>
	{
	}

	private void Start()
	{
		// The same method group is added here and removed in OnDestroy.
		HitHandlerOfDartsTarget.Hited += _hited.Invoke;
	}

	private void OnDestroy()
	{
		HitHandlerOfDartsTarget.Hited -= _hited.Invoke;
	}
}
