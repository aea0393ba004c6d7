/*
 * Fail zone: when the Player enters, it sends SHowLevelFail to the scene's gameHandler through
 * SendMessage.
 */
using UnityEngine;

public class TriggeGeneric : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            FindObjectOfType<gameHandler>().SendMessage("SHowLevelFail");
            print("Failed TriggeGeneric");
        }
    }


}
