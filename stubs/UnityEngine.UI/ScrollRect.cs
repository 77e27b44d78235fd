// Stand-in for UnityEngine.UI (Unity engine): ScrollRect and LayoutRebuilder, written from the
// callers in src/. There is no layout here: scroll positions are plain values and rebuilding a
// layout does nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        private Transform m_Content;

        // Unset, it is the child named "Content", else the scroll view's own transform.
        public Transform content
        {
            get
            {
                if (m_Content != null)
                {
                    return m_Content;
                }
                Transform child = transform.Find("Content");
                return child != null ? child : transform;
            }
            set { m_Content = value; }
        }

        public float horizontalNormalizedPosition { get; set; }

        public float verticalNormalizedPosition { get; set; }
    }

    public static class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
