/*
 * Moves the level-start cutscene camera each frame in one of five ways chosen by cutSceneType. An
 * Animator drives it, or it lerps or slerps toward Target until within StopDistance, or it lerps
 * toward its first child, or it orbits Target around the world up axis. LevelManager reads
 * IsSkipAble to decide whether to show a skip button.
 */
using UnityEngine;

public enum CutSceneType { Animated, lerpFwd, lerpBwd, slerp, rotateAround };

public class LevelStartCutscene : MonoBehaviour
{
	[Tooltip("set the CutScene Camera best Initial position for best Cutscene effect")]
	public CutSceneType cutSceneType;

	public Transform Target;

	public float Speed = 1f;

	public float StopDistance;

	public bool UsePlayerTarget;
	public bool UseLookAt;

	public bool IsSkipAble = false;


	public Vector3 offset;

	void Start()
	{

		// With UsePlayerTarget set, the object tagged Player replaces the Inspector Target, but
		// only if such an object exists.
		if (GameObject.FindGameObjectWithTag("Player") &&UsePlayerTarget)
			Target = GameObject.FindGameObjectWithTag("Player").transform;



		if (cutSceneType == CutSceneType.Animated)
			GetComponent<Animator>().enabled = true;

	}


	//handle the camera actions.
	void Update()
	{
		switch (cutSceneType)
		{
			case CutSceneType.Animated:

				break;

			case CutSceneType.lerpFwd:

				// The factor is Speed × 0.1 × deltaTime, so with Speed 1 at 60 fps the camera
				// closes about 0.17% of the remaining gap per frame and slows as it nears.
				if (Vector3.Distance(transform.position, Target.position) > StopDistance)
					transform.position = Vector3.Lerp(transform.position, Target.position, Speed * .1f * Time.deltaTime);
				break;

			case CutSceneType.lerpBwd:

				// This mode needs a child at index 0 and has no stop distance.
				transform.position = Vector3.Lerp(transform.position, transform.GetChild(0).position, Speed * .1f * Time.deltaTime);

				break;

			case CutSceneType.slerp:

				if (Vector3.Distance(transform.position, Target.position) > StopDistance)

					transform.position = Vector3.Slerp(transform.position, Target.position, Speed * .1f * Time.deltaTime);
				break;

			case CutSceneType.rotateAround:

				transform.RotateAround(Target.position, Vector3.up, Speed * 10 * Time.deltaTime);
				break;
		}

	}
}
