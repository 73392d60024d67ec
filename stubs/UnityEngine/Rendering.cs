// Stand-in for the Unity engine's Renderer, Material and ParticleSystem: they hold the values the game sets; nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = new Color(1f, 1f, 1f, 1f);

        public void Play() { }
    }
}
