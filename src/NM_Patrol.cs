using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class NM_Patrol : MonoBehaviour
{
	public Transform[] points;
	/// <summary>
	/// destPoint advances only with MoveToStart. Otherwise a non-random patrol keeps the same
	/// point.
	/// </summary>
	private int destPoint = 0;
	private NavMeshAgent agent;

	public bool MoveToStart;
	public bool isRandom;

    
    Animator anim;

    void Start()
	{
		agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
		GotoNextPoint();
	

	}

	IEnumerator GotoNextPoint()
	{
		// The agent waits 4 s at each point before it heads to the next one.
		yield return new WaitForSeconds(4);

		// Random.Range excludes the upper bound, so every index is possible, including the current
		// point again.
		if (isRandom)
            agent.destination = points[Random.Range(0, points.Length) ].position;

        else

		// Set the agent to go to the currently selected destination.
		agent.destination = points[destPoint].position;

		// Choose the next point in the array as the destination,
		// cycling to the start if necessary.

		if(MoveToStart)
		destPoint = (destPoint + 1) % points.Length;

		// go stays true during the wait, so only one coroutine is started per arrival even though
		// remainingDistance stays below 0.5.
		go = false;
	}
    bool go = false;
    void Update()
	{
		// Choose the next destination point when the agent gets
		// close to the current one.
		if (!agent.pathPending && agent.remainingDistance < 0.5f)
        {
            if (!go)
            {
                go = true;
                StartCoroutine(GotoNextPoint());
            }
        }
       

        anim.SetFloat("x", agent.velocity.x);
        anim.SetFloat("y", agent.velocity.z);

    }
}
