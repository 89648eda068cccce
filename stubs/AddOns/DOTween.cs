// Stand-in for the tween add-on (namespace DG.Tweening): each tween moves its value evenly over its
// duration in game time, driven each frame by a hidden behaviour, as the add-on does.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal float Duration;
        internal int Loops = 1;
        internal LoopType LoopType;
        internal UnityEngine.Object Target;
        private float _elapsed;

        public TweenCallback onComplete;

        internal abstract void Apply(float time);

        /// <summary>Moves on by dt; false once the tween has finished or its target is gone.</summary>
        internal bool Advance(float dt)
        {
            if (Target != null && !Target) return false;
            _elapsed += dt;
            bool finished = Loops >= 0 && _elapsed >= Duration * Loops - 1e-5f;
            Apply(finished ? Local(Duration * Loops) : Local(_elapsed));
            if (finished) onComplete?.Invoke();
            return !finished;
        }

        private float Local(float elapsed)
        {
            if (Duration <= 0) return 0;
            int loop = (int)(elapsed / Duration - 1e-5f);
            var local = elapsed - loop * Duration;
            return LoopType == LoopType.Yoyo && loop % 2 == 1 ? Duration - local : local;
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<Action<float>> _begin;
        private Action<float> _step;

        private Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            Target = target;
            Duration = duration;
            _begin = begin;
        }

        /// <summary>The start value is read when the tween first moves.</summary>
        internal static Tweener To<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp, float duration)
        {
            var tween = new Tweener(target, duration, () =>
            {
                var start = get();
                return progress => set(lerp(start, end, progress));
            });
            DOTween.Play(tween);
            return tween;
        }

        internal override void Apply(float time)
        {
            _step = _step ?? _begin();
            // Progress is the plain fraction time divided by Duration, which is a linear ease.
            // DOTween itself applies its default ease, OutQuad, and this stub offers no SetEase.
            _step(Duration > 0 ? time / Duration : 1);
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> _items = new List<Tween>();

        public Sequence Append(Tween tween)
        {
            DOTween.Active.Remove(tween);
            _items.Add(tween);
            Duration += tween.Duration;
            return this;
        }

        internal override void Apply(float time)
        {
            float offset = 0;
            foreach (var item in _items)
            {
                if (time >= offset) item.Apply(Math.Min(time - offset, item.Duration));
                offset += item.Duration;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Active = new List<Tween>();
        private static GameObject _runner;

        public static Sequence Sequence() => Play(new Sequence());

        internal static T Play<T>(T tween) where T : Tween
        {
            if (_runner == null)
            {
                _runner = Engine.HiddenObject("[DOTween]");
                _runner.AddComponent<TweenRunner>();
            }
            Active.Add(tween);
            return tween;
        }

        private class TweenRunner : MonoBehaviour
        {
            private void Update()
            {
                foreach (var tween in Active.ToArray())
                {
                    if (!tween.Advance(Time.deltaTime)) Active.Remove(tween);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.Loops = loops;
            t.LoopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => DOScale(target, Vector3.one * endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => Tweener.To(target, () => target.localScale, v => target.localScale = v, endValue, Vector3.LerpUnclamped, duration);

        /// <summary>
        /// The snapping argument is ignored here, whereas in DOTween passing true rounds the moved
        /// values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Tweener.To(target, () => target.position, v => target.position = v, endValue, Vector3.LerpUnclamped, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
            => Tweener.To(target, () => target.localPosition.y, y =>
            {
                var p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, (a, b, t) => a + (b - a) * t, duration);

        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => Tweener.To(target, () => target.color, c => target.color = c, endValue, Color.Lerp, duration);

        public static Tweener DOColor(this Text target, Color endValue, float duration)
            => Tweener.To(target, () => target.color, c => target.color = c, endValue, Color.Lerp, duration);

        public static Tweener DOFade(this Material target, float endValue, float duration)
            => Tweener.To(target, () => target.color.a, a =>
            {
                var c = target.color;
                target.color = new Color(c.r, c.g, c.b, a);
            }, endValue, (a, b, t) => a + (b - a) * t, duration);
    }
}
