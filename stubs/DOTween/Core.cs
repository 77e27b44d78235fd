// Stand-in for DOTween (DG.Tweening.Core, DG.Tweening.Plugins.Options,
// DG.Tweening.Plugins.Core.PathCore): the type DOLocalPath returns and its type arguments.
// src/ imports these namespaces and names none of their types.
using System;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal TweenerCore(UnityEngine.Object target, float duration, Action<float> apply)
            : base(target, duration, apply)
        {
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct PathOptions
    {
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
    }
}
