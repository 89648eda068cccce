/*
 * One waypoint: the Transform to walk to and an optional animator state name to play on arrival.
 */
using UnityEngine;

[System.Serializable]
public class BrickPersonRoute
{
	public Transform point;
	public string actionAnimation;
}
