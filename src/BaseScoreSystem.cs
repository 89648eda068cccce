/*
 * Abstract base class that gives each score component a shared public integer score.
 */
using UnityEngine;

public abstract class BaseScoreSystem : MonoBehaviour {

	public int score;

}
