// Stand-in for the engine's UI events (UnityEngine.EventSystems): the pointer data a drag or a scroll
// hands to a ScrollRect.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
        public Vector2 scrollDelta;
    }
}
