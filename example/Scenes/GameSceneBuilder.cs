// Builds the game scene: the managers, the camera, the player's car with its driver, the in-level GUI
// that the remote drives, and the course: a boss race, an endless course, or a checkpoint's (the
// tutorial's on the first launch). The car wears the look that the menu handed over under
// "Car Deliverer"; the driver is the character's prefab, loaded by its path, with its parts set here.
using UnityEngine;
using static Scenes;

public static class GameSceneBuilder
{
    // The hill's length and the finish block's width: RalvarexGenerator.Length is their sum.
    private const int HillLength = 200;
    private const int FinishWidth = 20;

    public static void Build()
    {
        Scenes.Print("Game scene");

        new GameObject("Game Events").AddComponent<GameEvents>();
        FontManager fontManager = new GameObject("Font Manager").AddComponent<FontManager>();
        fontManager.DefaultFont = new Font();
        SoundManager();
        MainCamera();
        Car car = PlayerCar();
        // Before the tutorial's manager, which switches it off once it has started.
        new GameObject("Stats Counter").AddComponent<StatsCounter>();
        Gui(car);

        if (GameInfo.BossBattle) BossRaceBuilder.Build();
        else if (GameInfo.EndlessLevel) EndlessCourseBuilder.Build();
        else Course();
    }

    // ---------------------------------------------------------------
    // Managers, camera, car
    // ---------------------------------------------------------------

    private static void SoundManager()
    {
        GameSoundManager sound = new GameObject("Game Sound Manager").AddComponent<GameSoundManager>();
        sound.GameMusic = Sound("event:/Game/Music");
        sound.AirScoreSound = Sound("event:/Game/AirScore");
        sound.BodyHitSound = Sound("event:/Game/BodyHit");
        sound.ChingSound = Sound("event:/Game/Ching");
        sound.ClickSound = Sound("event:/Game/Click");
        sound.CountDownSound = Sound("event:/Game/CountDown");
        sound.DestructableSound = Sound("event:/Game/Destructable");
        sound.FanfareSound = Sound("event:/Game/Fanfare");
        sound.FlipScoreSound = Sound("event:/Game/FlipScore");
        sound.MetalBoardClankSound = Sound("event:/Game/MetalBoardClank");
        sound.PauseSound = Sound("event:/Game/Pause");
        sound.RedBullSlurbSound = Sound("event:/Game/RedBullSlurb");
        sound.VictoryWindowSound = Sound("event:/Game/VictoryWindow");
    }

    private static void MainCamera()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<SmoothCamera2D>();
    }

    // The container's tag marks every part of the car (KillSwitch, FinishLine); the body is the
    // "Player", its chassis collider the "Body" that the triggers take. Its tires stand 1 below its centre and 1.1 to each side, its driver's head 1.4 above.
    private static Car PlayerCar()
    {
        GameObject container = new GameObject(GameInfo.CurrentVehicle.PrefabName);
        container.tag = "Car Container";
        GameObject body = Child(container, "Car");
        body.tag = "Player";
        body.transform.position = new Vector3(5, 1, 0);
        body.AddComponent<Rigidbody2D>();
        GameObject chassis = Child(body, "Body");
        chassis.tag = "Body";
        BoxCollider2D bodyCollider = chassis.AddComponent<BoxCollider2D>();
        bodyCollider.size = new Vector2(2.4f, 0.8f);
        bodyCollider.sharedMaterial = new PhysicsMaterial2D();
        Car car = body.AddComponent<Car>();
        // Joint 0 holds the front wheel.
        body.AddComponent<WheelJoint2D>();
        body.AddComponent<WheelJoint2D>();
        Tire(body, "Front Tire", "front_tire", 1.1f);
        Tire(body, "Rear Tire", "rear_tire", -1.1f);

        if (GameInfo.CarPrefab != null)
        {
            GameObject look = (GameObject)Object.Instantiate(GameInfo.CarPrefab);
            look.transform.SetParent(body.transform, false);
        }
        Driver(body);
        // A checkpoint with a sack objective (episode 5's levels and boss race) sends the car off loaded.
        BallSack sacks = GameInfo.EndlessLevel || GameInfo.CurrentCheckpointData == null ? null
            : (BallSack)GameInfo.CurrentCheckpointData.Objectives.Find(objective => objective is BallSack);
        if (sacks != null) Shipment(body, (int)sacks.Requirement);
        return car;
    }

    // The load behind the driver: the sacks under a parent tagged "shipment", and over them the
    // SackCounter's trigger, which counts those still aboard. The load's walls hold the sacks.
    private static void Shipment(GameObject body, int count)
    {
        GameObject load = Child(body, "Load");
        load.transform.localPosition = new Vector3(-0.8f, 0.7f, 0);
        BoxCollider2D space = load.AddComponent<BoxCollider2D>();
        space.isTrigger = true;
        space.size = new Vector2(0.8f, 0.6f);
        load.AddComponent<SackCounter>();
        GameObject shipment = Child(load, "Shipment");
        shipment.tag = "shipment";
        for (int i = 0; i < count; i++)
        {
            GameObject sack = Child(shipment, "Sack " + (i + 1));
            sack.transform.localPosition = new Vector3(-0.25f + i * 0.25f, 0, 0);
            sack.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
            sack.AddComponent<Rigidbody2D>().isKinematic = true;
        }
    }

    private static void Tire(GameObject body, string name, string tag, float x)
    {
        GameObject tire = Child(body, name);
        tire.tag = tag;
        tire.transform.localPosition = new Vector3(x, -0.5f, 0);
        CircleCollider2D collider = tire.AddComponent<CircleCollider2D>();
        collider.sharedMaterial = new PhysicsMaterial2D();
    }

    // Instantiated from the character's path, so it is "Dude(Clone)" as the tutorial looks it up.
    private static void Driver(GameObject body)
    {
        GameObject driver = (GameObject)Object.Instantiate(Resources.Load(GameInfo.CurrentCharacter.path));
        driver.transform.SetParent(body.transform, false);
        driver.transform.localPosition = new Vector3(0, 0.4f, 0);
        IngameCharacterController controller = driver.AddComponent<IngameCharacterController>();

        GameObject head = Child(driver, "Dude Head");
        head.tag = "Head";
        head.transform.localPosition = new Vector3(0, 1f, 0);
        // The neck joint holds the head on the car.
        head.AddComponent<Rigidbody2D>().isKinematic = true;
        head.AddComponent<CircleCollider2D>().radius = 0.4f;
        controller.Face = head.AddComponent<SpriteRenderer>();
        controller.DefaultFaceSprite = Blank("Default Face");
        controller.PainFaceSprite = Blank("Pain Face");
        controller.FartFaceSprite = Blank("Fart Face");
        controller.DeadFaceSprite = Blank("Dead Face");
        Child(head, "Dude Mouth");

        GameObject magnet = Child(head, "Magnet");
        CircleCollider2D reach = magnet.AddComponent<CircleCollider2D>();
        reach.isTrigger = true;
        reach.radius = 4f;
        head.AddComponent<Head>().Magnet = magnet;
        head.AddComponent<HeadController>();
    }

    // ---------------------------------------------------------------
    // GUI
    // ---------------------------------------------------------------

    // The remote's finger walks the windows by the paths of ButtonMap_Game, under "GUI".
    private static void Gui(Car car)
    {
        GameObject gui = new GameObject("GUI");
        UIManagerGame ui = gui.AddComponent<UIManagerGame>();
        ui.BallSackIcon = Blank("Ball Sack Icon");
        ui.NoDamageIcon = Blank("No Damage Icon");
        TopBar(gui, ui);
        BottomBar(gui, ui, car);

        ui.AirScore = Inactive(Child(gui, "Air Score"));
        ui.AirScoreText = AddText(ui.AirScore, "Air Score Text");
        ui.SpinScore = Inactive(Child(gui, "Spin Score"));
        ui.SpinScoreText = AddText(ui.SpinScore, "Spin Score Text");
        ui.CountdownText = AddText(gui, "Countdown Text");
        Inactive(ui.CountdownText.gameObject);

        SpriteRenderer levelUp = AddSprite(gui, "Level Up Effect");
        levelUp.enabled = false;
        ui.LevelUpEffect = levelUp.gameObject.AddComponent<LevelUpEffect>();
        Child(levelUp.gameObject, "Star Particle").AddComponent<ParticleSystem>();

        GameObject pause = Child(gui, "Pause Panel");
        AddButton(pause, "Resume Button", "ingame_resume");
        AddButton(pause, "Restart Button", "retry_button");
        AddButton(pause, "Exit Button", "exit_button");
        Toggle(pause, "SFX Button", "SFX Sprite", "sfx_button");
        Toggle(pause, "Music Button", "Music Sprite", "music_button");
        ui.PauseMenu = Inactive(pause);

        GameObject victory = Child(gui, "Victory Panel");
        AddText(victory, "Time Text");
        Child(victory, "New Record");
        AddText(victory, "Objectives Text");
        GameObject rewards = Child(victory, "Rewards Container");
        AddText(rewards, "Credits Text");
        AddText(rewards, "Experience Text");
        AddButton(victory, "Continue Button", "next_button");
        ui.VictoryPanel = Inactive(victory);

        GameObject outOfFuel = Child(gui, "Out Of Fuel Panel");
        AddButton(outOfFuel, "Exit Button", "exit_button");
        ui.OutOfFuelPanel = Inactive(outOfFuel);

        // Each gem button's item is the purchase of the same name in the catalogue.
        GameObject shop = Child(gui, "Shop Panel");
        GameObject credits = Child(shop, "Credits Holder");
        foreach (string gems in new[] { "Gem 60", "Gem 125", "Gem 220", "Gem 360" })
        {
            AddButton(credits, gems, "premium_credits_button_in_game");
        }
        AddButton(shop, "Close Button", "ingame_close_button");
        ui.ShopPanel = Inactive(shop);

        GameObject failed = Child(gui, "Purchase Failed Dialog");
        failed.tag = "purchase_failed_window";
        AddButton(failed, "Use Gems Button", "close_button");
        ui.PurchaseFailedDialog = Inactive(failed);

        GameObject mask = Child(gui, "Loading Mask");
        AddText(mask, "Text").gameObject.AddComponent<Translatable>();
        ui.LoadingMask = Inactive(mask);

        gui.AddComponent<ButtonHandler_inGame>().Finger = Child(gui, "Finger");
    }

    private static void TopBar(GameObject gui, UIManagerGame ui)
    {
        GameObject bar = Child(gui, "InGame Top Bar");
        ui.TopBar = bar;
        ui.TimerText = AddText(bar, "Timer Text");
        ui.CreditsText = AddText(bar, "Credits Text");
        ui.PremiumCreditsText = AddText(bar, "Premium Credits Text");
        ui.LevelText = AddText(bar, "Level Text");
        ui.ExperienceBar = Child(bar, "Experience Bar").transform;
        ui.ExperienceBar.localScale = new Vector3(2, 1, 1);

        GameObject stars = Child(bar, "Stars");
        Stars slices = stars.AddComponent<Stars>();
        slices.SliceTop = AddSprite(stars, "Slice Top").gameObject;
        slices.SliceRight = AddSprite(stars, "Slice Right").gameObject;
        slices.SliceBottom = AddSprite(stars, "Slice Bottom").gameObject;
        AddSprite(slices.SliceBottom, "Icon");
        slices.SpecialDeliveryText = AddText(stars, "Special Delivery Text").gameObject;
        slices.SpecialDeliveryText.GetComponent<MeshRenderer>().enabled = false;

        Radar(bar);

        GameObject box = Child(bar, "Game Over Notification Box");
        AddButton(box, "Exit Button", "exit_button");
        GameObject offer = Child(box, "NotBoughtVehicle");
        AddButton(offer, "buy-button", "ingame_buy_vehicle");
        ui.GameOverBox = Inactive(box);
    }

    // The course on a bar from -2 to 2; the torch of the fuse starts at the bar's start once the car
    // is under way, and the driver blows up when it catches the car.
    private static void Radar(GameObject bar)
    {
        GameObject radarObject = Child(bar, "Radar");
        RadarScript radar = radarObject.AddComponent<RadarScript>();
        radar.PlayerIcon = Child(radarObject, "Player Icon");
        radar.PlayerIcon.transform.localPosition = new Vector3(-2, 0, 0);
        radar.BossIcon = Inactive(Child(radarObject, "Boss Icon"));
        radar.TorchIcon = Inactive(Child(radarObject, "Torch Icon"));
        radar.TorchIcon.transform.localPosition = new Vector3(-2, 0, 0);
        radar.FinishIcon = Child(radarObject, "Finish Icon");
        radar.RecordIcon = Inactive(Child(radarObject, "Record Icon"));
        radar.Fuse = Child(radarObject, "Fuse").transform;
        radar.TripMeter = AddText(radarObject, "Trip Meter");
        Inactive(radar.TripMeter.gameObject);
        radar.RecordText = AddText(radarObject, "Record Text");
        radar.WaterDripping = Host.CreatePrefab("Water Dripping");
        radar.WaterDripping.AddComponent<ParticleSystem>();
        radar.SmallWaterSplash = Host.CreatePrefab("Small Water Splash");
        radar.SmallWaterSplash.AddComponent<ParticleSystem>();
    }

    // The pedals, the boost and the spring with their counts; the tutorial slides each in when its
    // lesson comes.
    private static void BottomBar(GameObject gui, UIManagerGame ui, Car car)
    {
        GameObject bar = Child(gui, "InGame Bottom Bar");
        ui.BottomBar = bar;
        TouchInput input = new GameObject("Touch Input").AddComponent<TouchInput>();
        input.car = car;
        input.GasSprite = Child(bar, "Gas Pedal");
        input.BrakeSprite = Child(bar, "Brake Pedal");
        ui.FartButton = Child(bar, "Boost Button");
        ui.FartCountText = AddText(ui.FartButton, "Count Text");
        ui.SpringButton = Child(bar, "Spring Button");
        ui.SpringCountText = AddText(ui.SpringButton, "Count Text");
    }

    // ---------------------------------------------------------------
    // Course
    // ---------------------------------------------------------------

    // A gentle hill of the given length from x 0 and the flat finish block with its line, for a
    // checkpoint and a boss race; the hill is returned to stand the course's objects on.
    public static GameObject Hill(int length)
    {
        GameObject course = new GameObject("Course");
        course.AddComponent<RalvarexGenerator>();
        GameObject hill = Child(course, "Hill");
        HillGenerator2000 hillBlock = hill.AddComponent<HillGenerator2000>();
        hillBlock.Length = length;
        hillBlock.Height = 0.01f;
        hillBlock.Scale = 20;
        GameObject finishBlock = Child(course, "Finish Line Block");
        finishBlock.AddComponent<FinishLineBlock>().Width = FinishWidth;
        Trigger<FinishLine>(finishBlock, "Finish Line", 2, 1, 12);
        return hill;
    }

    // The objects on the hill keep their places, as it starts where the generator stands. The
    // tutorial's course has its lessons on it instead.
    private static void Course()
    {
        GameObject hill = Hill(HillLength);
        GameObject tokens = Child(hill, "Reusable Token Stack");
        if (GameInfo.Tutorial)
        {
            TutorialLessons(hill);
            return;
        }

        // Tokens hang at the height of the driver's head; the name tells each one's worth.
        for (int i = 0; i < 5; i++)
        {
            GameObject token = Child(tokens, "Token 100");
            token.transform.localPosition = new Vector3(30 + i * 3, 2.4f, 0);
            token.AddComponent<CircleCollider2D>().isTrigger = true;
        }

        Destructable crate = Trigger<Destructable>(hill, "Crate", 70, 1, 1);
        crate.gameObject.AddComponent<SpriteRenderer>();
        crate.Explosion = Child(crate.gameObject, "Explosion").AddComponent<ParticleSystem>();

        // Time slows to half speed over half a second between the two zones.
        Trigger<TimeTrigger>(hill, "Slow Motion Zone", 120, 2, 12).Timer = 0.5f;
        Trigger<TimeTrigger>(hill, "Normal Time Zone", 150, 2, 12).ScaleMode = Enums.TimeScale.Normal;

        Trigger<KillSwitch>(hill, "Dead Zone", 185, 4, 6);
    }

    // Gas at the start, then brake, the two spins, the boost and the coin, each where its trigger
    // stands.
    private static void TutorialLessons(GameObject hill)
    {
        Trigger<BrakeTrigger>(hill, "Brake Trigger", 40, 2, 12);
        Trigger<TutorialTrigger>(hill, "Brake Spin Trigger", 70, 2, 12).Arrows = Enums.TutorialArrows.BrakeSpin;
        Trigger<TutorialTrigger>(hill, "Gas Spin Trigger", 100, 2, 12).Arrows = Enums.TutorialArrows.GasSpin;
        Trigger<BoostTrigger>(hill, "Boost Trigger", 130, 2, 12);
        Trigger<CoinTrigger>(hill, "Coin Trigger", 160, 2, 12);

        GameObject managerObject = new GameObject("Tutorial Manager");
        TutorialManager manager = managerObject.AddComponent<TutorialManager>();
        GameObject bar = UIManagerGame.instance.BottomBar;
        manager.GasPedal = bar.transform.FindChild("Gas Pedal");
        manager.BrakePedal = bar.transform.FindChild("Brake Pedal");
        manager.BoostPedal = bar.transform.FindChild("Boost Button");
        GameObject prompts = Child(managerObject, "Tutorial");
        Inactive(Child(prompts, "Tutorial GAS"));
        Inactive(Child(prompts, "Tutorial BRAKE"));
        Inactive(Child(prompts, "Tutorial BOOST"));
        manager.arrow = Child(managerObject, "Arrow");
        Child(manager.arrow, "Arrow Animation").AddComponent<Animation>();
        manager.spin = Child(managerObject, "Spin");
        manager.spin.AddComponent<Animation>();
    }

    // A trigger zone of the given size standing on the ground at x.
    private static T Trigger<T>(GameObject block, string name, float x, float width, float height) where T : Component
    {
        GameObject zone = Child(block, name);
        zone.transform.localPosition = new Vector3(x, height / 2, 0);
        BoxCollider2D collider = zone.AddComponent<BoxCollider2D>();
        collider.isTrigger = true;
        collider.size = new Vector2(width, height);
        return zone.AddComponent<T>();
    }

    // ---------------------------------------------------------------
    // Helpers
    // ---------------------------------------------------------------

    // An in-level button: the remote's Enter clicks it, its tag tells what it does.
    private static GameObject AddButton(GameObject parent, string name, string tag)
    {
        GameObject button = Child(parent, name);
        button.tag = tag;
        button.AddComponent<BoxCollider2D>();
        button.AddComponent<InGameButton>();
        return button;
    }

    // A sound option button with its "Disabled" mark, shown while the option is off.
    private static void Toggle(GameObject parent, string name, string sprite, string tag)
    {
        AddSprite(Child(AddButton(parent, name, tag), sprite), "Disabled");
    }
}
