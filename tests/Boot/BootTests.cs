/*
 * Checks the boot sequence: 1.1 seconds into the splash, its first image is hidden and the scene
 * stays loaded; 1.1 seconds later the menu loads and SplashScreen is gone.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void SplashHidesItsImagesOneByOneThenHandsOverToTheMenu()
    {
        Host.LoadScene((int)Enums.Scene.Splash);
        GameObject first = GameObject.Find("Splash Image 0");

        Host.Run(1.1f);
        Assert.False(first.activeSelf);
        Assert.Equal((int)Enums.Scene.Splash, Application.loadedLevel);

        Host.Run(1.1f);
        Assert.Equal((int)Enums.Scene.Menu, Application.loadedLevel);
        Assert.Null(GameObject.Find("SplashScreen"));
    }
}
