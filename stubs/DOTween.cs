// Stand-in for DOTween (DG.Tweening): tweens of position, scale, rotation and colour, keyed by what they move,
// that Engine advances each fixed step. A tween takes its start value at its first update, and one whose
// target is destroyed is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        OutQuad,
        Linear,
        OutBack
    }

    public class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal Func<Action<float>> begin;
        Action<float> apply;
        Ease ease;
        TweenCallback complete;

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        // True once the tween has ended.
        internal bool Update(float dt)
        {
            apply ??= begin();
            elapsed += dt;
            float t = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f, u = t - 1f;
            apply(ease == Ease.Linear ? t : ease == Ease.OutQuad ? t * (2f - t) : 1f + 2.70158f * u * u * u + 1.70158f * u * u);
            if (t < 1f)
            {
                return false;
            }
            complete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static void Kill(object target) => tweens.RemoveAll(tween => tween.target == target);

        internal static Tween Add(Component target, float duration, Func<Action<float>> begin)
        {
            var tween = new Tween { target = target, duration = duration, begin = begin };
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float dt)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tweens.Contains(tween) && (tween.target.gameObject.destroyed || tween.Update(dt)))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMoveX(this Transform target, float endValue, float duration) => DOTween.Add(target, duration, () =>
        {
            float from = target.position.x;
            return t => target.position = new Vector3(from + (endValue - from) * t, target.position.y, target.position.z);
        });

        public static Tween DOMoveY(this Transform target, float endValue, float duration) => DOTween.Add(target, duration, () =>
        {
            float from = target.position.y;
            return t => target.position = new Vector3(target.position.x, from + (endValue - from) * t, target.position.z);
        });

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
            => To(target, duration, () => target.position, v => target.position = v, endValue);

        public static Tween DOScale(this Transform target, float endValue, float duration)
            => To(target, duration, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue));

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
            => To(target, duration, () => target.eulerAngles, v => target.eulerAngles = v, endValue);

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
            => To(target, duration, () => target.color, c => target.color = c, endValue);

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
            => To(target, duration, () => target.color, c => target.color = c, endValue);

        static Tween To(Component target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 endValue) => DOTween.Add(target, duration, () =>
        {
            Vector3 from = get();
            return t => set(from + (endValue - from) * t);
        });

        static Tween To(Component target, float duration, Func<Color> get, Action<Color> set, Color endValue) => DOTween.Add(target, duration, () =>
        {
            Color from = get();
            return t => set(new Color(from.r + (endValue.r - from.r) * t, from.g + (endValue.g - from.g) * t, from.b + (endValue.b - from.b) * t, from.a + (endValue.a - from.a) * t));
        });
    }
}
