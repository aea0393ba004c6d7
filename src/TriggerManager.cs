/*
 * Hit volume for an attack: touching an opponent or enemy while GameManager's isclicekd flag is up
 * consumes the flag, plays a baseball or random hit sound depending on this object's tag, and
 * after wait seconds launches the target through its CharacterStuntManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerManager : MonoBehaviour
{

       

        public float wait = 0.5f;
      void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("opponent")||other.CompareTag("enemy"))
            {


       

                if (GameManager.Instance.isclicekd)
                {
                    // Clearing the flag before anything else means one swing launches only the
                    // first target it touches.
                    GameManager.Instance.isclicekd = false;
                    StartCoroutine(invokingStunt(other.gameObject));

                    if (CompareTag("baseball")) {

                        SoundManager.instance.BaseBallHitSound();
                    }
                    
                    else {

                        SoundManager.instance.RandomeHitssound();
                    }
                }

               

            }




        }
        IEnumerator invokingStunt(GameObject other)
        {

            yield return new WaitForSeconds(wait);
            // The target must carry a CharacterStuntManager.
            other.GetComponent<CharacterStuntManager>().AniamationFly(true);
            StopCoroutine(invokingStunt(other));

        }
}
