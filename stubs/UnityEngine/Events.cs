// Stand-in for the engine's UnityEvent: listeners added in code (the host wires the inspector's
// ones the same way), called in order by Invoke.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        private List<Delegate> _listeners = new List<Delegate>();

        protected void Add(Delegate listener) => _listeners.Add(listener);

        protected IEnumerable<T> Listeners<T>() => _listeners.ToList().Cast<T>();

        /// <summary>A copy whose listeners on mapped objects call the mapped ones (used by Instantiate).</summary>
        internal UnityEventBase CopyWith(Func<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy._listeners = _listeners.Select(d => d.Target is Object o && map(o) != (object)o
                ? Delegate.CreateDelegate(d.GetType(), map(o), d.Method)
                : d).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void Invoke()
        {
            foreach (var listener in Listeners<UnityAction>()) listener();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in Listeners<UnityAction<T0>>()) listener(arg0);
        }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (var listener in Listeners<UnityAction<T0, T1>>()) listener(arg0, arg1);
        }
    }
}
