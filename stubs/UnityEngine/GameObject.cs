// Stand-in for the engine's GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject:
// components in creation order, activation, and the messages that the stand-in engine sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool AssetRoot;
        internal bool Kept;
        internal bool Hidden;
        private bool _active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(t);
            Engine.Objects.Add(this);
            foreach (var type in components.Where(c => !typeof(Transform).IsAssignableFrom(c))) AddComponent(type);
        }

        public Transform transform => (Transform)Components[0];
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => transform.root.gameObject.AssetRoot;

        public bool CompareTag(string value) => tag == value;

        private void Attach(Component c)
        {
            c.Owner = this;
            Components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // RequireComponent attributes are not read, so the engine's automatic adding of
            // required components does not happen here.
            var c = (Component)Activator.CreateInstance(type, true);
            Serialization.FillDefaults(c);
            Attach(c);
            if (c is Behaviour b) Engine.Added(b);
            return c;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            bool was = activeInHierarchy;
            _active = value;
            if (was == activeInHierarchy) return;
            if (value) Engine.Activated(this);
            else Engine.Deactivated(this);
        }

        public static GameObject Find(string name)
            => Engine.Live().LastOrDefault(g => g.activeInHierarchy && g.name == name);

        /// <summary>
        /// A tag that no object uses gives null in this stub, unlike the engine, which throws for a
        /// tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
            => Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject => Owner;
        public Transform transform => Owner.transform;
        public override string name { get => Owner.name; set => Owner.name = value; }
        public string tag { get => Owner.tag; set => Owner.tag = value; }

        public bool CompareTag(string value) => Owner.CompareTag(value);
        public T GetComponent<T>() => Owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => Owner.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool Awoken;
        internal bool Started;

        /// <summary>
        /// A plain flag: setting it calls no OnEnable or OnDisable, as the engine does for a
        /// MonoBehaviour.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Done = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Unlike the engine, no Awake or OnEnable is called on the new instance; only defaults
            // are filled.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            Serialization.FillDefaults(asset);
            return asset;
        }
    }
}
