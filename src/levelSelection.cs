/*
 * Shows level buttons across two animated panels and opens on the panel that holds the current
 * level. Every button beyond the unlocked count is covered with a lock image. Next and Previous
 * swap the panels with animator triggers. Picking a level stores it in GameManager and starts the
 * async gameplay load.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour
{


    public Button PreviousButton;
    public Button NextButton;

    public Transform LevelPanel1;
    public Transform LevelPanel2;
    public Transform ObjectivePanel;

    //Scene Management

    public Transform LoadAsynScreen;

    public GameObject[] LockImages;
    private Animator anim1;
    private Animator anim2;


    public float AnimaSpeed = 0.5f;

    // Use this for initialization
    void OnEnable()
    {
        // Ensures at least one level is unlocked before the locks are drawn.
        if (GameManager.Instance.GetLevelUnlock() < 1)
        {
            GameManager.Instance.SetLevelUnlock();
        }

        anim2 = LevelPanel2.GetComponent<Animator>();
        anim1 = LevelPanel1.GetComponent<Animator>();



        // Current levels above 5 open on the second panel; levels 5 and below open on the first.
        if (GameManager.Instance.CurrentLevelNumber > 5)
        {
            NextLevel();
        }
        else
        {
            PreviousLevel();
        }

        for (int i = 0; i < LockImages.Length; i++)
        {
            // Index i stays unlocked while it is below the unlock count: with 3 unlocked, lock
            // images 0 to 2 are hidden and the rest are shown.
            if (i < GameManager.Instance.GetLevelUnlock())
            {
                LockImages[i].SetActive(false);

            }
            else
            {
                LockImages[i].SetActive(true);
            }
        }

    }

    public void NextLevel()
    {
        // Only one direction is enabled at a time, matching the panel on screen.
        NextButton.interactable = false;
        PreviousButton.interactable = true;
        anim2.SetTrigger("ShowLevelPanel");
        anim1.SetTrigger("HideLevelPanel");


    }

    public void PreviousLevel()
    {

        NextButton.interactable = true;
        PreviousButton.interactable = false;

        anim2.SetTrigger("HideLevelPanel");
        anim1.SetTrigger("ShowLevelPanel");


    }



    public void LevelSelect(int LevelNumber)
    {
        GameManager.Instance.CurrentLevelNumber = LevelNumber;
        Next();
    }

    public void Next()
    {
        // The loading screen must be active before GamePlay is called, because its coroutine
        // cannot start on an inactive object.
        LoadAsynScreen.gameObject.SetActive(true);
        LoadAsynScreen.GetComponent<AsynLoadingScreen>().GamePlay();

    }

}
