/*
 * Alternates a red and a green button in a fixed loop: red shows for three seconds, then green for
 * three, then the coroutine starts a new run of itself. From the second run on, each run first
 * checks whether green was pressed during the previous cycle and logs the result. GreeFunction
 * sets that flag and counts presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RedGreenManager : MonoBehaviour
{

    public Button red,green;
   
    bool IsFirstime = true;
    private bool clicked;
    private int counter = 0;

    void Start()
    {
        StartCoroutine(LogicCalling());
    }

    IEnumerator LogicCalling()
    {

        // Skipped on the first run, because no green window has happened yet. The flag is cleared
        // here, so each cycle needs its own press.
        if (!IsFirstime)
        {

            if (clicked)
            {
                clicked = false;

                print("if");

            }
            else
            {
                print("else GameOver");
            }
        }
        green.gameObject.SetActive(false);
        red.gameObject.SetActive(true);

        yield return new WaitForSeconds(3.0f);

        green.gameObject.SetActive(true);
        red.gameObject.SetActive(false);
        IsFirstime = false;


        yield return new WaitForSeconds(3f);
       
        StopCoroutine(LogicCalling());
        yield return new WaitForSeconds(0.005f);

        // Starting a fresh coroutine lets this one end, so the red and green cycle repeats
        // indefinitely.
        StartCoroutine(LogicCalling());




    }

    public void GreeFunction()
    {
        counter++;
        clicked = true;

        if(counter>= 20)
        {
            
        }
    }
   
    public void RedFunction()
    {
        print("red GameOver");

    }



  

}
