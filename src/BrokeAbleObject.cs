/*
 * Replaces the object with its broken version: Explosion spawns BrokeObject in place, pushes every
 * nearby rigidbody away from that point, hides this object and plays the mirror-break sound.
 */
using UnityEngine;


public class BrokeAbleObject : MonoBehaviour {

	public GameObject BrokeObject;
	public float radius = 5.0f;
	public float power = 10.0f;


	public void Explosion()
	{
	
		GameObject broken = Instantiate(BrokeObject, transform.position, Quaternion.identity);

		Vector3 explosionPos = broken.transform.position;
		// The sphere search also finds the freshly spawned pieces, so they scatter from the spawn
		// point; the 3.0 upward modifier lifts the pushes.
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders)
		{
			Rigidbody rb = hit.GetComponent<Rigidbody>();
			if (rb != null)
				rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
		}

		gameObject.SetActive(false);

		SoundManager.instance.MirrorBreakSound();
	}
}
