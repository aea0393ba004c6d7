/*
 * Serializable helper holding the daily bonus table, with the last reward time kept in PlayerPrefs
 * under PlayDate. DailyPrefsChecking seeds that key, IsDayComplete reports whether a full day has
 * passed since it, and GiveReward pays the bonus for a day number and resets the stored time to
 * now. The time is stored and parsed as text through Convert using the current culture, so both
 * must use the same format.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class DailyReward 
{

    public int[] DailyBonus;



    /// <summary>
    /// Only the first run stores the date; GiveReward moves it on to the day of each reward.
    /// </summary>
    public void DailyPrefsChecking()
    {


        if (!PlayerPrefs.HasKey("PlayDate"))
        {
            PlayerPrefs.SetString("PlayDate",Convert.ToString(System.DateTime.Now));
        }



    }


    public bool IsDayComplete()
    {

        // TimeSpan.Days counts whole days only: 23 hours gives 0 and false, and 25 hours gives 1
        // and true.
        if (DifferenceChecking().Days > 0)
        {


            return true;
        }
        else
        {
            return false;
        }
    }


    public TimeSpan DifferenceChecking()
    {


        // DailyPrefsChecking must have run first so that PlayDate exists.
        DateTime oldDate = Convert.ToDateTime(PlayerPrefs.GetString("PlayDate"));

        DateTime newDate = DateTime.Now;

        return newDate.Subtract(oldDate);
    }


    /// <summary>
    /// Days 1 to 7 give DailyBonus[0] to [6]; other days give nothing but still play the sound.
    /// Day 7 needs seven entries.
    /// </summary>
    public void GiveReward(int day, Text rewardText)
    {
        switch (day)
        {
            case 1:
                rewardText.text = DailyBonus[0].ToString();
                GameManager.Instance.SetCoins(DailyBonus[0]);
                break;

            case 2:
                rewardText.text = DailyBonus[1].ToString();
                GameManager.Instance.SetCoins(DailyBonus[1]);
                break;
            case 3:
                rewardText.text = DailyBonus[2].ToString();
                GameManager.Instance.SetCoins(DailyBonus[2]);
                break;
            case 4:
                rewardText.text = DailyBonus[3].ToString();
                GameManager.Instance.SetCoins(DailyBonus[3]);
                break;
            case 5:
                rewardText.text = DailyBonus[4].ToString();
                GameManager.Instance.SetCoins(DailyBonus[4]);
                break;
            case 6:
                rewardText.text = DailyBonus[5].ToString();
                GameManager.Instance.SetCoins(DailyBonus[5]);
                break;
            case 7:
                rewardText.text = DailyBonus[6].ToString();
                GameManager.Instance.SetCoins(DailyBonus[6]);
                break;




        }

        // Resetting the stored time restarts the wait from the moment of claiming, not from the
        // previous reward's time.
        PlayerPrefs.SetString("PlayDate",Convert.ToString(System.DateTime.Now));
        SoundManager.instance.RandomePicsound();
    }

}
