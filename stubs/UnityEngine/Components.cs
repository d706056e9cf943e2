// Stand-in of the Unity engine (UnityEngine, Unity 4 API): the built-in components that the game's scripts use.
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print("sound " + name);
        }

        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int emitted { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { emitted += count; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;

        // A unit square at the position, scaled by localScale.
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        // The stand-in's screen is in world units.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
