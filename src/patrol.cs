/*
 * Picks one random entry of movespots in Start and moves toward it each frame at speed units per
 * second in the XY plane, setting z to 0.
 */
using UnityEngine;
public class patrol : MonoBehaviour
{
    public float speed;
    public Transform[] movespots;
    int randomspot;
    void Start()
    {
          randomspot = Random.Range(0, movespots.Length);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, movespots[randomspot].position, speed * Time.deltaTime);
    }
}
