// Stand-in for the DOTween tween package (DG.Tweening): a tween is a time position that a
// component on its target advances each frame in scaled time. Only linear easing exists here.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public enum RotateMode { LocalAxisAdd }

    public class Tween
    {
        readonly float duration;
        readonly Action<float, float> apply;
        float position;
        int loops = 1;
        internal bool playing = true;

        /// <summary>
        /// apply(from, to) moves the target between two time positions.
        /// </summary>
        internal Tween(GameObject target, float duration, Action<float, float> apply)
        {
            this.duration = duration;
            this.apply = apply;
            target.AddComponent<TweenRunner>().tween = this;
        }

        public float fullPosition
        {
            get => position;
            set
            {
                float from = position;
                position = value;
                apply(from, value);
            }
        }

        public float Duration() => duration;

        public bool IsPlaying() => playing;

        public Tween SetEase(Ease ease) => this;

        public Tween SetLoops(int loops)
        {
            this.loops = loops;
            return this;
        }

        internal void Advance(float deltaTime)
        {
            if (!playing) return;
            float end = loops < 0 ? float.PositiveInfinity : duration * loops;
            fullPosition = Math.Min(position + deltaTime, end);
            playing = position < end;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        internal Tween tween;

        void Update() => tween.Advance(Time.deltaTime);
    }

    public static class ShortcutExtensions
    {
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
            new Tween(target.gameObject, duration, (from, to) => target.localEulerAngles += endValue * ((to - from) / duration));
    }
}
