// Plain stand-in for DOTween (DG.Tweening): the shortcut extension methods the game's scripts call.
// Each tween moves its value over its duration, advanced every frame by the stand-in engine, and ends exactly on its end value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenShortcuts
    {
        /// <summary>
        /// These shortcuts return nothing here, where DOTween returns the tween, and progress is
        /// linear, where DOTween defaults to an OutQuad ease.
        /// </summary>
        public static void DOMove(this Transform t, Vector3 endValue, float duration)
        {
            var start = t.position;
            Run(t, duration, p => t.position = Lerp(start, endValue, p));
        }

        /// <summary>
        /// The snapping argument is ignored here.
        /// </summary>
        public static void DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var start = t.position;
            Run(t, duration, p => t.position = Hop(start, endValue, jumpPower, numJumps, p));
        }

        public static void DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            var start = t.localPosition;
            Run(t, duration, p => t.localPosition = Hop(start, endValue, jumpPower, numJumps, p));
        }

        public static void DOScale(this Transform t, float endValue, float duration)
        {
            var start = t.localScale;
            Run(t, duration, p => t.localScale = Lerp(start, new Vector3(endValue, endValue, endValue), p));
        }

        public static void DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var start = t.localEulerAngles;
            Run(t, duration, p => t.localEulerAngles = start + punch * Swing(p, vibrato, elasticity));
        }

        public static void DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var start = t.localScale;
            Run(t, duration, p => t.localScale = start + punch * Swing(p, vibrato, elasticity));
        }

        /// <summary>
        /// The randomness argument is not used here.
        /// </summary>
        public static void DOShakeScale(this Transform t, float duration, float strength, int vibrato, float randomness)
        {
            var start = t.localScale;
            Run(t, duration, p => t.localScale = start + new Vector3(Shake(), Shake(), 0) * (strength * (1 - p)));
        }

        public static void DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            float start = r.color.a;
            Run(r, duration, p => r.color = new Color(r.color.r, r.color.g, r.color.b, start + (endValue - start) * p));
        }

        static void Run(Component target, float duration, Action<float> apply)
        {
            // Each tween here is a component added to the target, which DOTween does not do.
            var tween = target.gameObject.AddComponent<Tween>();
            tween.duration = duration;
            tween.apply = apply;
        }

        static Vector3 Lerp(Vector3 a, Vector3 b, float p) => p >= 1 ? b : a + (b - a) * p;

        static Vector3 Hop(Vector3 start, Vector3 end, float power, int jumps, float p) =>
            Lerp(start, end, p) + new Vector3(0, p >= 1 ? 0 : power * (float)Math.Abs(Math.Sin(Math.PI * jumps * p)), 0);

        // Swings about the start with a shrinking reach, the way back scaled by the elasticity, and ends on it.
        static float Swing(float p, int vibrato, float elasticity)
        {
            if (p >= 1) return 0;
            float s = (float)Math.Sin(2 * Math.PI * Math.Max(1, vibrato) * p) * (1 - p);
            return s < 0 ? s * elasticity : s;
        }

        static float Shake() => UnityEngine.Random.Range(-1f, 1f);
    }

    class Tween : MonoBehaviour
    {
        internal float duration, elapsed;
        internal Action<float> apply;

        void Update()
        {
            elapsed += Engine.Step;
            float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(p);
            if (p < 1) return;
            enabled = false;
            Destroy(this);
        }
    }
}
