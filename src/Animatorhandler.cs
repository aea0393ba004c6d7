/*
 * Animator state behaviour: entering the state plays a random drop sound when isSoundPlay is set,
 * and otherwise raises GameManager's isclicekd flag, which the attack and hit scripts read.
 */
using UnityEngine;

public class Animatorhandler : StateMachineBehaviour
{
    public bool isSoundPlay;
    public GameObject Player;
    bool isFalseDown;
    public float ForceVAle = 100f;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

      
        if (isSoundPlay)
        {
            SoundManager.instance.RandomeDropsound();
        }
        else
        {
            GameManager.Instance.isclicekd = true;
        }
    }



    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // The flag is cleared on every exit, even from a state that only played a sound.
        GameManager.Instance.isclicekd = false;
    }
}
