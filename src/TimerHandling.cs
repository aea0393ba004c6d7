/*
 * Counts Totalime down each frame and shows it as a minutes:seconds label. Once the time reaches
 * zero, it calls SHowLevelFail on the gameHandler of the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerHandling : MonoBehaviour
{

    private int Minutes;
    private int Seconds;
    public Text m_text;
    public float Totalime;
    private float  CurrentTime;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Totalime > 0)
        {
           

            Totalime -= Time.deltaTime;


            Minutes = GetLeftMinutes();
        Seconds = GetLeftSeconds();

        // For example, 125.4 seconds left gives 2 minutes and 5 seconds, shown as "02:05".
        m_text.text = string.Format("{0:D2}:{1:D2}", Minutes, Seconds);
        }else

        {
            
            m_text.text = string.Format("{0:D2}:{1:D2}", "00" , "00" );
            // Runs on every frame while Totalime stays at or below zero, and it requires a
            // gameHandler component on this GameObject.
            GetComponent<gameHandler>().SHowLevelFail();
        }
    }
    private float GetInitialTime()
    {
        return (Minutes * 60 + Seconds);
    }
    private int GetLeftMinutes()
    {
        return Mathf.FloorToInt(Totalime / 60);
    }
    private int GetLeftSeconds()
    {
        return Mathf.FloorToInt(Totalime % 60);
    }

}
