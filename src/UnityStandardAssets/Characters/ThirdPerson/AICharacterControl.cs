/*
 * Drives a ThirdPersonCharacter with a NavMeshAgent used only for planning. Because the agent
 * neither moves nor rotates the transform, each frame it is re-synced to the body and re-targeted.
 * Its desired velocity is then passed to the character, which is stopped once within stopping
 * distance.
 */
using UnityEngine;
using UnityEngine.AI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof (NavMeshAgent))]
    [RequireComponent(typeof (ThirdPersonCharacter))]
    public class AICharacterControl : MonoBehaviour
    {
        public NavMeshAgent agent { get; private set; }
        public ThirdPersonCharacter character { get; private set; }
        public Transform target;


        private void Start()
        {
            agent = GetComponentInChildren<NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();
            // The character owns rotation and position; the agent only supplies desiredVelocity.
            agent.updateRotation = false;
            agent.updatePosition = false;
        }


        private void Update()
        {
            // The character moved the body, so the agent plans on from where the body now is.
            agent.nextPosition = transform.position;
            // A null target keeps the last destination, so the character keeps walking there.
            if (target != null)
                agent.SetDestination(target.position);

            if (agent.remainingDistance > agent.stoppingDistance)
                character.Move(agent.desiredVelocity, false, false);
            else
                character.Move(Vector3.zero, false, false);
        }


        public void SetTarget(Transform target)
        {
            this.target = target;
        }
    }
}
