/*
 * Player-side attack and effect controller. Each attack method does nothing while GameManager's
 * isclicekd flag is up; otherwise it arms one hit collider, fires the matching animator trigger
 * and schedules collidersEnablingOff to disarm them all after colliderWaitTime. SlowMotionEfect
 * drops the time scale at once, and Update raises it back to 1 at a pace set by
 * SlowmotionDownRate. IntentiatePrefab swaps the player for a copy made hidden in Start and points
 * the third-person camera at that copy's first child.
 */
using UnityEngine;



public class CustomPlayerComtroller : MonoBehaviour
{


    public GameObject Player;
    public GameObject playerPrefab;
    public GameObject MirrorPrefab;

    public float colliderWaitTime = 0.3f;
    /// <summary>
    /// Index 0 serves push and punch, 1 serves kick and 2 serves attack, so at least three entries
    /// are needed.
    /// </summary>
    public BoxCollider[] colliders;
    public GameObject WaterBubble;
    public float SlowmotionFactor=0.5f;
    public float SlowmotionDownRate=2;
    public string tagToDetect = "painsound";
    bool isSlowmotionTrue;
    // Use this for initialization
    Animator anim;

    GameObject prefb;

    void Start()
    {

        prefb = Instantiate(playerPrefab, Player.transform.position, Player.transform.rotation);
        prefb.SetActive(false);
        anim = GetComponent<Animator>();

        collidersEnablingOff();


    }
    float time;
    void Update()
    {

        if (isSlowmotionTrue)
        {

            // Adds 1/SlowmotionDownRate per real second; with factor 0.5 and rate 2 the scale
            // climbs 0.5 per second and is back at 1 after one real second. Unscaled time keeps
            // the recovery from being slowed by the effect itself.
            Time.timeScale +=(1f / SlowmotionDownRate) * Time.unscaledDeltaTime;

            if (Time.timeScale >= 1f)
            {

                Time.timeScale = 1f;
                // The physics step returns to 0.02 together with the scale, undoing the scaling
                // set in SlowMotionEfect.
                Time.fixedDeltaTime = 0.02f;
                isSlowmotionTrue = false;
            }



        }
       

    }



    public void IntentiatePrefab()
    {



        Player.SetActive(false);

        prefb.SetActive(true);

        // The copy takes the player's pose after the player is hidden; an inactive object still
        // keeps its transform.
        prefb.transform.position = Player.transform.position;
        prefb.transform.rotation = Player.transform.rotation;
        Invector.vCamera.vThirdPersonCamera.instance.currentTarget = prefb.transform.GetChild(0).transform;
     
    }






    public void PuhAnimation()
    {
        if (GameManager.Instance.isclicekd)
        {

            return;
        }



        colliders[0].enabled = true;
        anim.SetTrigger("push");
        Invoke("collidersEnablingOff", colliderWaitTime);

    }



    public void KickAnimation()
    {
        if (GameManager.Instance.isclicekd)
        {

            return;
        }

        colliders[1].enabled = true;
        anim.SetTrigger("kick");
        Invoke("collidersEnablingOff", colliderWaitTime);

    }


    public void PunchAnimation()
    {
        if (GameManager.Instance.isclicekd)
        {

            return;
        }
        colliders[0].enabled = true;
        anim.SetTrigger("punch");
        Invoke("collidersEnablingOff", colliderWaitTime);

    }


    public void AttackhAnimation()
    {
        if (GameManager.Instance.isclicekd)
        {

            return;
        }
        colliders[2].enabled = true;
        anim.SetTrigger("attack");
          
        // The attack move keeps its collider armed half a second longer than the others.
        Invoke("collidersEnablingOff", colliderWaitTime + 0.5f);

    }


    public void SlowMotionEfect()
    {

        isSlowmotionTrue = true;

        Time.timeScale =SlowmotionFactor; 
        // The physics step shrinks with the scale, to 0.01 at factor 0.5, so slowed motion stays
        // smooth.
        Time.fixedDeltaTime = Time.timeScale * 0.02f;

    }




    void collidersEnablingOff()
    {


        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = false;
        }

        // Cancels every pending call by this name, so after rapid attacks the first timer to
        // expire disarms all colliders and the later timers are dropped.
        CancelInvoke("collidersEnablingOff");
    }




    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag(tagToDetect))
        {

            SoundManager.instance.RandomePainsound();

        }


        // Unlike CharacterStuntManager, a mirror touched by the player breaks without checking
        // isclicekd.
        if (other.CompareTag("mirror"))
        {

                other.GetComponent<BrokeAbleObject>().Explosion();
            
        }
    }


    public void WaterBubbleOn() {

        WaterBubble.SetActive(true);
    }
    public void WaterBubbleOff() {

        WaterBubble.SetActive(false);
    }



}
