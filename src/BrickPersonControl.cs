/*
 * Walks a NavMesh character around a looping list of waypoints, optionally playing an animator
 * state at each one. Start caches the components, picks agent-driven or root-motion movement and
 * launches CourseRoute. CourseRoute steers the ThirdPersonCharacter toward each point and plays
 * that point's action. It then waits until isActing is cleared from outside, and advances with
 * wrap-around.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof (NavMeshAgent))]
[RequireComponent(typeof (UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter))]
public class BrickPersonControl : MonoBehaviour {

	public List<BrickPersonRoute> route;
	public float speedModifier = 2;
	/// <summary>
	/// True lets the agent move the transform directly; false hands movement to animator root
	/// motion and stops the agent from writing the position.
	/// </summary>
	[SerializeField] private bool EZmode = true;

	public NavMeshAgent BrickPerson { get; private set; }
	public UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter character { get; private set; }
	public Animator actionAnimator { get; private set; }

	private float normalSpeed;
	private float inAnimationMovementSpeed;
	/// <summary>
	/// One over the agent speed, so desiredVelocity at full speed becomes magnitude 1 for
	/// character.Move; speed 4 gives 0.25, turning a velocity of 4 into 1.
	/// </summary>
	private float speedNormalizeMultilier;

	private int currentWaypointIndex;

	public bool isActing;

	private void Start() {
		BrickPerson = GetComponent<NavMeshAgent>();
		character = GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>();
		actionAnimator = GetComponent<Animator>();
		normalSpeed = BrickPerson.speed;

		if (EZmode) {
			BrickPerson.updatePosition = true;
			actionAnimator.applyRootMotion = false;
		} else {
			BrickPerson.updatePosition = false;
			actionAnimator.applyRootMotion = true;
		}
		if(BrickPerson.speed != 0)
			speedNormalizeMultilier = 1 / BrickPerson.speed;

		BrickPerson.stoppingDistance = 0.1f;

		StartCoroutine(CourseRoute());
	}

	/// <summary>
	/// Needs route to have at least one entry, since index 0 is read immediately; the loop never
	/// ends on its own.
	/// </summary>
	public System.Collections.IEnumerator CourseRoute() {
		currentWaypointIndex = 0;

		while (true) {
			
			if (BrickPerson.speed != 0)
				speedNormalizeMultilier = 1 / BrickPerson.speed;

			// A null point leaves the previous destination in place, so the character only does
			// that waypoint's action where it already stands.
			if (route[currentWaypointIndex].point != null) {
				BrickPerson.SetDestination(route[currentWaypointIndex].point.position);
			}

			while (Vector3.Distance(transform.position, BrickPerson.destination) > BrickPerson.stoppingDistance) {
				
				// Pulls the agent's simulated position onto the body each frame, which keeps
				// planning correct when updatePosition is false.
				BrickPerson.nextPosition = transform.position;
				character.Move(BrickPerson.desiredVelocity * speedNormalizeMultilier, false, false);
				
				yield return null;
			}

			if (Vector3.Distance(transform.position, BrickPerson.destination) <= BrickPerson.stoppingDistance) {

				character.Move(Vector3.zero, false, false);
			}

			if (!string.IsNullOrEmpty(route[currentWaypointIndex].actionAnimation))
			{
				BrickPerson.speed = inAnimationMovementSpeed;
				isActing = true;
				actionAnimator.Play(route[currentWaypointIndex].actionAnimation);
			}


			// OnReturnToMovement clears isActing when the animator enters its state; with no
			// action set, the loop is skipped at once.
			while (isActing) {
				yield return null;
			}
			BrickPerson.speed = normalSpeed;
			CycleRouteIndex();
			yield return null;
		}
		
		
	}

	/// <summary>
	/// Wraps after the last waypoint: with 3 entries the index goes 2 to 0.
	/// </summary>
	private void CycleRouteIndex() {
		currentWaypointIndex++;

		if (currentWaypointIndex >= route.Count)
		{
			currentWaypointIndex = 0;
		}
	}
}
