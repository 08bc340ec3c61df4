// Stand-in for DOTween (DG.Tweening): tweens, sequences and the Transform shortcuts the scripts
// use. Tweens start on their own, advance each frame on scaled time (UnityEngine.Engine calls
// Tick) and interpolate for real; a tween added to a sequence plays as its part.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InOutQuad,
    }

    public delegate void TweenCallback();

    public delegate void DOSetter<T>(T value);

    public class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool begun;
        /// <summary>
        /// A tween left without SetEase keeps the enum's first value, Linear, while DOTween's own
        /// default ease is OutQuad.
        /// </summary>
        internal Ease ease;
        internal object id;
        internal TweenCallback onUpdate;
        internal Action begin;
        internal Action<float> apply;

        /// <summary>
        /// Moves the tween on by dt seconds; returns the time left over once it has ended, or -1
        /// while it runs.
        /// </summary>
        internal virtual float Advance(float dt)
        {
            if (!begun)
            {
                begun = true;
                begin?.Invoke();
            }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
            apply?.Invoke(ease == Ease.InOutQuad ? (t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2) : t);
            onUpdate?.Invoke();
            return elapsed >= duration ? elapsed - duration : -1f;
        }
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        internal readonly List<Tween> parts = new List<Tween>();
        int current;

        internal override float Advance(float dt)
        {
            for (; current < parts.Count; current++)
            {
                dt = parts[current].Advance(dt);
                if (dt < 0)
                {
                    onUpdate?.Invoke();
                    return -1f;
                }
            }
            onUpdate?.Invoke();
            return dt;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> playing = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            playing.Add(tween);
            return tween;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new Tweener { duration = duration, apply = t => setter(startValue + (endValue - startValue) * t) });
        }

        /// <summary>
        /// Sends every playing tween with this id to its end at once.
        /// </summary>
        public static int Complete(object id)
        {
            List<Tween> done = playing.Where(t => Equals(t.id, id)).ToList();
            foreach (Tween tween in done)
            {
                playing.Remove(tween);
                tween.Advance(float.MaxValue);
            }
            return done.Count;
        }

        /// <summary>
        /// Stops every playing tween with this id where it is.
        /// </summary>
        public static int Kill(object targetOrId)
        {
            // Only an id given by SetId matches here. DOTween also matches the target that a
            // shortcut such as DOScale was made on, so Kill(transform) stops that transform's
            // tweens in DOTween but not in this stub.
            return playing.RemoveAll(t => Equals(t.id, targetOrId));
        }

        internal static void Tick(float dt)
        {
            foreach (Tween tween in playing.ToList())
            {
                if (playing.Contains(tween) && tween.Advance(dt) >= 0)
                {
                    playing.Remove(tween);
                }
            }
        }

        internal static void Clear()
        {
            playing.Clear();
        }

        internal static void Remove(Tween tween)
        {
            playing.Remove(tween);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            t.id = id;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Remove(t);
            s.parts.Add(t);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.parts.Add(new Tween { begin = () => callback() });
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Moves to endValue while rising and falling numJumps times, jumpPower high.
        /// </summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 start = Vector3.zero;
            // DOTween's DOJump returns a Sequence, but this stub returns a single Tweener whose
            // height follows the absolute value of a sine.
            return DOTween.Add(new Tweener
            {
                duration = duration,
                begin = () => start = target.position,
                apply = t => target.position = Vector3.LerpUnclamped(start, endValue, t)
                    + Vector3.up * (jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * t)) * (t < 1 ? 1 : 0)),
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.one;
            return DOTween.Add(new Tweener
            {
                duration = duration,
                begin = () => start = target.localScale,
                apply = t => target.localScale = Vector3.LerpUnclamped(start, endValue, t),
            });
        }
    }
}
