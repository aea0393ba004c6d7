using UnityEngine;


public class CameraFollowRotate : MonoBehaviour
{




	public bool RotateObject;
	public  float speed;
	public Vector3 RotateAxis;




	public GameObject player;

	public Vector3 offset;

	void Start()
	{
		// Detached so the camera no longer moves with its former parent.
		transform.parent = null;
		transform.position = player.transform.position + offset;
	}

	// Update is called once per frame
	void Update()
	{
		if (RotateObject)
		{



			transform.LookAt(player.transform);
			transform.RotateAround(player.transform.position, RotateAxis, speed * Time.deltaTime);
			// The orbit becomes the offset, so the follow below keeps it.
			offset = transform.position - player.transform.position;
		}
		transform.LookAt(player.transform);
		// Position is rebuilt from the player every frame, e.g. player (0,0,0) with offset
		// (0,2,-5) puts the camera at (0,2,-5).
		transform.position = player.transform.position + offset;

	}

	void LateUpdate()
	{

	}
}
