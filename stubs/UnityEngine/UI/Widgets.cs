// Stand-in for the engine's canvas and UI controls (Canvas, UnityEngine.UI Button and ScrollRect):
// they hold what the game sets; nothing is drawn. A ScrollRect's position moves with the drags and
// scrolls handed to it, one view height of drag over the whole range.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour { }

    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition = 1f;

        [System.NonSerialized] bool dragging;

        public virtual void OnBeginDrag(PointerEventData eventData) { dragging = true; }

        public virtual void OnDrag(PointerEventData eventData) { if (dragging) Move(eventData.delta.y); }

        public virtual void OnEndDrag(PointerEventData eventData) { dragging = false; }

        public virtual void OnScroll(PointerEventData eventData) { Move(-eventData.scrollDelta.y); }

        void Move(float up)
        {
            float height = ((RectTransform)transform).rect.height;
            verticalNormalizedPosition = Mathf.Clamp01(verticalNormalizedPosition - up / height);
        }
    }
}
