using UnityEngine;

// A test that starts in the menu scene as the example builds it, with a player past the prologue.
public abstract class MenuSceneTest : GameTest
{
    protected const string FuelText = "Top Bar/Top Left Container/Fuel Button/Fuel Container/Fuel Text";

    // Play on the start screen, then close the sign-in board that the first main menu of a day opens.
    protected static void OpenMainMenu()
    {
        Host.LoadScene((int)Enums.Scene.Menu);
        Host.Step(3);
        PlayerProgression.TutorialCompleted = true;
        Tap("Curtain/Content/Play Button");
        Tap("Sign in Panel/Close Button");
    }

    protected static void Tap(string path)
    {
        Host.Tap(GameObject.Find(path));
        Host.Step();
    }
}
