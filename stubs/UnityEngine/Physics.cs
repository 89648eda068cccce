// Stand-in for the engine's physics parts. Nothing is simulated: gravity is a stored value, rays hit
// nothing, bodies keep the velocity that forces give them, and contacts come from the host program.
namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }

        /// <summary>The change of velocity that a force gives a body of mass 1.</summary>
        private static Vector3 Change(Vector3 force, ForceMode mode)
            => mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Change(torque, mode);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    /// <summary>Moves its body; it cannot sink below the height it started at, where it is grounded.</summary>
    public class CharacterController : Collider
    {
        private float? _ground;

        private float Ground => _ground ??= transform.position.y;

        public bool isGrounded => transform.position.y <= Ground + 1e-4f;

        public void Move(Vector3 motion)
        {
            var next = transform.position + motion;
            if (next.y < Ground) next.y = Ground;
            transform.position = next;
        }
    }
}
