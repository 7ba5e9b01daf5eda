// Stand-in for DG.Tweening (DOTween tweening library): tweens, sequences, manual update and extension methods.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        InQuart
    }

    public abstract class Tween
    {
        public float duration;
        public Ease ease = Ease.OutQuad;
        public Action onComplete;
        public Action onKill;
        public bool killed;

        internal abstract bool Advance(float dt, out float leftover);

        internal virtual void KillInner()
        {
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuart: return t * t * t * t;
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
        private readonly Func<float> _getter;
        private readonly Action<float> _setter;
        private readonly float _endValue;
        private float _startValue;
        private bool _started;
        private float _elapsed;

        internal Tweener(Func<float> getter, Action<float> setter, float endValue, float duration)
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
            _elapsed += dt;
            leftover = Math.Max(0f, _elapsed - duration);
            if (_elapsed >= duration)
            {
                _elapsed = duration;
                _setter(_endValue);
                return true;
            }
            _setter(_startValue + (_endValue - _startValue) * Evaluate(ease, _elapsed / duration));
            return false;
        }
    }

    public class Sequence : Tween
    {
        internal readonly List<Tween> tweens = new List<Tween>();
        private int _index;

        internal override bool Advance(float dt, out float leftover)
        {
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

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var t = new Tweener(getter, setter, endValue, duration);
            active.Add(t);
            return t;
        }

        /// <summary>
        /// Advances every active tween by deltaTime and ignores unscaledDeltaTime, whereas
        /// DOTween's ManualUpdate only drives tweens whose update type is Manual.
        /// </summary>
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

    public static class TweenCalls
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, Action action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, Action action) where T : Tween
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

        public static T Play<T>(this T t) where T : Tween
        {
            if (!t.killed && !DOTween.active.Contains(t))
            {
                DOTween.active.Add(t);
            }
            return t;
        }

        /// <summary>
        /// Takes no complete flag, whereas DOTween's Kill(bool complete = false) jumps the tween to
        /// its end first when passed true.
        /// </summary>
        public static void Kill(this Tween t)
        {
            if (t.killed)
            {
                return;
            }
            DOTween.active.Remove(t);
            t.killed = true;
            t.KillInner();
            t.onKill?.Invoke();
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localPosition.y, y =>
            {
                var p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration);
        }
    }
}
