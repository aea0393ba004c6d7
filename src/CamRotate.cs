using UnityEngine;


public class CamRotate : MonoBehaviour
{


	public bool RotateObject;
	public bool MoveObject;

	public  float speed;
	public float followSpeed;
	public Vector3 Offset;
	public Vector3 RotateAxis;


	public GameObject RotateAroundObject;
	bool isReached;
	public float MaxDistance = 5.0f;

	// Update is called once per frame
	void Update()
	{
		if (RotateObject)
		{
			transform.LookAt(RotateAroundObject.transform);
			transform.RotateAround(RotateAroundObject.transform.position, RotateAxis, speed * Time.deltaTime);


		}

		// Follows the point Offset away from the target until it lands exactly on it, then stops
		// until that point is more than MaxDistance away.
		if (MoveObject && (!isReached || GetAgentDistanceFromTarget() > MaxDistance))
		{
			transform.position = Vector3.MoveTowards(transform.position,
				RotateAroundObject.transform.position- Offset, followSpeed * Time.deltaTime);

			// Exact equality works because MoveTowards returns the target itself once it is within
			// one step.
			if (transform.position == RotateAroundObject.transform.position - Offset)
			{
				isReached = true;
			}

			//re-checking... if the target is too far from us
			if(GetAgentDistanceFromTarget()>MaxDistance)
			{
				isReached = false;
			}
		}



	}



	/// <summary>
	/// Distance to the follow point (target minus Offset), not to the target.
	/// </summary>
	float GetAgentDistanceFromTarget()
	{
		return Vector3.Distance(transform.position,
			RotateAroundObject.transform.position - Offset);
	}
}
