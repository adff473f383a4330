// Stand-in for the engine's 2D renderers: they hold what a player would see (a sprite, its colour and
// order); nothing is drawn, the host's screen command prints them.
namespace UnityEngine
{
    public class Renderer : Component
    {
        bool isEnabled = true;

        public int sortingOrder;
        public string sortingLayerName = "Default";

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        public bool isVisible { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
    }
}
