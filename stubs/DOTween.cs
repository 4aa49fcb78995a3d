// Stand-in for DOTween (DG.Tweening): DOTween.To on an int, moved by the frame loop from the
// getter's value to endValue over that time, ending exactly on it, then calling back.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal Action onComplete;

        public Tweener OnComplete(Action action) { onComplete = action; return this; }
    }

    public static class DOTween
    {
        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            Tweener tween = new Tweener();
            int start = getter();
            float elapsed = 0f;
            FrameLoop.tweens.Add(() =>
            {
                elapsed += Time.deltaTime;
                if (elapsed < duration)
                {
                    setter(start + (int)((endValue - start) * elapsed / duration));
                    return true;
                }
                setter(endValue);
                tween.onComplete?.Invoke();
                return false;
            });
            return tween;
        }
    }
}
