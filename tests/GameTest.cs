// The jobs run in the example's scenes on the stand-in engine, which is one static world: tests run
// one at a time, each from empty PlayerPrefs and a fresh GameManager.
using System;
using System.IO;
using System.Reflection;
using Billing;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    /// <summary>
    /// Registers the scenes once, before the first test of any derived class runs.
    /// </summary>
    static GameTest() => Scenes.Register();

    protected GameTest()
    {
        // Also clears GameManager's private static instance by reflection and sets every public
        // static bool field of MyAdsHandler to false, so nothing one test leaves behind carries
        // into the next.
        PlayerPrefs.DeleteAll();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        foreach (var flag in typeof(MyAdsHandler).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (flag.FieldType == typeof(bool)) flag.SetValue(null, false);
        }
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // By default Unity Ads are ready and finish while AppLovin, Vungle and payment are off; a
        // test changes these to pick another outcome.
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        AppLovin.ready = Vungle.ready = Store.paid = false;
    }

    protected static GameManager GM => GameManager.Instance;

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // Two frames of 1/60 s let the new scene run before a test looks at it.
        Frames(2);
    }

    protected static GameMainMenu Menu()
    {
        Load(Scenes.MainMenu);
        return Find<GameMainMenu>();
    }

    protected static gameHandler Play(int level)
    {
        // The level is chosen before loading, so the gameplay scene comes up with that level.
        GM.CurrentLevelNumber = level;
        Load(Scenes.GamePlay);
        return Find<gameHandler>();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(1f / 60);
    }

    protected static void Do(params string[] lines) => Array.ForEach(lines, Host.Run);
    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static GameObject Obj(string name) => GameObject.Find(name);
    protected static string Coins(GameObject panel) => panel.transform.Find("Uper panel/coins/coins text").GetComponent<Text>().text;

    /// <summary>
    /// Captures what the action writes to the console, restoring the previous writer even if the
    /// action throws.
    /// </summary>
    protected static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
