// Stand-in for the uTools tween library (uTweenPosition/Scale/Alpha and the Tween* family beside it):
// behaviours that, while enabled, move a value from `from` to `to` over `duration` seconds of scaled
// time after `delay`, then disable themselves and call their onFinished listeners.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
    /// <summary>The finish event; listeners added at run time are not copied by Instantiate.</summary>
    public class TweenEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action listener) { listeners.Add(listener); }

        internal void Invoke() { foreach (Action listener in listeners.ToArray()) listener(); }
    }

    public abstract class Tweener : MonoBehaviour
    {
        public float delay;
        public float duration = 1f;
        [NonSerialized] public TweenEvent onFinished = new TweenEvent();

        float elapsed;

        /// <summary>Rewinds to the start (the delay counts again) and shows the start value.</summary>
        public void ResetToBeginning()
        {
            elapsed = 0f;
            Sample(0f);
        }

        public void PlayForward() { enabled = true; }

        void Update()
        {
            elapsed += Time.deltaTime;
            if (elapsed < delay) return;
            float factor = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            Sample(factor);
            if (factor < 1f) return;
            enabled = false;
            onFinished.Invoke();
        }

        protected abstract void Sample(float factor);
    }

    public class uTweenPosition : Tweener
    {
        public Vector3 from;
        public Vector3 to;

        protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
    }

    public class uTweenScale : Tweener
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
    }

    /// <summary>Fades the UI graphic (Image, Text) or the sprite on the same object.</summary>
    public class uTweenAlpha : Tweener
    {
        public float from = 1f;
        public float to = 1f;

        protected override void Sample(float factor)
        {
            float alpha = Mathf.Lerp(from, to, factor);
            Graphic graphic = GetComponent<Graphic>();
            if (graphic != null)
            {
                Color c = graphic.color;
                c.a = alpha;
                graphic.color = c;
            }
            SpriteRenderer sprite = GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                Color c = sprite.color;
                c.a = alpha;
                sprite.color = c;
            }
        }
    }

    public class TweenPosition : uTweenPosition { }

    public class TweenScale : uTweenScale { }

    public class TweenAlpha : uTweenAlpha { }
}
