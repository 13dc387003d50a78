// The session's modes part, from the map: the first boss race, through the cut scenes before and
// after it and the countdown, to its finish; then an endless run past a milestone until the fuse's
// torch catches the car, and its record saved.
// The stand-in physics has no contacts, so Ride holds both cars on the ground as they would.
using UnityEngine;

public static class ModesSession
{
    public static void Run()
    {
        // The first episode's checkpoints cleared with every star, and the car's top speed tuned.
        foreach (CheckpointData checkpoint in PlayerProgression.Episodes[0].Checkpoints)
        {
            checkpoint.Unlocked = true;
            checkpoint.Objectives.ForEach(objective => objective.Done = true);
        }
        GameInfo.CurrentVehicle.TopSpeedUpgrades = 4;
        Scenes.Print("Boss: episode 1 cleared with " + PlayerProgression.Episodes[0].GetStarsUnlocked() + " stars, top speed tuned, "
            + PlayerProgression.Fuel + " fuel, " + PlayerProgression.Credits + " credits");

        Host.Tap(GameObject.Find("Map Holder/Episode 1/Checkpoint 6"));
        Host.Step();
        Host.Tap(GameObject.Find("Boss Panel/Available Container/Play Button"));
        WaitFor(Enums.Scene.CutScene);
        Host.Run(5f);
        Host.Tap(GameObject.Find("Continue Button"));
        WaitFor(Enums.Scene.Game);

        // Gas is held from the start; both cars wait for the countdown.
        Host.Press(KeyCode.RightArrow);
        for (int i = 0; i < 3; i++)
        {
            Ride(Host.FrameTime);
            Scenes.Print("Boss: countdown " + UIManagerGame.instance.CountdownText.text + ", boss at x " + X(AiCar.instance)
                + ", player at x " + X(Car.instance));
            Ride(1f - Host.FrameTime);
        }
        Ride(3f);
        Scenes.Print("Boss: racing, boss at x " + X(AiCar.instance) + ", player at x " + X(Car.instance) + "; radar: player "
            + Icon("Player Icon") + ", boss " + Icon("Boss Icon"));
        while (GameInfo.CurrentWindow == Enums.Window.Game)
        {
            Ride(Host.FrameTime);
        }
        Host.Release(KeyCode.RightArrow);
        bool won = GameInfo.CurrentWindow != Enums.Window.Dead;
        Scenes.Print("Boss: the race is " + (won ? "won" : "lost") + " at the line, player at x " + X(Car.instance) + ", boss at x "
            + X(AiCar.instance) + "; boss beaten " + PlayerProgression.Episodes[0].BossBeaten + ", credits " + PlayerProgression.Credits
            + ", car 2 bought " + PlayerProgression.Vehicles[1].Bought + ", episode 2 open " + PlayerProgression.Episodes[1].Available);
        if (won)
        {
            WaitFor(Enums.Scene.CutScene);
            Host.Run(5f);
            Host.Tap(GameObject.Find("Continue Button"));
        }
        else
        {
            Host.Run(1f);
            Host.Key(KeyCode.Escape);
        }
        WaitFor(Enums.Scene.Menu);
        Host.Run(2f);
        Scenes.Print("Boss: back in the menu (" + GameInfo.CurrentWindow + ")");

        // A first win shows the car won in the garage, an exit may open tuning; the bottom bar's
        // Next leads on to the map.
        if (GameInfo.CurrentWindow == Enums.Window.Garage)
        {
            Host.Key(KeyCode.Escape);
        }
        if (GameInfo.CurrentWindow != Enums.Window.EpisodeSelector)
        {
            Host.Tap(GameObject.Find("Bottom Bar/Next Button"));
            Host.Run(2f);
        }
        Host.Tap(GameObject.Find("Map Holder/Episode 1/Endless Button"));
        Host.Step();
        Host.Tap(GameObject.Find("Endless Panel/Play Button"));
        WaitFor(Enums.Scene.Game);
        Scenes.Print("Endless: played from the endless dialog, " + PlayerProgression.Fuel + " fuel left");
        Host.Press(KeyCode.RightArrow);
        Ride(Host.FrameTime);
        EndlessMilestone milestone = Object.FindObjectOfType<EndlessMilestone>();
        while (milestone.transform.position.x < 100f)
        {
            Ride(Host.FrameTime);
        }
        Scenes.Print("Endless: the car at x " + X(Car.instance) + ", the milestone " + milestone.MilestoneValue.text + " put up at x "
            + milestone.transform.position.x.ToString("F1") + " on ground laid to x " + GroundEnd().ToString("F0"));
        while (!milestone.WaterSplash.activeSelf)
        {
            Ride(Host.FrameTime);
        }
        Scenes.Print("Endless: the car drove through the milestone at x " + X(Car.instance) + ": splash, the fuse's torch watered");

        // The player brakes to a stop (the stand-in has no friction, so the car is stopped as the
        // brakes would) and the fuse's torch comes for the car.
        Host.Release(KeyCode.RightArrow);
        Ride(Host.FrameTime);
        Car.instance.rigidbody2D.velocity = Vector2.zero;
        while (!GameManager.IsDead)
        {
            Ride(Host.FrameTime);
        }
        Scenes.Print("Endless: stopped at x " + X(Car.instance) + ", the torch caught the car; record "
            + GameInfo.CurrentEpisodeData.EndlessScore.ToString("F1") + " (distance from x 45)");
        Host.Run(1f);
        Host.Key(KeyCode.Escape);
        WaitFor(Enums.Scene.Menu);
        Host.Run(2f);
        Scenes.Print("Endless: back in the menu (" + GameInfo.CurrentWindow + "), episode 1 saved as " + PlayerPrefs.GetString("EPISODES").Split(';')[0]
            + " (available, boss beaten, endless record)");
    }

    /// <summary>
    /// Steps frames while the ground carries the player's car (LevelSession.Ride) and the boss: its
    /// body stands upright 1 above the ground, its tires beside it as the joints hold them.
    /// </summary>
    public static void Ride(float seconds)
    {
        for (int i = Mathf.CeilToInt(seconds / Host.FrameTime - 1e-4f); i > 0; i--)
        {
            LevelSession.Ride(Host.FrameTime);
            AiCar boss = AiCar.instance;
            if (boss == null)
            {
                continue;
            }
            float x = boss.transform.position.x;
            boss.transform.position = new Vector3(x, Ground(x) + 1f, 0f);
            boss.transform.rotation = Quaternion.identity;
            Rigidbody2D body = boss.rigidbody2D;
            body.velocity = new Vector2(body.velocity.x, 0f);
            body.angularVelocity = 0f;
            Hold(boss.transform.parent.FindChild("Front Tire"), body, 1.1f);
            Hold(boss.transform.parent.FindChild("Rear Tire"), body, -1.1f);
        }
    }

    private static void Hold(Transform tire, Rigidbody2D body, float x)
    {
        tire.position = body.transform.position + new Vector3(x, -0.5f, 0f);
        tire.rigidbody2D.velocity = body.velocity;
    }

    private static float Ground(float x)
    {
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(new Vector2(x, 100f), -Vector2.up, 200f))
        {
            if (hit.collider.CompareTag("terrain"))
            {
                return hit.point.y;
            }
        }
        return 0f;
    }

    private static void WaitFor(Enums.Scene scene)
    {
        while (Application.loadedLevel != (int)scene)
        {
            Host.Step();
        }
    }

    private static string X(Component car)
    {
        return car.transform.position.x.ToString("F1");
    }

    // Where the terrain laid so far ends.
    private static float GroundEnd()
    {
        float end = 0f;
        foreach (GameObject piece in GameObject.FindGameObjectsWithTag("terrain"))
        {
            end = Mathf.Max(end, piece.GetComponent<Collider2D>().bounds.max.x);
        }
        return end;
    }

    private static string Icon(string name)
    {
        return GameObject.Find("InGame Top Bar/Radar/" + name).transform.localPosition.x.ToString("F2");
    }
}
