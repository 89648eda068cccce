// Stand-in for the engine's navigation agent and XR settings. There is no navigation mesh: the agent
// heads straight at its destination, moving the body or, without updatePosition, only its own
// simulated position; XR device changes are printed.
using StandIn;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 _destination;
        private bool _hasDestination;
        private bool _updatePosition = true;
        private Vector3 _position;

        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool updatePosition
        {
            get => _updatePosition;
            set
            {
                _updatePosition = value;
                _position = transform.position;
            }
        }

        public Vector3 nextPosition
        {
            get => _updatePosition ? transform.position : _position;
            set
            {
                _position = value;
                if (_updatePosition) transform.position = value;
            }
        }

        public bool updateRotation { get; set; } = true;
        public Vector3 destination => _destination;
        public float remainingDistance => Vector3.Distance(nextPosition, _destination);

        public Vector3 desiredVelocity
            => remainingDistance <= stoppingDistance ? Vector3.zero : (_destination - nextPosition).normalized * speed;

        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            _hasDestination = true;
            // Always returns true, unlike the engine's agent, which returns false when the
            // destination cannot be requested.
            return true;
        }

        /// <summary>
        /// The body moves all the way to the destination because stoppingDistance is not read here;
        /// it only zeroes desiredVelocity. The engine's agent stops within that distance.
        /// </summary>
        private void Update()
        {
            if (!_hasDestination) return;
            var step = speed * Time.deltaTime;
            nextPosition = remainingDistance <= step
                ? _destination
                : nextPosition + (_destination - nextPosition).normalized * step;
        }
    }
}

namespace UnityEngine.XR
{
    public static class XRSettings
    {
        private static bool _enabled;

        public static bool enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                Engine.Print("xr enabled " + value);
            }
        }

        public static void LoadDeviceByName(string deviceName) => Engine.Print("xr device " + deviceName);
    }
}
