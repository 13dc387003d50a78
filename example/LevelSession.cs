// The session's level part, from the map: checkpoint 1 driven with the remote's keys, its tokens, a
// flip over a crest, the finish and the victory window, then the back key to the menu with the
// rewards saved; then episode 5's first checkpoint with its sack. The stand-in physics has no
// contacts, so Ride holds the car on the ground as they would.
using UnityEngine;

public static class LevelSession
{
    public static void Run()
    {
        Scenes.Print("Level: checkpoint 1 from the map, " + PlayerProgression.Fuel + " fuel, " + PlayerProgression.Credits + " credits");
        Play("Episode 1/Checkpoint 1");
        Scenes.Print("Level: the car is on the start, " + PlayerProgression.Fuel + " fuel left");

        Host.Press(KeyCode.RightArrow);
        RideTo(50f);
        Scenes.Print("Level: gas held to x 50, tokens " + GameEvents.instance.TokenCount + ", time " + Text("InGame Top Bar/Timer Text"));
        RideTo(90f);
        Host.Release(KeyCode.RightArrow);

        // The crest throws the car up; gas in the air tips it over backwards.
        Car.instance.rigidbody2D.velocity += new Vector2(0f, 9f);
        Ride(0.2f);
        Host.Press(KeyCode.RightArrow);
        Ride(0.05f);
        Host.Release(KeyCode.RightArrow);
        while (CarInfo.isFrontAir || CarInfo.isRearAir)
        {
            Ride(Host.FrameTime);
        }
        Scenes.Print("Level: landed after " + GameEvents.FlipCount + " flips, air score " + UIManagerGame.instance.AirScoreText.text
            + ", spin score " + UIManagerGame.instance.SpinScoreText.text + ", experience " + GameEvents.instance.ExperienceCount);

        GasToVictory();
        Ride(1f);
        Scenes.Print("Level: finished in " + Text("Victory Panel/Time Text") + ", objectives " + Text("Victory Panel/Objectives Text")
            + ", credits won " + Text("Victory Panel/Rewards Container/Credits Text") + ", checkpoint 2 unlocked: "
            + PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);

        // Episode 5 is opened for the session's shipment part; the map shows it on the way back.
        PlayerProgression.Episodes[4].Available = true;
        PlayerProgression.Episodes[4].Checkpoints[0].Unlocked = true;
        BackToTheMenu();
        Scenes.Print("Level: back in the menu (" + GameInfo.CurrentWindow + ") with " + PlayerProgression.Credits + " credits, saved "
            + PlayerPrefs.GetString("CREDITS") + "; best time " + PlayerProgression.Episodes[0].Checkpoints[0].BestTime.GetClockFormat(Enums.ClockFormat.Basic));
    }

    /// <summary>
    /// Episode 5's first checkpoint, opened by Run, driven to its finish with the sack
    /// the car carries; then the back key to the menu.
    /// </summary>
    public static void Shipment()
    {
        Scenes.Print("Shipment: checkpoint 1 of episode 5 from the map");
        Play("Episode 5/Checkpoint 1");
        Scenes.Print("Shipment: " + SackCounter.instance.SackCount + " sack aboard");
        GasToVictory();
        Scenes.Print("Shipment: finished with " + SackCounter.instance.SackCount + " sack aboard, sack objective done: "
            + PlayerProgression.Episodes[4].Checkpoints[0].Objectives.Find(objective => objective is BallSack).Done);
        BackToTheMenu();
    }

    // A checkpoint from the map, through its level dialog's play button into the game scene.
    private static void Play(string checkpoint)
    {
        Host.Tap(GameObject.Find("Map Holder/" + checkpoint));
        Host.Step();
        Host.Tap(GameObject.Find("Level Panel/Play Button"));
        while (Application.loadedLevel != (int)Enums.Scene.Game)
        {
            Host.Step();
        }
        Ride(1f);
    }

    private static void GasToVictory()
    {
        Host.Press(KeyCode.RightArrow);
        while (GameInfo.CurrentWindow != Enums.Window.Victory)
        {
            Ride(Host.FrameTime);
        }
        Host.Release(KeyCode.RightArrow);
    }

    private static void BackToTheMenu()
    {
        Host.Key(KeyCode.Escape);
        while (Application.loadedLevel != (int)Enums.Scene.Menu)
        {
            Host.Step();
        }
        Host.Run(2f);
    }

    /// <summary>
    /// Steps frames while the ground carries the car: at or below the ground it stands upright on
    /// its wheels and stops falling, as the physics' contacts would hold it.
    /// </summary>
    public static void Ride(float seconds)
    {
        for (int i = Mathf.CeilToInt(seconds / Host.FrameTime - 1e-4f); i > 0; i--)
        {
            Host.Step();
            Car car = Car.instance;
            if (car == null)
            {
                continue;
            }
            Vector3 position = car.transform.position;
            foreach (RaycastHit2D hit in Physics2D.RaycastAll(new Vector2(position.x, 100f), -Vector2.up, 200f))
            {
                if (!hit.collider.CompareTag("terrain"))
                {
                    continue;
                }
                // The tires stand 1 below the car's centre.
                if (position.y <= hit.point.y + 1f)
                {
                    car.transform.position = new Vector3(position.x, hit.point.y + 1f, position.z);
                    car.transform.rotation = Quaternion.identity;
                    car.rigidbody2D.velocity = new Vector2(car.rigidbody2D.velocity.x, 0f);
                    car.rigidbody2D.angularVelocity = 0f;
                }
                break;
            }
        }
    }

    private static void RideTo(float x)
    {
        while (Car.instance.transform.position.x < x)
        {
            Ride(Host.FrameTime);
        }
    }

    private static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<TextMesh>().text;
    }
}
