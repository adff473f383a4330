// Stand-in for the engine's UI (UnityEngine.UI): graphics that hold what a player would see (an
// image's sprite, a label's text); nothing is drawn, the host's screen command prints them.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public void SetNativeSize()
        {
            Image image = this as Image;
            if (image != null && image.sprite != null) rectTransform.sizeDelta = new Vector2(image.sprite.rect.width, image.sprite.rect.height);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
        public bool preserveAspect;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution = new Vector2(1080f, 1920f);
        public float matchWidthOrHeight;
    }
}
