/*
 * Level-finish trigger: the Player entering schedules OnComp, which reapplies the sound setting,
 * hides both control sets and shows the level-complete object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Invector.CharacterController;


public class Onload : MonoBehaviour
{
	public GameObject Levelcom;
	public GameObject controlForStunt;
	public GameObject controlForRagDoll;
	public GameObject[] waterZone;

	public void OnTriggerEnter(Collider other)
	{
		// The Player reaching the finish completes the level a second later.
		if (other.CompareTag("Player"))
		{
			Invoke("OnComp", 1f);
		}
	}




    void OnComp() {


		// A Sound value of 0, also the default when the key is unset, means sound on; any other
		// value mutes the listener.
		if(PlayerPrefs.GetInt("Sound", 0) == 0) {
			AudioListener.volume = 1;
			print("on");
		}
		else {
			AudioListener.volume = 0;
			print("off");
		}


			controlForStunt.SetActive(false);
		controlForRagDoll.SetActive(false);
        Levelcom.SetActive(true);
        CancelInvoke("OnComp");
    }

	

}
