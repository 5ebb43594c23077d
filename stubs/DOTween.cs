// Stand-in for the tweening library DG.Tweening, which can't be had here: the shortcuts that the
// game's scripts call bring the value to its target over the duration on the game clock (linear).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            Engine.AddTween(duration, t => target.localPosition = Vector3.Lerp(from, endValue, t));
        }

        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            Engine.AddTween(duration, t => target.localPosition.x = from + (endValue - from) * t);
        }

        public static void DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            Engine.AddTween(duration, t => target.localPosition.y = from + (endValue - from) * t);
        }

        public static void DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            Engine.AddTween(duration, t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        public static void DOColor(this Material target, Color endValue, float duration)
        {
            Color from = target.color;
            Engine.AddTween(duration, t => target.color = Color.Lerp(from, endValue, t));
        }
    }
}
