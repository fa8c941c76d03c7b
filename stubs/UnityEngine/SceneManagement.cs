// Stand-in for UnityEngine.SceneManagement and UnityEngine.AI: a load happens at the end of the frame
// and the host builds the scene from its file; NavMeshAgent walks a straight line to its destination.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.ActiveScene, buildIndex = Engine.SceneNames.IndexOf(Engine.ActiveScene) };
        }

        public static void LoadScene(string sceneName) { Engine.PendingLoad = sceneName; }

        public static void LoadScene(int sceneBuildIndex) { Engine.PendingLoad = Engine.SceneNames[sceneBuildIndex]; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { sceneName = sceneName };
            Engine.Loads.Add(operation);
            return operation;
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get { return target; }
            set
            {
                target = value;
                hasDestination = true;
            }
        }

        public float speed { get; set; } = 3.5f;

        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Always false in this stub, whereas Unity's agent reports true while a requested path is
        /// still being computed.
        /// </summary>
        public bool pathPending { get { return false; } }

        public float remainingDistance { get { return hasDestination ? Vector3.Distance(transform.position, target) : 0; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            // Always true in this stub, whereas Unity returns false when the destination cannot be
            // requested.
            return true;
        }

        internal void Move()
        {
            if (!hasDestination || Time.deltaTime <= 0)
            {
                velocity = Vector3.zero;
                return;
            }
            var from = transform.position;
            transform.position = Vector3.MoveTowards(from, target, speed * Time.deltaTime);
            velocity = (transform.position - from) / Time.deltaTime;
        }
    }
}
