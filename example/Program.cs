// The start: registers the scene builders, boots from scene 0 (the splash) and steps frames through a short
// scripted session: the menu, a level, a boss race and an endless run.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Print = Console.WriteLine;
        Scenes.Register();
        MenuSession.Run();
        LevelSession.Run();
        ModesSession.Run();
        Host.Quit();
    }
}
