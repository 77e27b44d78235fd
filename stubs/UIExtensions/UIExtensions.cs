// Stand-in for Unity UI Extensions (UnityEngine.UI.Extensions, a Unity UI add-on), written from the
// callers in src/: the paged scroll view's starting page and the scroll-to-bottom shortcut.
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : UIBehaviour
    {
        public int StartingScreen;
    }

    public static class ScrollRectExtensions
    {
        public static void ScrollToBottom(this ScrollRect scrollRect)
        {
            scrollRect.verticalNormalizedPosition = 0f;
        }
    }
}
