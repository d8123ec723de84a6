// Stand-in for the game engine's UI, event system and navigation namespaces: only what the scripts
// of src/ call. Nothing is drawn; an agent walks straight to its destination.
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    // The scripts name this namespace and use nothing in it.
    static class SceneManagementNamespace { }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>The ground is the plane y = 0: the point is put on it.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool hasPath;

        public bool isStopped { get; set; }
        public Vector3 destination { get => hasPath ? target : transform.position; set { target = value; hasPath = true; } }
        public bool SetDestination(Vector3 value) { destination = value; return true; }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0f;
        public void Stop(bool stopUpdates) => isStopped = true;
        public void Resume() => isStopped = false;

        internal void Move()
        {
            if (enabled && hasPath && !isStopped)
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}
