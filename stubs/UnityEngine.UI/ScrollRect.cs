// Stand-in for UnityEngine.UI (Unity engine): ScrollRect and LayoutRebuilder, written from the
// callers in src/. There is no layout here: scroll positions are plain values and rebuilding a
// layout does nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
