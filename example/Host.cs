// The engine's part of the input: buttons, frames, trigger contacts and the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One line of input: "Type.Method [arg]", "wait S", "touch A B" or "show".
    /// </summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                Touch(words[1], words[2]);
                break;
            case "show":
                Show();
                break;
            default:
                Press(words[0], words.ElementAtOrDefault(1));
                break;
        }
    }

    /// <summary>Runs the frames of the given game time, 60 a second.</summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1f / 60);
    }

    /// <summary>Calls a public method on the scene's active component of that type.</summary>
    public static void Press(string command, string arg)
    {
        int dot = command.LastIndexOf('.');
        var type = typeof(GameMainMenu).Assembly.GetTypes().FirstOrDefault(t => t.Name == command.Substring(0, Math.Max(dot, 0)))
            ?? throw new ArgumentException("No script type in " + command);
        var target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("No active " + type.Name);
        var method = type.GetMethod(command.Substring(dot + 1)) ?? throw new ArgumentException("No method " + command);
        var parameter = method.GetParameters().FirstOrDefault();
        object value = parameter is null ? null
            : parameter.ParameterType == typeof(PointerEventData)
                ? new PointerEventData { delta = new Vector2(float.Parse(arg, CultureInfo.InvariantCulture), 0) }
                : Convert.ChangeType(arg, parameter.ParameterType, CultureInfo.InvariantCulture);
        try
        {
            method.Invoke(target, parameter is null ? null : new[] { value });
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    /// <summary>
    /// What the physics engine does when two enabled colliders meet: each object gets
    /// OnTriggerEnter with the other's collider.
    /// </summary>
    public static void Touch(string a, string b)
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        var one = first?.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
        var two = second?.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
        if (one is null || two is null)
        {
            Console.WriteLine("No contact between " + a + " and " + b);
            return;
        }
        second.SendMessage("OnTriggerEnter", one);
        first.SendMessage("OnTriggerEnter", two);
    }

    /// <summary>Prints the active objects as an indented tree, each Text with its text.</summary>
    public static void Show()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) Print(root.transform, 1);
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        var text = t.GetComponent<Text>();
        Console.WriteLine(new string(' ', 2 * depth) + t.gameObject.name + (text is null ? "" : ": \"" + text.text + "\""));
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
    }
}
