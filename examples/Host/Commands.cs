/*
 * Parses one typed line and drives the Engine with it. Touch, key and tap commands queue input and
 * then run one frame; frames and wait run a count of frames. Contact, tracking and animation
 * commands call handlers on named objects directly. Objects are located by name or slash path
 * through Find, and show prints object trees with their texts and states.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using I2.Loc;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

namespace Host
{
    /// <summary>
    /// One typed command a call: the user's touches, keys and taps, the physics' contacts and the
    /// camera's tracking, and what the screen shows.
    /// </summary>
    public class Commands
    {
        public void Execute(string line)
        {
            // RemoveEmptyEntries lets extra spaces between words pass. An empty line leaves words
            // empty, so words[0] throws IndexOutOfRangeException and the line is reported as a bad
            // command.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A missing argument (IndexOutOfRangeException) or an unparsable number
                // (FormatException) prints "bad command". An unknown touch phase or key name
                // throws ArgumentException instead, which goes to Engine.Report along with every
                // other exception.
                Run(words, line);
            }
            catch (Exception e) when (!(e is FormatException || e is IndexOutOfRangeException))
            {
                Engine.Report(e);
            }
            catch (Exception)
            {
                Engine.Print("bad command " + line);
            }
        }

        /// <summary>
        /// Invariant culture, so "0.5" parses the same way whatever the machine's locale is.
        /// </summary>
        private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        private void Run(string[] words, string line)
        {
            switch (words[0])
            {
                case "frames":
                    Frames(int.Parse(words[1]));
                    break;
                case "wait":
                    // Seconds become frames: with DeltaTime at 0.02, "wait 0.5" runs round(0.5 /
                    // 0.02) = 25 frames.
                    Frames((int)Math.Round(Number(words[1]) / Engine.DeltaTime));
                    break;
                case "touch":
                    // The swipe delta is used only when both dx and dy are given as words 4 and 5;
                    // a line with just one of them gets a zero delta.
                    var delta = words.Length > 5 ? new Vector2(Number(words[4]), Number(words[5])) : Vector2.zero;
                    Engine.Touches.Add(new Touch
                    {
                        phase = Enum.Parse<TouchPhase>(words[1]),
                        position = new Vector2(Number(words[2]), Number(words[3])),
                        deltaPosition = delta
                    });
                    Frames(1);
                    break;
                case "key":
                    Engine.Keys.Add(Enum.Parse<KeyCode>(words[1]));
                    Frames(1);
                    break;
                case "axis":
                    Engine.Axes[words[1]] = Number(words[2]);
                    break;
                case "tilt":
                    Engine.Tilt = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "click":
                    Tap(words[1], Click);
                    break;
                case "type":
                    // Splitting into at most three parts keeps the rest of the line whole, so
                    // "type Name Jo Ann" writes "Jo Ann"; with no text, the field is cleared.
                    var typed = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    With(words[1], go => go.GetComponent<InputField>().text = typed.Length > 2 ? typed[2] : "");
                    break;
                case "hit":
                    // Both objects must be found before Hit runs; if either is missing, "no
                    // object" is printed and nothing is sent.
                    With(words[1], a => With(words[2], b => Hit(a, b)));
                    break;
                case "mouse":
                    // OnMouseDown reaches the object's behaviours only if it is active in the
                    // hierarchy and has an enabled collider; otherwise "no contact" is printed.
                    Tap(words[1], name => With(name, go => Send(go, go.activeInHierarchy && Enabled(go) != null, "OnMouseDown")));
                    break;
                case "track":
                    // Any word other than "found" passes false.
                    With(words[1], go => go.GetComponent<TrackableBehaviour>().Track(words[2] == "found"));
                    break;
                case "state":
                    With(words[1], go => go.GetComponent<Animator>().Enter(words[2]));
                    break;
                case "pause":
                    // Sends pause and then resume at once, with no frame run between them.
                    Engine.Broadcast("OnApplicationPause", true);
                    Engine.Broadcast("OnApplicationPause", false);
                    break;
                case "quit":
                    Application.Quit();
                    break;
                case "show":
                    if (words.Length > 1) With(words[1], go => Show(go, Path(go), true));
                    else ShowScreen();
                    break;
                default:
                    Engine.Print("unknown command " + words[0]);
                    break;
            }
        }

        private static void Frames(int count)
        {
            // Stops early once the Engine reports a quit request, so no further frames run after
            // it.
            for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.RunFrame();
        }

        /// <summary>A tap, delivered inside the next frame after its pending Starts; then that frame runs.</summary>
        private static void Tap(string name, Action<string> tap)
        {
            Engine.Taps.Add(() => tap(name));
            Frames(1);
        }

        /// <summary>The object a name or path stands for; where several fit, the one made last.</summary>
        public static GameObject Find(string name)
        {
            // The first part may match any live object, not only roots. Each further part is a
            // child index if it parses as an integer (null when out of range), and otherwise the
            // last child with that name. So "EndMenu/2" is EndMenu's third child, and a child
            // literally named "2" cannot be reached by name.
            var parts = name.Split('/');
            GameObject found = null;
            foreach (var start in Engine.Live().Where(g => g.name == parts[0]))
            {
                var t = start.transform;
                foreach (var part in parts.Skip(1))
                {
                    if (t == null) break;
                    t = int.TryParse(part, out var index)
                        ? (index < t.childCount ? t.GetChild(index) : null)
                        : t.Cast<Transform>().LastOrDefault(c => c.name == part);
                }
                // Every matching start object is tried, and each later success overwrites an
                // earlier one.
                if (t != null) found = t.gameObject;
            }
            return found;
        }

        private static void With(string name, Action<GameObject> action)
        {
            var go = Find(name);
            if (go == null) Engine.Print("no object " + name);
            else action(go);
        }

        private static void Click(string name)
        {
            With(name, go =>
            {
                // Button is tried first, so an object with both a Button and a Toggle, like the
                // menu's language buttons, is clicked as a button and its Toggle is not flipped
                // here.
                var selectable = (Selectable)go.GetComponent<Button>() ?? go.GetComponent<Toggle>();
                if (!go.activeInHierarchy) Engine.Print(name + " is not shown");
                else if (selectable == null) Engine.Print(name + " is not a button");
                else if (!selectable.interactable) Engine.Print(name + " is not interactable");
                else if (selectable is Button button) button.onClick.Invoke();
                else ((Toggle)selectable).isOn = !((Toggle)selectable).isOn;
            });
        }

        private static Collider Enabled(GameObject go) => go.GetComponents<Collider>().FirstOrDefault(c => c.enabled);

        private static void Hit(GameObject a, GameObject b)
        {
            Collider ca = Enabled(a), cb = Enabled(b);
            if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                Engine.Print("no contact");
                return;
            }
            // A single trigger collider makes the contact a trigger for both sides. Each side
            // receives the other's collider, wrapped in a Collision when neither is a trigger.
            bool trigger = ca.isTrigger || cb.isTrigger;
            Send(a, true, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)cb : new Collision(cb));
            Send(b, true, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)ca : new Collision(ca));
        }

        private static void Send(GameObject go, bool contact, string message, params object[] arguments)
        {
            if (!contact)
            {
                Engine.Print("no contact");
                return;
            }
            foreach (var b in go.GetComponents<Behaviour>())
            {
                // Behaviours that test false as objects are skipped; each remaining one gets the
                // message with the same arguments.
                if (b) Engine.Send(b, message, arguments);
            }
        }

        private static string Path(GameObject go)
            => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

        private static void ShowScreen()
        {
            Engine.Print(string.Format(CultureInfo.InvariantCulture, "time={0:0.00} gravity={1} language={2}",
                Engine.Time, Physics.gravity, LocalizationManager.CurrentLanguage));
            // Only roots whose own active flag is on are listed.
            foreach (var root in Engine.Live().Where(g => g.transform.parent == null && g.activeSelf))
            {
                Show(root, root.name, false);
            }
        }

        private static void Show(GameObject go, string path, bool detail)
        {
            var parts = new List<string> { path };
            if (detail)
            {
                // Tested with activeInHierarchy, so an object whose own flag is on but whose
                // parent is inactive is still marked inactive.
                if (!go.activeInHierarchy) parts.Add("inactive");
                parts.Add("pos=" + go.transform.position);
                parts.Add("scale=" + go.transform.localScale);
                parts.Add("rot=" + go.transform.eulerAngles);
                var body = go.GetComponent<Rigidbody>();
                if (body != null) parts.Add("velocity=" + body.velocity + " spin=" + body.angularVelocity
                    + (body.useGravity ? " gravity" : "") + (body.isKinematic ? " kinematic" : ""));
                var graphic = go.GetComponent<Graphic>();
                if (graphic != null) parts.Add("color=" + graphic.color);
                var mesh = go.GetComponent<TextMesh>();
                if (mesh != null) parts.Add("color=" + mesh.color + " size=" + mesh.fontSize);
                var renderer = go.GetComponent<Renderer>();
                if (renderer?.sharedMaterial != null) parts.Add("material=" + renderer.sharedMaterial.name + " " + renderer.sharedMaterial.color);
            }
            parts.AddRange(What(go));
            Engine.Print(string.Join(" ", parts));
            foreach (Transform child in go.transform)
            {
                // Detail mode lists every child, inactive ones included; the screen listing
                // descends only into children that are active themselves.
                if (detail || child.gameObject.activeSelf) Show(child.gameObject, path + "/" + child.name, detail);
            }
        }

        /// <summary>What an object shows: texts, terms, inputs, buttons' and toggles' states, sounds.</summary>
        private static IEnumerable<string> What(GameObject go)
        {
            foreach (var c in go.GetComponents<Component>())
            {
                // The switch yields at most one entry per component, from the first case that
                // matches. The Toggle and Selectable checks below run separately, so a
                // non-interactable Toggle gives both its on/off state and "interactable=false".
                switch (c)
                {
                    case Text text: yield return "text=\"" + text.text + "\""; break;
                    case TextMesh mesh: yield return "text=\"" + mesh.text + "\""; break;
                    case InputField field: yield return "input=\"" + field.text + "\""; break;
                    case Localize localize: yield return "term=" + localize.Term; break;
                    case RawImage image when image.texture != null: yield return "texture=" + image.texture.name; break;
                    case AudioSource source when source.isPlaying: yield return "playing"; break;
                    case ParticleSystem particles when particles.isPlaying: yield return "particles"; break;
                    case Animator animator when animator.State != "": yield return "anim=" + animator.State; break;
                    case Renderer renderer when !renderer.enabled: yield return "hidden"; break;
                }
                if (c is Toggle toggle) yield return toggle.isOn ? "on" : "off";
                if (c is Selectable selectable && !selectable.interactable) yield return "interactable=false";
            }
        }
    }
}
