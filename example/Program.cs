// The start: registers the scene builders, loads scene 0 and steps frames through a short session.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Print = Console.WriteLine;
        Scenes.Register();
        Host.LoadScene((int)Enums.Scene.Splash);
        Host.Run(3f);
        Console.WriteLine("Loaded level: " + Application.loadedLevel);
        Host.Quit();
    }
}
