// The game's start. It does the engine's part on the Unity stand-in: registers the game's scenes,
// loads "loading", then takes the player's input from standard input, a line at a time, to its end.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
Application.quitting += () => Environment.Exit(0);
SceneManager.LoadScene("loading");
for (string line; (line = Console.ReadLine()) != null;)
{
    Console.WriteLine("> " + line);
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + e.Message);
    }
}
