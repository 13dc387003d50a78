// Builds a boss race in the game scene: the course, a long hill to the finish line, and the boss at
// the start behind the player's car. The boss is one root that FinishLine knows by its name: the
// body with its AI (AiCar, AiBossBase) and two wheel joints, its tires beside it and its driver on
// top. Laid out like the player's car: tires 0.5 below the body's centre and 1.1 to each side.
using UnityEngine;
using static Scenes;

public static class BossRaceBuilder
{
    // The hill's length; the finish block after it is the game scene's.
    private const int HillLength = 300;

    public static void Build()
    {
        Scenes.Print("Boss race of " + GameInfo.CurrentEpisodeData.Code);
        GameSceneBuilder.Hill(HillLength);
        Boss();
    }

    private static void Boss()
    {
        GameObject boss = new GameObject("Boss");
        GameObject body = Child(boss, "Boss Car");
        body.transform.position = new Vector3(1.5f, 1, 0);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.8f);
        // Joint 0 holds the front wheel.
        body.AddComponent<WheelJoint2D>();
        body.AddComponent<WheelJoint2D>();
        body.AddComponent<AiCar>().centerOfMass = Child(body, "Center Of Mass").transform;
        body.AddComponent<AiCarInfo>();
        body.AddComponent<AiCarBody>();
        body.AddComponent<AiBossBase>();
        Tire(boss, "Front Tire", "front_tire_ai", 2.6f);
        Tire(boss, "Rear Tire", "rear_tire_ai", 0.4f);

        GameObject driver = Child(body, "Boss Driver");
        driver.transform.localPosition = new Vector3(0, 0.4f, 0);
        GameObject head = Child(driver, "Boss Head");
        head.transform.localPosition = new Vector3(0, 1, 0);
        head.AddComponent<Rigidbody2D>().isKinematic = true;
        head.AddComponent<CircleCollider2D>().radius = 0.4f;
        AiHead aiHead = head.AddComponent<AiHead>();
        aiHead.dude = driver.AddComponent<AiDude>();
        aiHead.hitParticle = Child(head, "Hit Particle");
        aiHead.hitParticle.AddComponent<ParticleSystem>();

        // The fifth episode's boss drives with a harvester, which its AI moves between layers.
        if (GameInfo.CurrentEpisode == 5)
        {
            Child(boss, "Harvester");
        }
    }

    private static void Tire(GameObject boss, string name, string tag, float x)
    {
        GameObject tire = Child(boss, name);
        tire.tag = tag;
        tire.transform.position = new Vector3(x, 0.5f, 0);
        tire.AddComponent<Rigidbody2D>();
        tire.AddComponent<CircleCollider2D>().sharedMaterial = new PhysicsMaterial2D();
        tire.AddComponent<AiTire>();
    }

}
