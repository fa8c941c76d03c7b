using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour
{
    Animator animator;
    public float MaxRay;
	public Vector3 offset;

	Vector3 startP;
	// Start is called before the first frame update
	void Start()
    {
		// The ray origin is fixed at the start position plus offset. Only its direction follows
		// later rotation.
		startP = transform.position;

		startP += offset;
	}

    // Update is called once per frame
    void Update()
    {
		
		

		Ray ray = new Ray(startP, transform.TransformDirection(Vector3.forward));
		RaycastHit hit;
		Physics.Raycast(ray, out hit);
		

	}
}
