// The start: registers the scene builders, boots from scene 0 (the splash) and steps frames through a short
// scripted session: the menu, a level, a boss race and an endless run.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        // The scripted session plays a new player: it saves in a folder of its own unless PLAYERPREFS_DIR names one.
        if (Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") == null)
            Host.PrefsFolder = Path.Combine(Path.GetTempPath(), "game-session-" + Guid.NewGuid().ToString("N"));
        Console.WriteLine("Saved data: " + Host.PrefsFolder);
        Scenes.Print = Console.WriteLine;
        Scenes.Register();
        Task session = Task.Run(() =>
        {
            MenuSession.Run();
            LevelSession.Run();
            LevelSession.Shipment();
            ModesSession.Run();
            Host.Quit();
        });
        if (session.Wait(TimeSpan.FromMinutes(2))) return 0;
        Console.WriteLine("The session stalled in " + Application.loadedLevel + " (" + GameInfo.CurrentWindow + ")");
        return 1;
    }
}
