using UnityEngine;
using UnityEngine.AI;

public class NM_MoveToDes : MonoBehaviour
{
    public Transform goal;
    private NavMeshAgent agent;
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
		// The destination is set once. Later movement of goal is not followed.
		agent.destination = goal.position;

        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The animator gets the world-space x and z velocity of the agent.
        anim.SetFloat("x",agent.velocity.x);
        anim.SetFloat("y", agent.velocity.z);
    }
}
