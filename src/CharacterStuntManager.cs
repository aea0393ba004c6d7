/*
 * Drives one opponent from its standing pose to a thrown ragdoll. Start leaves the ragdoll off,
 * with child colliders disabled and rigidbodies kinematic, while the body box colliders stay on to
 * catch hits. A tagToDetect trigger plays the hit animation, turns toward the player and plays the
 * dialogue clip. TriggerManager later calls AniamationFly, whose coroutine launches the body,
 * hands it to the ragdoll, awards a random score, optionally swaps cameras and locks controls, and
 * finally checks the level's hit count. GameManager's shared flags and counters connect this
 * object to the rest of the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


[RequireComponent(typeof(Animator))]

public class CharacterStuntManager : MonoBehaviour
{

    /// <summary>
    /// One entry is picked at random per knockout; Random.Range with int bounds excludes the upper
    /// bound, so any index from 0 to Length-1 can come up. An empty array makes the pick fail.
    /// </summary>
    public float[] Scores = { 350, 500, 450 };
    public Transform Destination;
    public Transform Player;
    public string AnimationName = "hit";

    public string tagToDetect = "Player";
    public GameObject BloodObject;
    public GameObject HumanCamera;
    public GameObject PlayerCamera;

    /// <summary>
    /// Launch directions use this object's local axes. Each set flag adds ForceMultiplyier of
    /// velocity, so forward plus up at 1000 gives a change of 1000 along each of those axes, and
    /// opposite flags cancel out.
    /// </summary>
    public bool forward, bacward, up, down, right, left;
    Rigidbody rb;

    public Transform RagdollCharactor;

    public AudioSource CharactorSound;
    public AudioClip DialougueClip, FlyClipClip;

    public Animator animator;
    /// <summary>
    /// Set once AniamationFly runs; it stops OnTriggerStay from turning the body toward the player
    /// after the launch.
    /// </summary>
    bool iscalled;

    public float ForceMultiplyier = 1000f;
    public float uPForceMultiplyier = 1000f;
    public float ragDollwaitTime = 0.2f;
    public float controlleswaitTime = 0.2f;
    public float maxDistanceTostopLookPlayer = 1.5f;

    [Space(5)]

    public bool isUseOnTriggerStay;

    public bool disableAfterEffect;
    public bool DoOffPlayerControles;
    public bool useAnimatedCamera;
    /// <summary>
    /// Overwritten in Start with this object's own BoxColliders. OnTriggerEnter indexes element 1
    /// when disableAfterEffect is on, so at least two are needed then.
    /// </summary>
    public BoxCollider[] bodyColliders;
    /// <summary>
    /// Filled from RagdollCharactor's hierarchy on first use only when left empty, so a list set in
    /// the Inspector is used as given.
    /// </summary>
    public Component[] Colliders;
    public Component[] Rigidbodys;
    public GameObject Bike;
    public bool isLookOnTriggerEnter = true;

    gameHandler GH;
    // Use this for initialization
    ScoreEffect SE;
    void Start()
    {

        GameManager.Instance.LevelScore = 0;

        SE = GetComponent<ScoreEffect>();
        if (DoOffPlayerControles)
        {
            GH = FindObjectOfType<gameHandler>();

        }



        // Each reference falls back to this object when unassigned; with RagdollCharactor
        // defaulting to this transform, the search in DisableRagdoll includes this object's own
        // colliders and Rigidbody.
        if (animator == null || !animator) { animator = GetComponent<Animator>(); }
        if (RagdollCharactor == null || !RagdollCharactor) { RagdollCharactor = transform; }
        if (rb == null || !rb) { rb = GetComponent<Rigidbody>(); }

        DisableRagdoll(false, transform);
        bodyColliders = GetComponents<BoxCollider>();

      
        // Order matters: when RagdollCharactor is this object, DisableRagdoll(false) above also
        // switched off its BoxColliders, and this turns them back on as hit detectors.
        BodyCollidersEnabling(true);
    }

    public void AniamationFly(bool active)
    {
        iscalled = true;
        StartCoroutine(ragdollActivation(active, transform));
    }



    /// <summary>
    /// Timeline with both waits at their 0.2 defaults: launch impulse; 0.2 s later the ragdoll and
    /// the score; another 0.2 s to slow motion and the fly sound; then 0.6 s before the camera
    /// returns and SetDownState runs. WaitForSeconds counts scaled time, so a lowered timeScale
    /// stretches these waits.
    /// </summary>
    IEnumerator ragdollActivation(bool active, Transform pos)
    {
        // The root body must be dynamic for the impulses below; Start left it kinematic when
        // RagdollCharactor is this object.
        rb.isKinematic = false;
  

        if (forward)
        {
            rb.AddForce(transform.forward * ForceMultiplyier, ForceMode.VelocityChange);
        }
        if (bacward)
        {

            rb.AddForce(-transform.forward * ForceMultiplyier, ForceMode.VelocityChange);
        }
        if (up)
        {
            rb.AddForce(transform.up * ForceMultiplyier, ForceMode.VelocityChange);
        }
        if (down)
        {
            rb.AddForce(-transform.up * ForceMultiplyier, ForceMode.VelocityChange);
        }
        if (right)
        {
            rb.AddForce(transform.right * ForceMultiplyier, ForceMode.VelocityChange);
        }
        if (left)
        {
            rb.AddForce(-transform.right * ForceMultiplyier, ForceMode.VelocityChange);
        }

    
        yield return new WaitForSeconds(ragDollwaitTime);


      
        // A second upward push at the moment the ragdoll takes over; VelocityChange ignores mass.
        rb.AddForce(transform.up * uPForceMultiplyier, ForceMode.VelocityChange);
        DisableRagdoll(true, pos);
        float score = Scores[Random.Range(0, Scores.Length)];
        SE.ShowScoreEffect(score);
        // The same whole number goes to coins and to the level total; the float is truncated, so
        // 350.7 would count as 350.
        GameManager.Instance.SetCoins((int)score);
        GameManager.Instance.LevelScore += (int)score;
        if (useAnimatedCamera)
        {
            Cameraactive(true);
        }
        if (DoOffPlayerControles)
        {
            StartCoroutine(ControllesActive());

        }
        BodyCollidersEnabling(true);
        GameManager.Instance.IsOpponentFall = true;
        yield return new WaitForSeconds(ragDollwaitTime);
        GameManager.Instance.slowMotionEffects();

        SoundPlay();
        yield return new WaitForSeconds(controlleswaitTime * 3f);
        if (useAnimatedCamera)
        {
            Cameraactive(false);
        }




        SetDownState();

        if (Bike)
        {
            Bike.GetComponent<Rigidbody>().isKinematic = false;
        }

        StopCoroutine(ragdollActivation(active, pos));

    }



    /// <summary>
    /// Despite the name, active true turns the ragdoll on: every cached collider is enabled, every
    /// cached rigidbody becomes dynamic, and the animator is switched off so it no longer drives
    /// the bones. Active false reverses the colliders and bodies but leaves the animator as it is.
    /// </summary>
    public void DisableRagdoll(bool active, Transform pos)
    {


        if (Colliders.Length <= 0)
        {
            Colliders = RagdollCharactor.GetComponentsInChildren(typeof(Collider));
        }

        for (int i = 0; i < Colliders.Length; i++)
        {
            ((Collider)Colliders[i]).enabled = active;
        }






        if (Rigidbodys.Length <= 0)
        {
            Rigidbodys = RagdollCharactor.GetComponentsInChildren(typeof(Rigidbody));
        }

        for (int i = 0; i < Rigidbodys.Length; i++)
        {
            ((Rigidbody)Rigidbodys[i]).isKinematic = !active;
        }


        if (active)
        {
            animator.enabled = false;

        }


    }




    /// <summary>
    /// Stopping first makes the chosen clip restart from its beginning; dialouge picks
    /// DialougueClip, otherwise FlyClipClip, and nothing plays while this component is disabled.
    /// </summary>
    void SoundPlay(bool dialouge = false,bool enables=false)
    {

        CharactorSound.Stop();

        if (dialouge)
        {
            CharactorSound.clip = DialougueClip;
        }
        else
        {
            CharactorSound.clip = FlyClipClip;
        }


        if (this.enabled)
        {
            CharactorSound.Play();



        }

        else
        {
            CharactorSound.Stop();
           

        }




    }



    public void BodyCollidersEnabling(bool enable)
    {
        for (int i = 0; i < bodyColliders.Length; i++)
        {
            bodyColliders[i].enabled = enable;
        }

    }







    public void InstentiatingBlood(Vector3 postion, Quaternion rotation)
    {
        Instantiate(BloodObject, postion, rotation);
    }
    /// <summary>
    /// Active true shows HumanCamera and hides PlayerCamera. HumanCamera is detached from its
    /// parent on every call, so it stops moving with this character.
    /// </summary>
    void Cameraactive(bool Active)
    {
        PlayerCamera.SetActive(!Active);
        HumanCamera.SetActive(Active);
        HumanCamera.transform.parent = null;
    }


    IEnumerator ControllesActive()
    {
        // Falls back to this object when Start found no gameHandler or DoOffPlayerControles was
        // off at Start; controls return after controlleswaitTime plus 3 seconds, which is 3.2 with
        // the default.
        if (GH == null || !GH) { GH = GetComponent<gameHandler>(); }

        GH.GamePLayControlesOff();
        yield return new WaitForSeconds(controlleswaitTime + 3f);
        GH.GamePLayControlesOn();

        StopCoroutine(ControllesActive());


    }



    float GetAgentDistanceFromTarget(Transform other)
    {
        return Vector3.Distance(other.position,
            RagdollCharactor.transform.position);
    }

    /// <summary>
    /// Rotates this transform, though the direction is measured from RagdollCharactor; the full 3D
    /// direction is used, so a target above or below tilts the body.
    /// </summary>
    void EnemyLookAtPlayer(Transform other)
    {
      
        Vector3 _direction = (other.position - RagdollCharactor.transform.position).normalized;
        //create the rotation we need to be in to look at the target
        Quaternion _lookRotation = Quaternion.LookRotation(_direction);
        transform.rotation = _lookRotation;
        

    }









    /// <summary>
    /// isTriggered blocks a second hit reaction until TriggerResset runs, 0.2 s after any trigger
    /// entry whatever its tag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {


        if (other.CompareTag(tagToDetect))
        {
            if (!isTriggered)
            {
                animator.SetTrigger(AnimationName);

                if (isLookOnTriggerEnter)
                {
                    EnemyLookAtPlayer(other.gameObject.transform);
                }
               
                SoundPlay(true);

                if (disableAfterEffect)
                {
                    bodyColliders[1].enabled = false;
                }

                isTriggered = true;
              
            }
        }

        // A mirror breaks only while GameManager's isclicekd flag is up, the flag Animatorhandler
        // raises and TriggerManager consumes.
        if (other.CompareTag("mirror"))
        {
            if (GameManager.Instance.isclicekd)
            {
                other.GetComponent<BrokeAbleObject>().Explosion();

            }
        }
        Invoke("TriggerResset", 0.2f);

    }

   

    private void OnTriggerStay(Collider other)
    {
        if (!isUseOnTriggerStay) 
        {

            return;
        }



       
        if (other.CompareTag(tagToDetect))
        {
            // While the player stays inside, the re-entry guard is cleared every physics step.
            isTriggered = false;
          
           
            // Keeps facing the player only while it is farther than maxDistanceTostopLookPlayer,
            // 1.5 by default, and only before the launch.
            if (GetAgentDistanceFromTarget(other.transform) > maxDistanceTostopLookPlayer && !iscalled)
            {
              
                EnemyLookAtPlayer(other.gameObject.transform);
            }

        }

        if (other.CompareTag("mirror"))
        {
            if (GameManager.Instance.isclicekd)
            {
                other.GetComponent<BrokeAbleObject>().Explosion();

            }
        }

    }
    bool isTriggered;
    void TriggerResset()
    {
        isTriggered =false;
        CancelInvoke("TriggerResset");
    }
    void ScoreResset()
    {
    }

/// <summary>
/// Once EnemyHited reaches TotalEnemyToHit, the virtual X button is held and the Player is moved to
/// Destination; SetUpState releases the button 0.5 s later.
/// </summary>
public void SetDownState()
{

        if (GameManager.Instance.EnemyHited>= GameManager.Instance.TotalEnemyToHit )
        {
            CrossPlatformInputManager.SetButtonDown("X");
            Player.position = Destination.position;
            Invoke("SetUpState", 0.5f);


        }

    print("GameManager.Instance.EnemyHited" + GameManager.Instance.EnemyHited);

}


public void SetUpState()
{
    CrossPlatformInputManager.SetButtonUp("X");
    CancelInvoke("SetUpState");
}
}
