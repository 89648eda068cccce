// Stand-in for the engine's sound, camera, rendering, texture and animation parts. Nothing is heard
// or drawn: each keeps the state that the scripts set and read.
using System.Collections.Generic;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using StandIn;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays for its clip's length (a second without one); nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        private float _until = -1;

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float maxDistance { get; set; } = 500;
        public bool isPlaying => Engine.Time < _until;

        /// <summary>
        /// With no clip this still plays for a second, where the engine's source plays nothing and
        /// isPlaying stays false.
        /// </summary>
        public void Play() => _until = Engine.Time + (clip != null ? clip.length : 1);

        public void PlayOneShot(AudioClip shot) => _until = System.Math.Max(_until, Engine.Time + (shot != null ? shot.length : 1));

        public void Stop() => _until = -1;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.Live())
                {
                    var camera = g.GetComponent<Camera>();
                    if (camera != null && camera.enabled && g.activeInHierarchy && g.CompareTag("MainCamera")) return camera;
                }
                return null;
            }
        }

        /// <summary>
        /// The screen position is ignored, so the ray always starts at the camera and points
        /// straight ahead, where the engine casts through that pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }

        public Material(Material source) : this(source.name) { color = source.color; }

        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        private Material _material;
        private bool _own;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get => _material;
            set { _material = value; _own = false; }
        }

        /// <summary>A copy of its own, made at the first use.</summary>
        public Material material
        {
            get
            {
                // The copy keeps the source's name, where the engine adds " (Instance)" to it.
                if (!_own && _material != null) _material = new Material(_material);
                _own = true;
                return _material;
            }
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false again because there is no Stop, unlike the engine's system,
        /// which stops when it finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>A real JPEG of the texture's blank pixels.</summary>
        public byte[] EncodeToJPG(int quality)
        {
            using (var image = new Image<Rgba32>(width, height))
            using (var stream = new MemoryStream())
            {
                image.SaveAsJpeg(stream, new JpegEncoder { Quality = quality });
                return stream.ToArray();
            }
        }
    }

    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height) { name = "Screenshot" };
    }

    public class WebCamTexture : Texture
    {
        public WebCamTexture(int requestedWidth, int requestedHeight, int requestedFPS)
        {
            // Takes the requested size as is, where the engine's texture reports the size the
            // camera actually gives.
            width = requestedWidth;
            height = requestedHeight;
            name = "WebCam";
        }

        public void Play() => Engine.Print("webcam on");

        public void Stop() => Engine.Print("webcam off");
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>Records the state played; its behaviours hear of states that the host program names.</summary>
    public class Animator : Behaviour
    {
        public readonly List<StateMachineBehaviour> Behaviours = new List<StateMachineBehaviour>();

        public bool applyRootMotion { get; set; }
        public string State { get; private set; } = "";

        public void Play(string stateName) => State = stateName;

        public void PlayInFixedTime(string stateName) => State = stateName;

        public void Enter(string stateName)
        {
            State = stateName;
            foreach (var b in Behaviours) b.OnStateEnter(this, default, 0);
        }
    }
}
