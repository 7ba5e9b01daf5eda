// Stand-in for DG.Tweening (DOTween tweening library): tweens, sequences, manual update and extension methods.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InQuart,
        OutQuart
    }

    public abstract class Tween
    {
        public float duration;
        public float elapsed;
        public Ease ease = Ease.OutQuad;
        public TweenCallback onComplete;
        public TweenCallback onKill;
        public bool killed;

        internal abstract bool Advance(float dt, out float leftover);

        internal abstract void Finish();

        internal virtual void KillInner()
        {
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly DOGetter<float> _getter;
        private readonly DOSetter<float> _setter;
        private readonly float _endValue;
        private float _startValue;
        private bool _started;
        internal bool snapping;

        internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            this.duration = duration;
        }

        internal override bool Advance(float dt, out float leftover)
        {
            if (!_started)
            {
                _startValue = _getter();
                _started = true;
            }
            elapsed += dt;
            leftover = Math.Max(0f, elapsed - duration);
            if (elapsed >= duration)
            {
                elapsed = duration;
                Set(_endValue);
                return true;
            }
            Set(_startValue + (_endValue - _startValue) * Evaluate(ease, elapsed / duration));
            return false;
        }

        internal override void Finish()
        {
            elapsed = duration;
            _started = true;
            Set(_endValue);
        }

        private void Set(float value) => _setter(snapping ? MathF.Round(value) : value);
    }

    public class Sequence : Tween
    {
        internal readonly List<Tween> tweens = new List<Tween>();
        private int _index;

        internal override bool Advance(float dt, out float leftover)
        {
            elapsed += dt;
            while (_index < tweens.Count)
            {
                var t = tweens[_index];
                if (!t.Advance(dt, out dt))
                {
                    leftover = 0f;
                    return false;
                }
                _index++;
                t.onComplete?.Invoke();
            }
            leftover = dt;
            return true;
        }

        internal override void Finish()
        {
            while (_index < tweens.Count)
            {
                var t = tweens[_index++];
                t.Finish();
                t.onComplete?.Invoke();
            }
        }

        internal override void KillInner()
        {
            foreach (var t in tweens)
            {
                if (!t.killed)
                {
                    t.killed = true;
                    t.KillInner();
                    t.onKill?.Invoke();
                }
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            active.Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var t = new Tweener(getter, setter, endValue, duration);
            active.Add(t);
            return t;
        }

        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in active.ToArray())
            {
                if (t.killed || !active.Contains(t))
                {
                    continue;
                }
                if (t.Advance(deltaTime, out _))
                {
                    t.onComplete?.Invoke();
                    t.Kill();
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.active.Remove(t);
            s.tweens.Add(t);
            s.duration += t.duration;
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (!t.killed && !DOTween.active.Contains(t))
            {
                DOTween.active.Add(t);
            }
            return t;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed)
            {
                return;
            }
            if (complete)
            {
                t.Finish();
                t.onComplete?.Invoke();
            }
            DOTween.active.Remove(t);
            t.killed = true;
            t.KillInner();
            t.onKill?.Invoke();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.localPosition.y, y =>
            {
                var p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration);
            t.snapping = snapping;
            return t;
        }
    }
}
