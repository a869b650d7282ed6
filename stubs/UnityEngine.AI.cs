// Stand-in for Unity's navigation (namespace UnityEngine.AI). There is no navmesh here: an agent
// moves its object straight toward its destination each frame and halts within its stopping
// distance.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public Vector3 destination;
        public bool hasPath, isStopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void Stop()
        {
            isStopped = true;
        }

        public void Resume()
        {
            isStopped = false;
        }

        void Update()
        {
            float left = Vector3.Distance(transform.position, destination) - stoppingDistance;
            if (hasPath && !isStopped && left > 0)
            {
                transform.position = Vector3.MoveTowards(transform.position, destination, Math.Min(speed * Time.deltaTime, left));
            }
        }
    }
}
