// Stand-in for UnityEngine.EventSystems (Unity engine): the base of the UI components and the
// end-of-drag callback the list views implement. No input system runs here: the host ends a drag
// by calling OnEndDrag(new PointerEventData()) on the component that implements IEndDragHandler.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
