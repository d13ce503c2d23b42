// A stand-in for the Unity engine (not Unity's code): scene loading and the navigation agent.
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // As in Unity, a scene that the build does not hold gives an error and no operation.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!PlayerLoop.layouts.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded");
                return null;
            }
            AsyncOperation operation = new AsyncOperation(sceneName);
            PlayerLoop.loads.Add(operation);
            return operation;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = PlayerLoop.activeScene };
        }
    }
}

namespace UnityEngine.AI
{
    // No navigation mesh: each frame the agent walks straight toward its destination.
    public class NavMeshAgent : Behaviour
    {
        private const float Speed = 3.5f;

        private Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move()
        {
            if (destination == null)
            {
                return;
            }
            Vector3 offset = destination.Value - transform.position;
            float step = Speed * Time.deltaTime;
            transform.position = offset.magnitude <= step ? destination.Value : transform.position + offset * (step / offset.magnitude);
        }
    }
}
