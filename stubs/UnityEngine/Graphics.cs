// Stand-in for the engine's particle systems, trail renderers and textures: they keep what the game
// sets on them; nothing is drawn or read back.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        MinMaxGradient startColor = Color.white;

        /// <summary>A view of the system, as in the engine: setting a copy's startColor changes the system.</summary>
        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system) { this.system = system; }

            public MinMaxGradient startColor { get { return system.startColor; } set { system.startColor = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color) { this.color = color; }

            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
    }

    public class TrailRenderer : Renderer { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }

        /// <summary>Nothing is drawn, so there are no pixels to read.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        public void Apply() { }
    }
}
