// Stand-in for the engine's camera (Camera): an orthographic view of the 1080x1920 screen centred on the
// camera's x, y; orthographicSize is half the screen's height in world units (9.6 gives 100 pixels a unit).
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>Only the orthographic projection is stood in for.</summary>
        public bool orthographic = true;
        public float orthographicSize = 9.6f;

        /// <summary>The first enabled camera on an active object tagged MainCamera, else the first camera; null when none.</summary>
        public static Camera main
        {
            get
            {
                Camera[] cameras = Engine.FindObjectsOfType(typeof(Camera)).Cast<Camera>().ToArray();
                return cameras.FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")) ?? cameras.FirstOrDefault();
            }
        }

        float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) * PixelsPerUnit + Screen.width / 2f, (w.y - c.y) * PixelsPerUnit + Screen.height / 2f, w.z - c.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 s = WorldToScreenPoint(w);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }
}
