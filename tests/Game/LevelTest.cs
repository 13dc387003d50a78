using UnityEngine;

// A test that plays checkpoint 1 as a returning player does: from the map, through the preloader into
// the game scene as the example builds it. LevelSession.Ride holds the car on the ground.
public abstract class LevelTest : MenuSceneTest
{
    protected static void OpenMap()
    {
        OpenMainMenu();
        Tap("Bottom Bar/Next Button");
        Host.Run(2f);
    }

    // Checkpoint 1 played from the map, up to its first second.
    protected static void PlayCheckpoint1()
    {
        Host.Tap(GameObject.Find("Map Holder/Episode 1/Checkpoint 1"));
        Host.Step();
        Host.Tap(GameObject.Find("Level Panel/Play Button"));
        StepTo(Enums.Scene.Game);
        LevelSession.Ride(1f);
    }

    // A key of the remote, pressed for a frame.
    protected static void Key(KeyCode key)
    {
        Host.Press(key);
        LevelSession.Ride(Host.FrameTime);
        Host.Release(key);
        LevelSession.Ride(Host.FrameTime);
    }

    // The car on the ground at x, at the given speed, as if it had driven there.
    protected static void Park(float x, float speed = 0f)
    {
        Car.instance.transform.position = new Vector3(x, 0f, 0f);
        Car.instance.rigidbody2D.velocity = new Vector2(speed, 0f);
        LevelSession.Ride(Host.FrameTime);
    }
}
