// Stand-ins for three add-ons: the on-screen joystick (ControlFreak2), the share sheet (NativeShare,
// which prints what would be shared) and the third-person character of the standard assets.
using StandIn;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxis(string name) => Engine.Axes.TryGetValue(name, out var value) ? value : 0;
    }
}

public class NativeShare
{
    private string _file;

    public NativeShare AddFile(string filePath)
    {
        _file = filePath;
        return this;
    }

    public void Share() => Engine.Print("share " + _file);
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>Moves its body by move per second when its Animator applies root motion, or it has none.</summary>
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public void Move(Vector3 move, bool crouch, bool jump)
        {
            var animator = GetComponent<Animator>();
            if (animator == null || animator.applyRootMotion) transform.position += move * Time.deltaTime;
        }
    }
}
