// Stand-in for DOTween (DG.Tweening), which no registry serves: not its code, only the fade that
// the scripts call, moved on by the stand-in engine's frames.
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
    }

    public static class ShortcutExtensions
    {
        /// <summary>Moves the group's alpha from its present value to endValue over duration seconds of frames.</summary>
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = target.alpha;
            float elapsed = 0;
            Engine.tweens.Add(deltaTime =>
            {
                if (target == null)
                {
                    return false;
                }
                elapsed += deltaTime;
                float done = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
                target.alpha = start + (endValue - start) * done;
                return done < 1;
            });
            return new Tween();
        }
    }
}
