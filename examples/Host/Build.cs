/*
 * Builds scene objects in code and fills component fields by name through reflection, the way the
 * inspector would. Obj and Ui make plain or RectTransform objects, optionally parented and
 * inactive. Add and Set look each named field up the class chain, convert array values to the
 * field's element type, and then write them. The other helpers combine these into texts, buttons,
 * inputs, sounds and the five-row leaderboard. Asset caches objects that every build of a scene
 * shares.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using I2.Loc;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Short ways to make a scene's objects in code and to set the fields that the inspector would.
    /// </summary>
    public static class Build
    {
        /// <summary>
        /// Used together with DeclaredOnly one class at a time, because a lookup on a type does not
        /// return private fields declared on its base classes.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static GameObject Obj(string name, GameObject parent = null, bool active = true)
            => Made(new GameObject(name), parent, active);

        /// <summary>A UI object, with a RectTransform.</summary>
        public static GameObject Ui(string name, GameObject parent = null, bool active = true)
            => Made(new GameObject(name, typeof(RectTransform)), parent, active);

        private static GameObject Made(GameObject go, GameObject parent, bool active)
        {
            // worldPositionStays is false, so the local position, rotation and scale stay as made
            // instead of being adjusted to keep the world pose.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            if (!active) go.SetActive(false);
            return go;
        }

        /// <summary>Adds the component and sets its fields from name and value pairs.</summary>
        public static T Add<T>(GameObject go, params object[] fields) where T : Component
            => Set(go.AddComponent<T>(), fields);

        /// <summary>
        /// Fields come as alternating name and value. Each lookup uses the runtime type of target,
        /// so T may be a base type or object, as when filling a value that Get has read.
        /// </summary>
        public static T Set<T>(T target, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                var field = Field(target.GetType(), (string)fields[i]);
                field.SetValue(target, Convert(fields[i + 1], field.FieldType));
            }
            return target;
        }

        public static object Get(object target, string name) => Field(target.GetType(), name).GetValue(target);

        /// <summary>
        /// Only a plain UnityEvent field fits this cast; the scenes read generic
        /// UnityEvent&lt;T&gt; fields with Get and cast them themselves.
        /// </summary>
        public static UnityEvent Event(object target, string name) => (UnityEvent)Get(target, name);

        /// <summary>
        /// Walks from the type up through its base types and returns the first declared field with
        /// that name. If none is found, a MissingFieldException names the runtime type and the
        /// field, so a misspelled name fails while the scene is being built.
        /// </summary>
        private static FieldInfo Field(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null) return field;
            }
            throw new MissingFieldException(type.Name, name);
        }

        private static object Convert(object value, Type type)
        {
            // Non-array fields, null, and values already of the field's type pass unchanged; a
            // Button[] given to a Selectable[] field passes too, by array covariance. Any other
            // value is enumerated, and each item is converted into a new array of the element
            // type, so a List<Text> for a Text[] field becomes a new Text[].
            if (!type.IsArray || value == null || type.IsInstanceOfType(value)) return value;
            var items = ((IEnumerable)value).Cast<object>().ToArray();
            var array = Array.CreateInstance(type.GetElementType(), items.Length);
            for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
            return array;
        }

        public static Text Text(string name, GameObject parent, string text = "", bool active = true)
        {
            var t = Ui(name, parent, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Button Button(string name, GameObject parent, params UnityAction[] onClick)
        {
            var button = Ui(name, parent).AddComponent<Button>();
            foreach (var call in onClick) button.onClick.AddListener(call);
            return button;
        }

        public static Localize Term(string name, GameObject parent, string term)
        {
            var localize = Ui(name, parent).AddComponent<Localize>();
            localize.Term = term;
            return localize;
        }

        public static InputField Input(string name, GameObject parent)
            => Ui(name, parent).AddComponent<InputField>();

        /// <summary>The scene's main camera object.</summary>
        public static GameObject MainCamera(string name, GameObject parent = null)
        {
            var camera = Obj(name, parent);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            return camera;
        }

        /// <summary>The Back button: a tap or the back key loads the Menu.</summary>
        public static Button Back()
        {
            var back = Button("Back", null);
            back.onClick.AddListener(back.gameObject.AddComponent<SceneLoader>().Load);
            back.gameObject.AddComponent<BackButtonHandler>();
            return back;
        }

        /// <summary>A game's leaderboard on the holder, with five name and five score texts in the panel.</summary>
        public static VallerexLeaderboardControll Leaderboard(GameObject holder, GameObject panel, VallerexGameType game,
            BaseScoreSystem score, InputField name)
        {
            // The rows are created as children of panel, named Name1 to Name5 and Score1 to
            // Score5, while the component goes on holder, which may be a different, active object.
            var names = new Text[5];
            var scores = new Text[5];
            for (int i = 0; i < 5; i++)
            {
                names[i] = Text("Name" + (i + 1), panel);
                scores[i] = Text("Score" + (i + 1), panel);
            }
            return Add<VallerexLeaderboardControll>(holder, "gameType", game, "scoreSystem", score,
                "namesText", names, "scoreText", scores, "nameField", name);
        }

        /// <summary>A sound source with a clip of the given length.</summary>
        public static AudioSource Sound(GameObject go, float seconds = 1)
        {
            var source = go.AddComponent<AudioSource>();
            source.clip = Clip(go.name, seconds);
            return source;
        }

        public static AudioClip Clip(string name, float seconds = 1)
            => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

        /// <summary>A made-once asset shared by every load of a scene.</summary>
        public static T Asset<T>(ref T cache, Func<T> make) where T : class => cache ?? (cache = make());

        public static GameObject Prefab(string name) => Engine.Prefab(name);
    }
}
