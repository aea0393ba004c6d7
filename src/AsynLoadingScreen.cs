/*
 * Shows a loading overlay while a scene loads in the background, and drives a fill image and a
 * percentage label from the load's progress. The three public entry points all start the same
 * coroutine, and they share the one AsyncOperation field. The coroutine holds scene activation
 * back until loading reaches its ready point, then lets the new scene switch in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AsynLoadingScreen : MonoBehaviour
{

    public Image LoadingImage;
    public Text LoadingPercentageText;
    public string LoadingSceneMainMenu = string.Empty;

    public string GamePlaySceneName = string.Empty;


    /// <summary>
    /// The object must already be active when any entry point is called, because Unity does not
    /// start a coroutine on an inactive object; the SetActive(true) inside the coroutine only runs
    /// after it has started.
    /// </summary>
    public void LoadMainMenu()
    {
        StartCoroutine(AsynchronousLoad(LoadingSceneMainMenu,false));
    }


    public void GamePlay()
    {
        
        StartCoroutine(AsynchronousLoad(GamePlaySceneName,false));
    }

    public void Reload()
    {
        
        StartCoroutine(AsynchronousLoad(GamePlaySceneName,true));
    }
 
  
    AsyncOperation ao;
    IEnumerator AsynchronousLoad(string scene,bool isReload)
    {
        this.gameObject.SetActive(true);
     

        if (isReload)
        {
            // Reload ignores the scene argument and reloads whichever scene is active now, by
            // build index.
            ao = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            ao = SceneManager.LoadSceneAsync(scene);
        }
       ao.allowSceneActivation = false;


        while (!ao.isDone)
        {
            // Progress stops at 0.9 while activation is held back, so dividing by 0.9 fills the
            // whole bar: a progress of 0.45 gives 0.5, shown as 50%.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            LoadingImage.fillAmount = progress;
            LoadingPercentageText.text = Mathf.FloorToInt(progress *100).ToString() + "%";
             

            if(ao.progress == 0.9f)
            {
                ao.allowSceneActivation = true;
            }

           
            yield return null;
        }
    }


    float randomDecrease()
    {
        return Mathf.MoveTowards(1,0,Time.deltaTime);
    }
}
