using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the program: a new host, the game's statics as at start-up and an empty
// PlayerPrefs folder.
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Scenes.Register();
    }

    protected readonly string PrefsFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Host.PrefsFolder = PrefsFolder;
        StartProgram();
    }

    // Quits the program (PlayerPrefs are saved) and starts it again with the same PlayerPrefs folder.
    protected void Restart()
    {
        Host.Quit();
        StartProgram();
    }

    static void StartProgram()
    {
        Host.Reset();
        foreach (Type type in typeof(GameInfo).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            if (type.TypeInitializer == null) continue;
            DynamicMethod initializer = new DynamicMethod("Init", null, Type.EmptyTypes, typeof(GameTest).Module, true);
            ILGenerator il = initializer.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            ((Action)initializer.CreateDelegate(typeof(Action)))();
        }
    }

    // Steps frames until the scene has loaded.
    protected static void StepTo(Enums.Scene scene)
    {
        for (int i = 0; i < 300 && Application.loadedLevel != (int)scene; i++)
            Host.Step();
        Assert.Equal((int)scene, Application.loadedLevel);
    }

    protected static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextMesh>().text;
    }

    public void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(PrefsFolder)) Directory.Delete(PrefsFolder, true);
    }
}
