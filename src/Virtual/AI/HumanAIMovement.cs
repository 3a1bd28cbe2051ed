using UnityEngine;
using UnityEngine.AI;

namespace Virtual.AI
{
    /// <summary>
    /// Walks a person over its patrol points in turn, or to one destination.
    /// </summary>
    public class HumanAIMovement : MonoBehaviour
    {
        public Transform[] points;
        int next;
        bool petrolling;

        void Update()
        {
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            if (petrolling && agent.remainingDistance < 0.1f)
            {
                next = (next + 1) % points.Length;
                agent.SetDestination(points[next].position);
            }
        }

        public void PetrollingSetUp()
        {
            petrolling = true;
            GetComponent<NavMeshAgent>().SetDestination(points[next].position);
        }

        public void setDestination(Transform target)
        {
            petrolling = false;
            GetComponent<NavMeshAgent>().SetDestination(target.position);
        }
    }
}
