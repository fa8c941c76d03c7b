/*
 * Sends this object's NavMeshAgent toward desti once, at start, with speed fixed at 1. The
 * destination is never refreshed, so a moving target is not followed.
 */
using UnityEngine;
using UnityEngine.AI;

public class navmesh : MonoBehaviour
{
     float speed=1 ;
        public Transform desti;

    NavMeshAgent _navMeshAgent;

    void Start()
    {
       _navMeshAgent=GetComponent<NavMeshAgent>();
       _navMeshAgent.speed=speed;
       
       

       if(_navMeshAgent==null)
       {

        Debug.Log("null");
       }
       else
       {
        SetDestination();
       }

    }

    private void SetDestination()
    {
        if(desti !=null)
        {
            _navMeshAgent.SetDestination(desti.position);
        }
    }

    void Update()
    {

    }
}
