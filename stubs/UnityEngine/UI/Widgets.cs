// Stand-in for the engine's canvas and UI controls (Canvas, UnityEngine.UI Button and ScrollRect):
// they hold what the game sets; nothing is drawn. A ScrollRect's content moves with the drags and
// scrolls handed to it, pixel for pixel, from its top (position 1) until its bottom meets the view's.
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
        public RectTransform content;
        public float verticalNormalizedPosition = 1f;

        [System.NonSerialized] bool dragging;

        public virtual void OnBeginDrag(PointerEventData eventData) { dragging = true; }

        public virtual void OnDrag(PointerEventData eventData) { if (dragging) Move(eventData.delta.y); }

        public virtual void OnEndDrag(PointerEventData eventData) { dragging = false; }

        public virtual void OnScroll(PointerEventData eventData) { Move(-eventData.scrollDelta.y); }

        void Move(float up)
        {
            float range = content.rect.height - ((RectTransform)transform).rect.height;
            verticalNormalizedPosition = Mathf.Clamp01(verticalNormalizedPosition - up / range);
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1f - verticalNormalizedPosition) * range);
        }
    }
}
