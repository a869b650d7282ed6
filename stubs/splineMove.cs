// Stand-in for SWS.splineMove, a waypoint mover asset: StartMove sets its object moving along its
// waypoints, set by the scene, at its speed; it stops at the last one.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints;
        public float speed = 5;
        public bool moving;
        int next;

        public void StartMove()
        {
            moving = true;
            next = 0;
        }

        void Update()
        {
            if (moving)
            {
                transform.position = Vector3.MoveTowards(transform.position, waypoints[next], speed * Time.deltaTime);
                if (Vector3.Distance(transform.position, waypoints[next]) == 0 && ++next == waypoints.Length)
                {
                    moving = false;
                }
            }
        }
    }
}
