/*
 * A ScrollRect subclass whose drag and scroll overrides each call only the base handler. It
 * therefore behaves like a stock ScrollRect while exposing these override points.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StageScroll : ScrollRect
{
    public StageScroll()
    {
    }

    #region ScrollRect Method
    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
    }

    public override void OnScroll(PointerEventData eventData)
    {
        base.OnScroll(eventData);
    }
    #endregion
}
