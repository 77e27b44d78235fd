// Stand-in for DOTween (DG.Tweening, a Unity tweening plug-in): the shortcut tweens src/ calls.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = target.alpha;
            return new Tweener(target, duration, p => target.alpha = start + (endValue - start) * p);
        }

        // Moves localPosition through the waypoints; at the end it stands on the last one.
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            return new TweenerCore<Vector3, Path, PathOptions>(target, duration, p =>
            {
                if (path.Length == 0)
                {
                    return;
                }
                float at = p * (path.Length - 1);
                int i = (int)at;
                if (i >= path.Length - 1)
                {
                    target.localPosition = path[path.Length - 1];
                    return;
                }
                target.localPosition = path[i] + (path[i + 1] - path[i]) * (at - i);
            });
        }

        // No renderer, so the shake itself is not shown: the position is back where it was at the end.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, p =>
            {
                if (p >= 1f)
                {
                    target.position = start;
                }
            });
        }
    }
}
