/*
 * Fills a progress image over maxtime seconds, then loads LoadingSceneName synchronously, once;
 * isLoaded prevents a second load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {

    public Text LoadingText;
    public Image SliderImg;
        
    public float maxtime;
 

    public  string LoadingSceneName = "mainMenu";

    bool isLoaded;

    public float time = 0.1f;
    
    void Awake () {

        // deltaTime scales with timeScale, so a game left paused would never fill the bar.
        Time.timeScale = 1;
	}
	
	void Update () {
           
        if (!isLoaded)
        {
            if (time > maxtime)
            {
                SceneManager.LoadScene(LoadingSceneName);
                isLoaded = true;
            }
            else
            {
                time += Time.deltaTime;
                SliderImg.fillAmount = time / maxtime;
                // With maxtime 3 and time 1.5, the fill is 0.5 and the label reads "50 %".
                LoadingText.text = Mathf.RoundToInt(SliderImg.fillAmount * 100) + " %";
            }
        }
    }





}
