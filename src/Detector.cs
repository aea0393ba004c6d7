/*
 * Collects objects tagged tagToDetect by deactivating them on contact, optionally with a random
 * drop sound.
 */
using UnityEngine;


public class Detector : MonoBehaviour {

	public bool PlaySound;
	public string tagToDetect = "wayPoint";


	public int coinAmount = 5;


	public void OnTriggerEnter(Collider other)


	{

		if (other.CompareTag(tagToDetect))
		{
	

			other.gameObject.SetActive(false);

			if (PlaySound)
			{
				SoundManager.instance.RandomeDropsound();
			
			}
		
		}
	

	}
}
