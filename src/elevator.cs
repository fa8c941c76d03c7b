/*
 * Each frame, moves this object toward uppos at 2 units per second, after Start has placed uppos
 * at a fixed world position.
 */
using UnityEngine;

public class elevator : MonoBehaviour
{
    [SerializeField]
    private Transform uppos;

    private Transform downpos;

   

    void Start()
    {
        uppos.transform.position = new Vector3(-12,  -12.28f, 8);
    }

    
    void Update()
    {
        var step = 2f * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, uppos.position, step);
    }
}
