/*
 * Makes a NavMeshAgent wander: on every physics step without a path, it picks a random point
 * within 50 units and heads to the nearest navmesh spot.
 */
using UnityEngine;
using UnityEngine.AI;

public class bl_RandomBot : MonoBehaviour
{
    private NavMeshAgent m_Agent;

    void FixedUpdate()
    {
        if (!this.Agent.hasPath)
        {
            this.RandomBot();
        }
    }

    private void RandomBot()
    {
        Vector3 target = Random.insideUnitSphere * 50;
        target += this.transform.position;
        NavMeshHit hit;
        // If sampling finds nothing, no destination is set and the next FixedUpdate tries again.
        if (!NavMesh.SamplePosition(target, out hit, 50, 1))
        {
            return;
        }
        this.Agent.SetDestination(hit.position);
    }

    private NavMeshAgent Agent
    {
        get
        {
            if (this.m_Agent == null)
            {
                this.m_Agent = GetComponent<NavMeshAgent>();
            }
            return m_Agent;
        }
    }
}
