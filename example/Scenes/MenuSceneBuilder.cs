// Builds the menu scene: the menu's managers, the cameras, the remote's finger, the curtain prefab
// that MenuInit creates, and the "GUI" object with every panel, dialog and button the menu's scripts
// use. A button's action comes from its tag (Button.cs), a purchase button's item from its name.
using System.Collections.Generic;
using UnityEngine;
using static Scenes;

/// <summary>
/// Builds the menu's whole object hierarchy in one pass from Build, the only public member. Each
/// private method creates one part, sets its components' fields and stores the part's root on the
/// UIManagerMenu it is given. Objects come from the Scenes helpers (Child, AddSprite, AddText,
/// Inactive, Blank, Sound) and from AddButton here. Most panel roots pass through Inactive before
/// the manager stores them.
/// </summary>
public static class MenuSceneBuilder
{
    // PlayerProgression.Vehicles (Enums.Vehicle First..Eighth) and Characters (Dude..Dude3).
    private const int VehicleCount = 8;
    /// <summary>
    /// Used only as a count. The main menu's character sprites, the character cards,
    /// CharacterScroll's icon list and BossDialog's character icons each get this many entries, so
    /// changing it resizes all four together.
    /// </summary>
    private const int CharacterCount = 3;
    // Checkpoints of episodes 1 to 6 in map order; the last one of each is the boss.
    private static readonly int[] CheckpointCounts = { 6, 7, 8, 9, 10, 5 };
    // Enums.Reward has eight members.
    private const int RewardTypeCount = 8;

    /// <summary>
    /// The order of the calls matters. The curtain prefab exists before MenuInit is given it, and
    /// both cameras exist before any panel wires a scroll component. The finger exists before the
    /// handler and TutorialShop take it, and the car settings panel is built before the garage
    /// looks it up. The handler is added last, once every panel and both cameras are in place.
    /// </summary>
    public static void Build()
    {
        Scenes.Print("Menu scene");

        // The curtain is made with Host.CreatePrefab rather than under "GUI", so the only
        // reference to it is the field on MenuInit.
        GameObject curtainPrefab = CurtainPrefab();
        MenuInit menuInit = new GameObject("Menu Init").AddComponent<MenuInit>();
        menuInit.CurtainPanelPrefab = curtainPrefab;

        // Kept as a Camera because only the button handler needs it, as its UICamera.
        Camera mainCamera = MainCamera();
        // Kept as a GameObject: VerticalScroll, CharacterScroll and event_tabs_scroll are handed
        // the object itself, and the handler reads its Camera component at the end of Build.
        GameObject scrollCamera = ScrollCameraObject();

        new GameObject("Menu Events").AddComponent<MenuEvents>();

        // These four objects get no fields set from here and sit at the scene root, outside "GUI".
        FontManagerObject();
        SoundManager();
        new GameObject("Stats Counter").AddComponent<StatsCounter_Menu>();
        new GameObject("Car Deliverer").AddComponent<God>();

        // Made before the GUI because both the button handler and TutorialShop are handed this
        // same object.
        GameObject finger = Finger();

        // The notice's SuperDialog must start before the UI manager, which may show it at once.
        GameObject gui = new GameObject("GUI");
        NotificationBox notificationBox = NotificationBox(gui);
        // The manager gets the notice box before any panel method runs, so the field is already
        // set whenever a panel step stores its root on ui.
        UIManagerMenu ui = new GameObject("UI Manager").AddComponent<UIManagerMenu>();
        ui.notificationBox = notificationBox;
        // Each panel step takes gui as the parent for its objects and ui to store its root. The
        // steps that also take scrollCamera attach a scroll component that drives that camera.
        Background(gui, ui);
        TopBar(gui, ui);
        BottomBar(gui, ui);
        MainMenuPanel(gui, ui);
        EpisodePanel(gui, ui);
        GarageButton(gui, ui);
        // The settings panel is not stored on ui. Its root is only passed on, so that GaragePanel
        // can read the ShowCarSetting component inside it.
        GameObject carSettingPanel = CarSettingPanel(gui);
        GaragePanel(gui, ui, carSettingPanel);
        TuningPanel(gui, ui, scrollCamera);
        CharacterPanel(gui, ui, scrollCamera);
        OptionsPanel(gui, ui);
        ShopPanel(gui, ui);
        EventPanel(gui, ui, scrollCamera);
        LevelPanel(gui, ui, scrollCamera);
        BossPanel(gui, ui, scrollCamera);
        EndlessPanel(gui, ui);
        StatsPanel(gui, ui, scrollCamera);
        FuelPanel(gui, ui);
        SigninPanel(gui, ui);
        RewardPanel(gui, ui);
        OutOfCoinsDialog(gui, ui);
        BuyMoreGemsDialog(gui, ui);
        ExitConfirmationDialog(gui, ui);
        PurchaseFailedDialog(gui, ui);
        Fader(gui, ui);
        LoadingMask(gui, ui);

        // Each array is filled by Sprites with numbered blanks. For example, ExtraIcons holds
        // "Extra Icon 0" to "Extra Icon 8".
        ui.ExtraIcons = Sprites("Extra Icon", 9);
        ui.StarIcons = Sprites("Star Icon", 4);
        ui.CheckpointIcons = Sprites("Checkpoint Icon", 3);

        // The handler sits on the "GUI" root itself. It is added only after every panel below that
        // root has been built.
        ButtonHandler_inMenu handler = gui.AddComponent<ButtonHandler_inMenu>();
        handler.Finger = finger;
        // FindChild searches only the finger's direct children by name. These two names must match
        // the ones Finger gives its sprites; otherwise FindChild returns null and reading
        // .gameObject throws a NullReferenceException. The lookup still finds Finger_Scroll even
        // though that object was deactivated.
        handler.Finger_UI = finger.transform.FindChild("Finger_UI").gameObject;
        handler.Finger_Scroll = finger.transform.FindChild("Finger_Scroll").gameObject;
        handler.UICamera = mainCamera;
        // GetComponent works on the scroll camera object even though ScrollCameraObject has
        // already deactivated it.
        handler.ScrollCamera = scrollCamera.GetComponent<Camera>();

        // The tutorial object is built at the scene root, not under "GUI", and shares the finger
        // with the handler.
        TutorialShop(finger);
    }

    // ---------------------------------------------------------------
    // Managers, cameras and the curtain
    // ---------------------------------------------------------------

    private static GameObject CurtainPrefab()
    {
        // The prefab's tag and its CurtainPanel component are set on the same root object, and
        // that root also carries the curtain's Animator.
        GameObject curtain = Host.CreatePrefab("Curtain Panel");
        curtain.tag = "Curtain Panel";
        CurtainPanel panel = curtain.AddComponent<CurtainPanel>();
        panel.CurtainAnimation = curtain.AddComponent<Animator>();

        GameObject content = Child(curtain, "Content");
        // The play button sits under "Content" rather than directly under the curtain. Its
        // SlideOut is set to the Down direction.
        Button playButton = AddButton(content, "Play Button", "play_button");
        playButton.gameObject.AddComponent<SlideOut>().CurrentDirection = Enums.Direction.Down;
        panel.PlayButton = playButton.gameObject;
        // Mask and the loading indicator are direct children of the curtain, outside "Content".
        panel.Mask = AddSprite(curtain, "Mask").gameObject;
        panel.LoadingIndicator = Child(curtain, "Loading Indicator");
        return curtain;
    }

    /// <summary>
    /// The MainCamera tag is what Unity's Camera.main looks up. The camera sits at z -10, in front
    /// of the z 0 plane that every local position in this builder uses.
    /// </summary>
    private static Camera MainCamera()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographicSize = 5;
        return camera;
    }

    private static GameObject ScrollCameraObject()
    {
        GameObject cameraObject = new GameObject("Scroll Camera");
        // The size 3.5 is the same value later passed as ScrollCameraSize to each scroll component
        // that drives this camera.
        cameraObject.AddComponent<Camera>().orthographicSize = 3.5f;
        cameraObject.AddComponent<ScrollCamera>();
        // The camera starts deactivated. Its Camera component is still reachable, and Build hands
        // it to the button handler.
        cameraObject.SetActive(false);
        return cameraObject;
    }

    private static void FontManagerObject()
    {
        FontManager fontManager = new GameObject("Font Manager").AddComponent<FontManager>();
        // The default font is a Font object created in code and named, rather than one loaded from
        // an asset.
        fontManager.DefaultFont = new Font();
        fontManager.DefaultFont.name = "Default Font";
    }

    private static void SoundManager()
    {
        MenuSoundManager sound = new GameObject("Menu Sound Manager").AddComponent<MenuSoundManager>();
        // Each sound field is filled from Sound with its own event path, one call per field.
        sound.MenuMusic = Sound("event:/Menu/Music");
        sound.MenuAmbience = Sound("event:/Menu/Ambience");
        sound.ClickSound = Sound("event:/Menu/Click");
        sound.CurtainSound = Sound("event:/Menu/Curtain");
        sound.TabChangeSound = Sound("event:/Menu/TabChange");
        sound.CashRegisterSound = Sound("event:/Menu/CashRegister");
        sound.UpgradeEffectSound = Sound("event:/Menu/UpgradeEffect");
        sound.Gasoline = Sound("event:/Menu/Gasoline");
        sound.Splitter = Sound("event:/Menu/Splitter");
        sound.Jingle = Sound("event:/Menu/Jingle");
        sound.CheckpointJingle = Sound("event:/Menu/CheckpointJingle");
        sound.MapMix = Sound("event:/Menu/MapMix");
    }

    private static GameObject Finger()
    {
        // The finger holds two sprite children. Only Finger_UI starts active, and both names are
        // the ones Build looks up with FindChild.
        GameObject finger = new GameObject("Finger");
        AddSprite(finger, "Finger_UI");
        AddSprite(finger, "Finger_Scroll").gameObject.SetActive(false);
        return finger;
    }

    private static void TutorialShop(GameObject finger)
    {
        // Each of the three tutorial sprites is created under this root, passed through Inactive
        // and stored on the manager beside the shared finger.
        GameObject tutorial = new GameObject("Tutorial Shop");
        TutorialShopManager manager = tutorial.AddComponent<TutorialShopManager>();
        manager.Finger = finger;
        manager.Tuning = Inactive(AddSprite(tutorial, "Top Speed Tutorial").gameObject);
        manager.FreakShop = Inactive(AddSprite(tutorial, "Freak Shop Tutorial").gameObject);
        manager.Helmet = Inactive(AddSprite(tutorial, "Helmet Tutorial").gameObject);
    }

    // ---------------------------------------------------------------
    // Bars, background and main menu
    // ---------------------------------------------------------------

    private static void Background(GameObject gui, UIManagerMenu ui)
    {
        // The Animator goes on the "Base" child, two levels under the background root. The manager
        // stores only the root.
        GameObject background = Child(gui, "Background");
        GameObject jeanTodt = Child(background, "Jean Todt");
        Child(jeanTodt, "Base").AddComponent<Animator>();
        ui.Background = background;
    }

    private static void TopBar(GameObject gui, UIManagerMenu ui)
    {
        // The two corner containers mirror each other: left at x -6.5 and right at x 6.5, both at
        // y 4.2, just inside the main camera's orthographic size of 5.
        GameObject topBar = Child(gui, "Top Bar");

        GameObject topLeft = Child(topBar, "Top Left Container");
        topLeft.transform.localPosition = new Vector3(-6.5f, 4.2f, 0);
        // The fuel button holds two alternative contents. One has the fuel text, the icon with
        // FuelNotification and the progress bar; the other holds only an icon. FuelGod is given
        // both containers.
        Button fuelButton = AddButton(topLeft, "Fuel Button", "fuel_button");
        GameObject fuelContainer = Child(fuelButton.gameObject, "Fuel Container");
        AddText(fuelContainer, "Fuel Text");
        AddSprite(fuelContainer, "Fuel Icon").gameObject.AddComponent<FuelNotification>();
        AddSprite(fuelContainer, "Fuel Progress Bar");
        GameObject unlimitedFuelContainer = Child(fuelButton.gameObject, "Unlimited Fuel Container");
        AddSprite(unlimitedFuelContainer, "Fuel Icon");
        FuelGod fuelGod = fuelButton.gameObject.AddComponent<FuelGod>();
        fuelGod.FuelContainer = fuelContainer;
        fuelGod.UnlimitedFuelContainer = unlimitedFuelContainer;

        GameObject levelContainer = Child(topLeft, "Level Container");
        // The level container sits 2 to the right of the fuel button, inside the same top left
        // container.
        levelContainer.transform.localPosition = new Vector3(2f, 0, 0);
        AddSprite(levelContainer, "Progress Bar");
        AddText(levelContainer, "Level Text");

        GameObject topRight = Child(topBar, "Top Right Container");
        topRight.transform.localPosition = new Vector3(6.5f, 4.2f, 0);
        // The shop button is moved 1.5 to the left of the options button, which keeps the
        // container's origin.
        AddButton(topRight, "Shop Button", "shop_button").transform.localPosition = new Vector3(-1.5f, 0, 0);
        AddButton(topRight, "Options Button", "options_button");

        ui.TopBar = topBar;
        ui.FuelContainer = fuelContainer;
        // StatsContainer on the manager is the level container with its progress bar and level
        // text.
        ui.StatsContainer = levelContainer;
        // Both credit texts are created directly under the top right container, beside its two
        // buttons.
        ui.CreditsText = AddText(topRight, "Credits Text");
        ui.PremiumCreditsText = AddText(topRight, "Premium Credits Text");
    }

    private static void BottomBar(GameObject gui, UIManagerMenu ui)
    {
        GameObject bottomBar = Child(gui, "Bottom Bar");
        // The bar sits 3.3 below the GUI root, and the next button a further 0.9 below that, so
        // the button ends up 4.2 down. That is the same height the garage holder and the map's
        // back button use.
        bottomBar.transform.localPosition = new Vector3(0, -3.3f, 0);

        Button nextButton = AddButton(bottomBar, "Next Button", "next_button");
        nextButton.transform.localPosition = new Vector3(6f, -0.9f, 0);
        AddSprite(nextButton.gameObject, "Next Icon Sprite");
        // Next and Previous each get an icon sprite and a translated label as children of the
        // button.
        AddLabel(nextButton.gameObject, "Next Text");

        Button previousButton = AddButton(bottomBar, "Previous Button", "previous_button");
        AddSprite(previousButton.gameObject, "Previous Icon Sprite");
        AddLabel(previousButton.gameObject, "Previous Text");

        ui.BottomBar = bottomBar;
        ui.NextButton = nextButton.gameObject;
        // Previous and Extra pass through Inactive before being stored, while Next does not.
        ui.PreviousButton = Inactive(previousButton.gameObject);
        ui.ExtraButton = Inactive(Child(bottomBar, "Extra Button"));
    }

    private static void MainMenuPanel(GameObject gui, UIManagerMenu ui)
    {
        // The main menu panel's buttons take their actions from their tags. The achievements
        // entry, for example, carries "stats_button".
        GameObject panel = Child(gui, "MainMenu Panel");

        GameObject topLeft = Child(panel, "Top Left Container");
        // The achievements button also carries a LevelNotification.
        AddButton(topLeft, "Achievement Button", "stats_button").gameObject.AddComponent<LevelNotification>();
        AddButton(topLeft, "Sign In Button", "sign_in_panel_button");

        // The events button contains a child with the same name, which holds the animated events
        // sprite.
        Button eventsButton = AddButton(panel, "Events_BUTTON", "event_button");
        GameObject eventsGraphic = Child(eventsButton.gameObject, "Events_BUTTON");
        AddSprite(eventsGraphic, "Events_button").gameObject.AddComponent<Animator>();

        GameObject characterButton = Child(panel, "Character_button");
        // The character button is nested under "Character_button" and is itself named just
        // "button".
        AddButton(characterButton, "button", "character_panel_button");

        // The main menu's garage entry: a car button without a CarItem.
        AddButton(panel, "Garage Button", "car_button");

        GameObject carHolder = Child(panel, "Car Holder");
        // The cast relies on vehicle values running from 0 upward: the sprite "Car 1" gets CarCode
        // (Enums.Vehicle)0, up to "Car 8" with 7.
        for (int i = 0; i < VehicleCount; i++)
        {
            AddSprite(carHolder, "Car " + (i + 1)).gameObject.AddComponent<CarItem>().CarCode = (Enums.Vehicle)i;
        }
        // "Car_position" and "character_position" are empty markers with no components set here.
        Child(panel, "Car_position");

        // Ordered by character ID.
        GameObject characterHolder = Child(panel, "Character Holder");
        // These character sprites get no components; only their order and names tell them apart.
        for (int i = 0; i < CharacterCount; i++)
        {
            AddSprite(characterHolder, "Character " + (i + 1));
        }
        Child(panel, "character_position");

        // The panel root passes through Inactive only after all of its children are added.
        ui.MainMenuPanel = Inactive(panel);
    }

    // ---------------------------------------------------------------
    // Map
    // ---------------------------------------------------------------

    private static void EpisodePanel(GameObject gui, UIManagerMenu ui)
    {
        // Every episode and checkpoint goes under "Map Holder". That is the transform TVMapScroll
        // and MapSlider are given, so moving the holder moves the whole map.
        GameObject panel = Child(gui, "Episode Panel");
        GameObject mapHolder = Child(panel, "Map Holder");

        // Checkpoints run left to right across the map, 2.5 apart.
        int mapIndex = 0;
        // Episodes are numbered from 1, so CheckpointCounts is read at episode - 1.
        for (int episode = 1; episode <= CheckpointCounts.Length; episode++)
        {
            GameObject episodeObject = Child(mapHolder, "Episode " + episode);
            // The counts give 6+7+8+9+10+5 = 45 checkpoints in all.
            for (int checkpoint = 1; checkpoint <= CheckpointCounts[episode - 1]; checkpoint++)
            {
                Button checkpointButton = AddButton(episodeObject, "Checkpoint " + checkpoint, "checkpoint_button");
                // The x comes from mapIndex, which keeps counting across episodes. Episode 1 runs
                // from x -6 to 6.5, episode 2 starts at mapIndex 6 with x 9, and the 45th
                // checkpoint lands at -6 + 44 × 2.5 = 104. The positions are local to each episode
                // object.
                checkpointButton.transform.localPosition = new Vector3(-6f + mapIndex * 2.5f, 0, 0);
                // Parameter is the checkpoint's number within its own episode and restarts at 1
                // for every episode, so it differs from mapIndex.
                checkpointButton.Parameter = checkpoint;
                AddSprite(checkpointButton.gameObject, "Checkpoint Sprite");
                AddSprite(checkpointButton.gameObject, "Stars Sprite");
                // Only the episode's last checkpoint gets a "Gate" sprite.
                if (checkpoint == CheckpointCounts[episode - 1])
                {
                    AddSprite(checkpointButton.gameObject, "Gate");
                }
                // mapIndex is incremented after the position is used, so it starts each episode
                // one past the previous episode's last checkpoint.
                mapIndex++;
            }

            // The generic AddButton gives this EndlessButton subclass the same tag, sprite and
            // collider setup as a plain Button.
            EndlessButton endlessButton = AddButton<EndlessButton>(episodeObject, "Endless Button", "endless_button");
            // After the inner loop, mapIndex - 1 is the episode's last checkpoint. For episode 1
            // that is 5, giving x -6 + 12.5 = 6.5: the same x as its last checkpoint, but 2 lower.
            endlessButton.transform.localPosition = new Vector3(-6f + (mapIndex - 1) * 2.5f, -2f, 0);
            // The cast uses the 1-based episode number directly, so Episode 1 maps to
            // (Enums.Episode)1.
            endlessButton.Episode = (Enums.Episode)episode;
        }

        // The back button is placed at (7, -4.2) inside the episode panel, not inside the map
        // holder, so it does not move with the map.
        AddButton(panel, "backToMainMenu", "back_to_mainmenu_button").transform.localPosition = new Vector3(7f, -4.2f, 0);

        // The daily challenge button is nested inside the dropdown's "Content". That content
        // passes through Inactive before DropDown is given it.
        Button dropDownButton = AddButton(panel, "Daily Challenge DropDown", "daily_dropdown_button");
        GameObject dropDownContent = Child(dropDownButton.gameObject, "Content");
        AddButton(dropDownContent, "Daily Challenge Button", "daily_challenge_button");
        dropDownButton.gameObject.AddComponent<DropDown>().Content = Inactive(dropDownContent);

        panel.AddComponent<EpisodePanel>();
        panel.AddComponent<TVMapScroll>().Holder = mapHolder;
        // MapSlider is given the holder's transform but is disabled as built. The manager keeps a
        // reference to it.
        MapSlider mapSlider = panel.AddComponent<MapSlider>();
        mapSlider.MapHolder = mapHolder.transform;
        mapSlider.enabled = false;

        // The manager stores the panel root, the slider and the dropdown button separately.
        ui.EpisodePanel = Inactive(panel);
        ui.MapSlider = mapSlider;
        ui.DailyChallengeDropDown = dropDownButton.gameObject;
    }

    private static void GarageButton(GameObject gui, UIManagerMenu ui)
    {
        // The holder itself is the button, tagged "garage_button", at (-7, -4.2). The visible
        // garage sprite sits two levels down, under "parent".
        Button holder = AddButton(gui, "Garage Button Holder", "garage_button");
        holder.transform.localPosition = new Vector3(-7f, -4.2f, 0);
        GameObject parent = Child(holder.gameObject, "parent");
        SpriteRenderer garageButton = AddSprite(parent, "Garage Button");
        garageButton.gameObject.AddComponent<Animator>();
        // The notification sprite with Hilight is a child of the garage sprite, so it moves with
        // that sprite.
        AddSprite(garageButton.gameObject, "Garage Notification Sprite").gameObject.AddComponent<Hilight>();
        ui.GarageButton = Inactive(holder.gameObject);
    }

    // ---------------------------------------------------------------
    // Garage and tuning
    // ---------------------------------------------------------------

    // The car settings bars, shared by the garage (which slides them in for a bought car) and
    // tuning (which finds them by name).
    private static GameObject CarSettingPanel(GameObject gui)
    {
        // Each bar is a sprite child of "show_car_settings". ShowCarSetting is given their
        // transforms.
        GameObject panel = Child(gui, "Car Setting Panel");
        GameObject settingsObject = Child(panel, "show_car_settings");
        ShowCarSetting settings = settingsObject.AddComponent<ShowCarSetting>();
        settings.SpeedBar = AddSprite(settingsObject, "Speed Bar").transform;
        settings.CarControlBar = AddSprite(settingsObject, "Car Control Bar").transform;
        settings.SuspensionBar = AddSprite(settingsObject, "Suspension Bar").transform;
        settings.GripBar = AddSprite(settingsObject, "Grip Bar").transform;
        return panel;
    }

    private static void GaragePanel(GameObject gui, UIManagerMenu ui, GameObject carSettingPanel)
    {
        // The garage cars are built by GarageCar, one per vehicle, under a holder that CarScroll
        // receives as its scroll container.
        GameObject panel = Child(gui, "Garage Panel");
        GameObject carHolder = Child(panel, "Car Holder");
        for (int i = 0; i < VehicleCount; i++)
        {
            GarageCar(carHolder, i);
        }

        // Pressing the centred car: choose it, or buy it.
        AddButton(panel, "Car_Button", "next_button");
        // Next Car and Previous Car are plain tagged buttons; their actions come from the tags.
        AddButton(panel, "Next Car Button", "next_car");
        AddButton(panel, "Previous Car Button", "previous_car");

        CarScroll carScroll = panel.AddComponent<CarScroll>();
        carScroll.ScrollContainer = carHolder;
        // This needs the car settings panel built earlier in Build. GetComponentInChildren also
        // searches the panel root itself.
        carScroll.showCarSetting = carSettingPanel.GetComponentInChildren<ShowCarSetting>();
        // The show position gets no position here, while the hide position is moved 10 below its
        // parent. Both are created under gui, not under the garage panel.
        carScroll.CarSettingShowPosition = Child(gui, "Car Setting Show Position").transform;
        GameObject hidePosition = Child(gui, "Car Setting Hide Position");
        hidePosition.transform.localPosition = new Vector3(0, -10f, 0);
        carScroll.CarSettingHidePosition = hidePosition.transform;

        ui.GaragePanel = Inactive(panel);
    }

    // One car of the garage: the snap point, the slot the car graphic sits in, the car graphic
    // with its parts and the price tag. Cars run left to right, 6 apart, in vehicle order.
    private static void GarageCar(GameObject carHolder, int index)
    {
        // Cars are placed 6 apart along x, so "Car 1" is at 0 and "Car 8" at 42. Each car also
        // carries the "car_button" tag.
        Button carButton = AddButton(carHolder, "Car " + (index + 1), "car_button");
        carButton.transform.localPosition = new Vector3(index * 6f, 0, 0);
        GameObject car = carButton.gameObject;
        CarItem carItem = car.AddComponent<CarItem>();
        // The same vehicle code is given to both CarItem and UpgradeGraphics, so the two always
        // describe the same car.
        carItem.CarCode = (Enums.Vehicle)index;

        // Each car has its own child tagged "snap_point", as the character cards and event tabs
        // do.
        Child(car, "Snap Point").tag = "snap_point";
        Child(car, "Garage Slot");

        GameObject graphic = Child(car, "Car Graphic");
        UpgradeGraphics upgradeGraphics = graphic.AddComponent<UpgradeGraphics>();
        upgradeGraphics.CarCode = (Enums.Vehicle)index;
        // Each of the four upgrade arrays holds seven numbered blanks, for example "Motor 0" to
        // "Motor 6".
        upgradeGraphics.MotorSprites = Sprites("Motor", 7);
        upgradeGraphics.BodySprites = Sprites("Body", 7);
        upgradeGraphics.SuspensionSprites = Sprites("Suspension", 7);
        upgradeGraphics.TireSprites = Sprites("Tire", 7);
        AddSprite(graphic, "Body");
        AddSprite(graphic, "Motor");
        AddSprite(graphic, "Suspension Front");
        AddSprite(graphic, "Suspension Back");
        AddSprite(graphic, "Wheel Front");
        AddSprite(graphic, "Wheel Back");
        // Only the fourth vehicle, cast from index 3, gets a middle wheel sprite.
        if (upgradeGraphics.CarCode == Enums.Vehicle.Fourth)
        {
            AddSprite(graphic, "Wheel Middle");
        }
        AddSprite(graphic, "Boost Motors");
        Child(graphic, "Dude Point");

        GameObject priceTag = Child(car, "Price Tag");
        // The price text sits under "Price Tag" and is stored on the car's CarItem.
        carItem.PriceText = AddText(priceTag, "Price Text");
    }

    private static void TuningPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        GameObject panel = Child(gui, "Tuning Panel");
        // RepositionGUI goes on an empty "Item" child of the tuning panel.
        Child(panel, "Item").AddComponent<RepositionGUI>();

        GameObject tabs = Child(panel, "Tabs");
        // The three tabs carry different tags for car, character and freak. The freak tab also
        // gets a "RedPoint" sprite.
        AddButton(tabs, "Tab 1", "car_tab");
        AddButton(tabs, "Tab 2", "character_tab");
        Button freakTab = AddButton(tabs, "Tab 3", "freak_tab");
        AddSprite(freakTab.gameObject, "RedPoint");

        GameObject carContent = Child(tabs, "Tab 1 Content");
        // Each upgrade cell gets its own Enums.CarUpgrade value. The cell's name is only the
        // object's name.
        UpgradeCell(carContent, "Top Speed Cell", Enums.CarUpgrade.TopSpeed);
        UpgradeCell(carContent, "Spin Cell", Enums.CarUpgrade.Spin);
        UpgradeCell(carContent, "Tires Cell", Enums.CarUpgrade.Tires);
        UpgradeCell(carContent, "Suspension Cell", Enums.CarUpgrade.Suspension);

        // Tab 2's content is created with no children and passes through Inactive.
        Inactive(Child(tabs, "Tab 2 Content"));

        GameObject freakContent = Child(tabs, "Tab 3 Content");
        // The freak tab's content carries a collider of its own, so the generic helpers add
        // nothing extra there.
        freakContent.AddComponent<BoxCollider2D>();
        // With allItems true, the list gets all eight freak cells. AddVerticalScroll then scrolls
        // this list inside the tab content, and only after that is the content passed through
        // Inactive.
        GameObject target = FreakShopList(freakContent, "Target", true);
        AddVerticalScroll(freakContent, target, scrollCamera);
        Inactive(freakContent);

        GameObject skillPanel = Child(panel, "Skill_panel");
        AddLabel(skillPanel, "Skill_description");
        AddSprite(skillPanel, "star");

        TuningPanel tuningPanel = panel.AddComponent<TuningPanel>();
        // BrireRoCans holds five numbered blanks, "Boost Can 0" to "Boost Can 4". BrireRoSprite is
        // a separate sprite under the panel.
        tuningPanel.BrireRoCans = Sprites("Boost Can", 5);
        tuningPanel.BrireRoSprite = AddSprite(panel, "Boost Cans");
        tuningPanel.Skill_panel = skillPanel;

        Child(panel, "Sparkles").AddComponent<ParticleSystem>();

        // TabContainer on the manager is the "Tabs" object, which holds both the tab buttons and
        // their contents.
        ui.TuningPanel = Inactive(panel);
        ui.TabContainer = tabs;
    }

    private static void UpgradeCell(GameObject parent, string name, Enums.CarUpgrade upgradeType)
    {
        // Every upgrade cell is a button tagged "upgrade_button". UpgradeItem tells the cells
        // apart by UpgradeType, not by tag.
        Button cell = AddButton(parent, name, "upgrade_button");
        UpgradeItem item = cell.gameObject.AddComponent<UpgradeItem>();
        item.UpgradeType = upgradeType;
        // CreditIcons holds three blanks, "Credit Icon 0" to "Credit Icon 2". CreditIcon is the
        // single sprite under the price tag.
        item.CreditIcons = Sprites("Credit Icon", 3);

        GameObject levelBar = AddSprite(cell.gameObject, "Level Bar").gameObject;
        // The level bar is a sprite child of the cell, and its LevelBar gets seven sprites, "Level
        // 0" to "Level 6".
        levelBar.AddComponent<LevelBar>().LevelSprites = Sprites("Level", 7);

        GameObject priceTag = Child(cell.gameObject, "Price Tag");
        item.PriceText = AddText(priceTag, "Price Text");
        item.CreditIcon = AddSprite(priceTag, "Credit Icon");
    }

    // The freak shop cells, one under the other: the tuning tab sells every item, the level and
    // boss dialogs' quick shops the six of the remote's map.
    private static GameObject FreakShopList(GameObject parent, string name, bool allItems)
    {
        // All eight cells are priced in credits: Boost, Helmet and Spring at 500; Magnet and
        // Ballon at 1000; ExtraTime, GhostCar and PowerGrip at 1500. Only Boost and Spring are
        // passed true for stacks.
        GameObject list = Child(parent, name);
        FreakCell(list, "Boost Cell", Enums.FreakItem.Boost, 500, true);
        FreakCell(list, "Helmet Cell", Enums.FreakItem.Helmet, 500, false);
        FreakCell(list, "Magnet Cell", Enums.FreakItem.Magnet, 1000, false);
        FreakCell(list, "Ballon Cell", Enums.FreakItem.ballon, 1000, false);
        FreakCell(list, "Spring Cell", Enums.FreakItem.Spring, 500, true);
        FreakCell(list, "ExtraTime Cell", Enums.FreakItem.ExtraTime, 1500, false);
        if (allItems)
        {
            FreakCell(list, "GhostCar Cell", Enums.FreakItem.GhostCar, 1500, false);
            FreakCell(list, "PowerGrip Cell", Enums.FreakItem.PowerGrip, 1500, false);
        }
        return list;
    }

    private static void FreakCell(GameObject list, string name, Enums.FreakItem code, int price, bool stacks)
    {
        // Every freak cell shares the "freakstuff_button" tag. FreakShopItem tells them apart by
        // FreakItemCode.
        Button cell = AddButton(list, name, "freakstuff_button");
        // Once the new cell is under the list, childCount counts it too, so childCount - 1 is its
        // row. The first cell sits at y 0, the sixth at -7.5 and the eighth at -10.5.
        cell.transform.localPosition = new Vector3(0, -1.5f * (list.transform.childCount - 1), 0);
        FreakShopItem item = cell.gameObject.AddComponent<FreakShopItem>();
        item.FreakItemCode = code;
        // Every freak item is priced in plain credits, never premium credits.
        item.CreditType = Enums.CreditType.Credits;
        item.Price = price;

        item.PriceText = AddText(cell.gameObject, "Price Text");
        item.BoughtSign = AddSprite(cell.gameObject, "Bought Sign").gameObject;
        // Only cells built with stacks get a count text. The others leave CountText unset.
        if (stacks)
        {
            item.CountText = AddText(cell.gameObject, "Count Text");
        }
    }

    // A list dragged up and down inside its drag area, its rows offSet apart.
    private static void AddVerticalScroll(GameObject scrollObject, GameObject target, GameObject scrollCamera)
    {
        // The drag area is a separate 6 by 6 collider child. The snap points are created but not
        // positioned here.
        Child(scrollObject, "Drag Area").AddComponent<BoxCollider2D>().size = new Vector2(6f, 6f);
        GameObject topSnap = Child(scrollObject, "Top Snap Point");
        GameObject bottomSnap = Child(scrollObject, "Bottom Snap Point");

        VerticalScroll scroll = scrollObject.AddComponent<VerticalScroll>();
        scroll.ScrollCamera = scrollCamera;
        scroll.Target = target.transform;
        scroll.TopSnap = topSnap.transform;
        scroll.BottomSnap = bottomSnap.transform;
        // ScrollCameraSize equals the scroll camera's orthographic size of 3.5. offSet equals the
        // 1.5 row spacing of the freak cells and the achievement rows, the two kinds of list
        // scrolled this way.
        scroll.ScrollCameraSize = 3.5f;
        scroll.offSet = 1.5f;
    }

    // ---------------------------------------------------------------
    // Characters
    // ---------------------------------------------------------------

    private static void CharacterPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        GameObject panel = Child(gui, "Character Panel");
        // The character panel's root carries the "character_panel" tag itself, as the dialog roots
        // carry theirs.
        panel.tag = "character_panel";

        // A 10 by 4 collider on the "Bunding Box" child.
        Child(panel, "Bunding Box").AddComponent<BoxCollider2D>().size = new Vector2(10f, 4f);

        GameObject cards = Child(panel, "Characters");
        for (int i = 0; i < CharacterCount; i++)
        {
            // Cards are 6 apart along x, at 0, 6 and 12, each with its own snap point.
            // CharacterItem is given only its price text here.
            Button card = AddButton(cards, "Character " + (i + 1), "character_button");
            card.transform.localPosition = new Vector3(i * 6f, 0, 0);
            CharacterItem item = card.gameObject.AddComponent<CharacterItem>();
            Child(card.gameObject, "Snap Point").tag = "snap_point";
            GameObject priceTag = Child(card.gameObject, "Price Tag");
            item.PriceText = AddText(priceTag, "Price Text");
        }

        GameObject info = Child(panel, "Character Info");
        // The four info texts are translated labels that no component field receives here. The
        // choose button's "Bought" sprite and "Not Bought" child are likewise only named children.
        AddLabel(info, "Character Name Text");
        AddLabel(info, "Character Description Text");
        AddLabel(info, "Character Skill Name Text");
        AddLabel(info, "Character Skill Description Text");
        AddSprite(info, "Character Icon");
        Button chooseButton = AddButton(info, "Choose Button", "select_character");
        AddSprite(chooseButton.gameObject, "Bought");
        GameObject notBought = Child(chooseButton.gameObject, "Not Bought");
        AddText(notBought, "button_text");

        GameObject change = Child(panel, "Character Change");
        GameObject changeButton = Child(change, "Change Button");
        // The arrows are nested two levels down, under "Character Change" and then "Change
        // Button".
        AddButton(changeButton, "LeftArrow", "previous_character_button");
        AddButton(changeButton, "RightArrow", "next_character_button");

        // The two upgrade buttons differ in tag, one for credits and one for premium credits. Each
        // holds the price text that CharacterScroll is given.
        Button upgradeCredit = AddButton(panel, "Upgrade_credit", "upgrade_character_Credit");
        Button upgradePremiumCredit = AddButton(panel, "Upgrade_premium_credit", "upgrade_character_PremiumCredits");
        AddButton(panel, "Close Button", "close_button");

        CharacterScroll scroll = panel.AddComponent<CharacterScroll>();
        scroll.ScrollContainer = cards;
        scroll.ScrollCamera = scrollCamera;
        // The size 3.5 again matches the scroll camera's orthographic size.
        scroll.ScrollCameraSize = 3.5f;
        scroll.levelProgressBar = AddSprite(panel, "Level Progress Bar").transform;
        scroll.LevelText = AddText(panel, "Level Text");
        scroll.LevelExpText = AddText(panel, "Level Exp Text");
        scroll.UpgradeCreditPriceText = AddText(upgradeCredit.gameObject, "Price Text");
        scroll.UpgradePremiumCreditPriceText = AddText(upgradePremiumCredit.gameObject, "Price Text");
        scroll.BoughtOrUpgradedText = AddLabel(panel, "Bought Or Upgraded Text");
        // The icon list is copied from a three-entry array, "Character Icon 0" to "Character Icon
        // 2".
        scroll.CharacterIcons = new List<Sprite>(Sprites("Character Icon", CharacterCount));

        ui.CharacterPanel = Inactive(panel);
    }

    // ---------------------------------------------------------------
    // Options, shop and events
    // ---------------------------------------------------------------

    private static void OptionsPanel(GameObject gui, UIManagerMenu ui)
    {
        GameObject panel = Child(gui, "Options Panel");
        // The options root carries the "options_window" tag. Its close button is tagged
        // "close_button", as on every dialog here that has one.
        panel.tag = "options_window";
        AddButton(panel, "Close Button", "close_button");

        GameObject container = Child(panel, "Options Container");
        Button musicButton = AddButton(container, "Music Button", "music_button");
        // The "Disabled" sprite is nested under a sprite holder inside each toggle button, not
        // placed on the button itself.
        AddSprite(Child(musicButton.gameObject, "Music Sprite"), "Disabled");
        Button sfxButton = AddButton(container, "SFX Button", "sfx_button");
        AddSprite(Child(sfxButton.gameObject, "SFX Sprite"), "Disabled");

        ui.OptionsPanel = Inactive(panel);
    }

    private static void ShopPanel(GameObject gui, UIManagerMenu ui)
    {
        // The shop root carries the "shop_window" tag.
        GameObject panel = Child(gui, "Shop Panel");
        panel.tag = "shop_window";
        AddButton(panel, "Close Button", "close_button");

        // Premium credits for money, one button per catalogue item (CreditScroll names and
        // prices them from the catalogue).
        GameObject creditsHolder = Child(panel, "Credits Holder");
        string[] gems = { "Gem 60", "Gem 125", "Gem 220", "Gem 360" };
        for (int i = 0; i < gems.Length; i++)
        {
            // All four gem buttons share one tag, so they are told apart only by name. They sit
            // 2.8 apart, centred: x -4.2, -1.4, 1.4 and 4.2.
            Button gemButton = AddButton(creditsHolder, gems[i], "premium_credits_button");
            gemButton.transform.localPosition = new Vector3(-4.2f + i * 2.8f, 0, 0);
            AddLabel(gemButton.gameObject, "Credit Price Text");
            AddText(gemButton.gameObject, "Credit Amount Text");
        }

        // Credits for premium credits, at the game's rate of a thousand credits a gem.
        AddButton(panel, "Coins 2000", "credits_button").Parameter = 2000;

        // CreditScroll is given only the gem holder. The credits button is created outside that
        // holder.
        panel.AddComponent<CreditScroll>().Holder = creditsHolder;

        ui.ShopPanel = Inactive(panel);
    }

    private static void EventPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        // The events root carries the "event_panel" tag.
        GameObject panel = Child(gui, "Event_Panel");
        panel.tag = "event_panel";

        // A 15 by 2 collider on the "Bunding Box" child.
        Child(panel, "Bunding Box").AddComponent<BoxCollider2D>().size = new Vector2(15f, 2f);

        // An endless strip of the three bundles' tabs, twice over, 7.5 apart.
        GameObject tabs = Child(panel, "Tabs");
        // With i % 3 + 1 the six tabs are named tab_1, tab_2, tab_3, tab_1, tab_2, tab_3. Their x
        // runs from -22.5 up to 15 in steps of 7.5, all at y 3.
        for (int i = 0; i < 6; i++)
        {
            Button tab = AddButton(tabs, "tab_" + (i % 3 + 1), "event_tab");
            tab.transform.localPosition = new Vector3(-22.5f + i * 7.5f, 3f, 0);
            Child(tab.gameObject, "Snap Point").tag = "snap_point";
            AddSprite(tab.gameObject, "Tab Sprite");
        }

        GameObject contents = Child(panel, "Event_contents");
        // The three contents get event indexes 0, 1 and 2, in the same order they are stored in
        // EventsContents. Their prices are 0, 500 and 600.
        GameObject batman = EventContent(contents, "event_content_batman", 0, 0);
        GameObject panda = EventContent(contents, "event_content_panda", 1, 500);
        GameObject f1 = EventContent(contents, "event_content_f1", 2, 600);

        AddButton(panel, "right_button", "next_event_tab_button");
        AddButton(panel, "left_button", "previous_event_tab_button");
        AddButton(panel, "Close Button", "close_button");

        event_tabs_scroll scroll = panel.AddComponent<event_tabs_scroll>();
        scroll.ScrollContainer = tabs;
        scroll.ScrollCamera = scrollCamera;
        scroll.ScrollCameraSize = 3.5f;
        // A DeltaDistance of 45 equals six tabs times their 7.5 spacing, the length of the whole
        // strip.
        scroll.DeltaDistance = 45f;

        ui.EventPanel = Inactive(panel);
        // The first content is stored as built, while the other two pass through Inactive.
        ui.EventsContents = new GameObject[] { batman, Inactive(panda), Inactive(f1) };
    }

    // An event bundle; the panda car and the F1 car with its driver sell for premium credits, at
    // their car's price. The batman content sends the player to the shop.
    private static GameObject EventContent(GameObject contents, string name, int eventIndex, int price)
    {
        Button content = AddButton(contents, name, "event_content");
        // Parameter carries the event's index, as the checkpoint buttons carry their number.
        content.Parameter = eventIndex;
        GameObject textBuy = Child(content.gameObject, "text_buy");
        // The "text_bought" child passes through Inactive, while "text_buy" does not.
        Inactive(Child(content.gameObject, "text_bought"));
        // With a price of 0 no ShopItem is added and "text_buy" stays empty. A price of 500 gives
        // a ShopItem charging 500 premium credits, with its price text under "text_buy".
        if (price > 0)
        {
            ShopItem item = content.gameObject.AddComponent<ShopItem>();
            item.CreditType = Enums.CreditType.PremiumCredits;
            item.Price = price;
            item.PriceText = AddText(textBuy, "Price Text");
        }
        return content.gameObject;
    }

    // ---------------------------------------------------------------
    // Level, boss and endless dialogs
    // ---------------------------------------------------------------

    private static void LevelPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        GameObject panel = Child(gui, "Level Panel");
        // The level dialog's root carries the "checkpoint_window" tag.
        panel.tag = "checkpoint_window";

        AddSprite(panel, "1st Star Sprite");
        AddSprite(panel, "2nd Star Sprite");
        AddSprite(panel, "3rd Star Sprite");
        // The objectives: finish, beat the time, and no damage or the sacks.
        GameObject completed = Child(panel, "Challenge 1");
        // Challenge 1 gets only its OK icon. Challenges 2 and 3 also get a translated text, and
        // Challenge 2 also gets the extra time particle system.
        AddSprite(completed, "Challenge OK Icon");
        GameObject fastTime = Child(panel, "Challenge 2");
        AddSprite(fastTime, "Challenge OK Icon");
        AddLabel(fastTime, "Challenge Text");
        Child(fastTime, "ExtraTime_Sparkles").AddComponent<ParticleSystem>();
        GameObject third = Child(panel, "Challenge 3");
        AddSprite(third, "Challenge OK Icon");
        AddLabel(third, "Challenge Text");
        AddSprite(third, "Challenge Icon");

        // These two are plain named children with no Button, tag or collider.
        Child(panel, "Buy Credits Button");
        Child(panel, "Buy Item Button");

        // The level dialog's play button and the boss dialog's play button share the
        // "play_checkpoint_button" tag.
        Button playButton = AddButton(panel, "Play Button", "play_checkpoint_button");
        GameObject playSprite = Child(playButton.gameObject, "Play Checkpoint Sprite");
        AddText(playSprite, "Fuel Cost Text");
        AddSprite(playSprite, "Fuel Icon");

        AddLabel(panel, "Best Time Text");
        AddText(panel, "Best Time");
        AddText(panel, "Number Text");

        // The recommended car, with the button that buys or chooses it.
        GameObject tipCar = Child(panel, "Tip_Car");
        // Extra_button and Choose Button both carry "ingame_change_car_button". Buy_button has its
        // own tag and a text child.
        AddButton(tipCar, "Extra_button", "ingame_change_car_button");
        AddText(AddButton(tipCar, "Buy_button", "ingame_buy_vehicle").gameObject, "text");
        AddButton(tipCar, "Choose Button", "ingame_change_car_button");
        Child(tipCar, "Chosen Button");
        Child(tipCar, "vehicle_position");
        AddLabel(tipCar, "Name");

        AddButton(panel, "Close Button", "close_button");
        // The level dialog gets its own six-item quick shop and vertical scroll.
        QuickShop(panel, scrollCamera);

        LevelDialog dialog = panel.AddComponent<LevelDialog>();
        dialog.NoDamageIcon = Blank("No Damage Icon");
        dialog.BallSackIcon = Blank("Ball Sack Icon");
        // Eight preview prefabs, "Vehicle Preview 1" to "Vehicle Preview 8", are stored in vehicle
        // order, each carrying only a SpriteRenderer.
        dialog.Vehicles = new GameObject[VehicleCount];
        for (int i = 0; i < VehicleCount; i++)
        {
            dialog.Vehicles[i] = Host.CreatePrefab("Vehicle Preview " + (i + 1));
            dialog.Vehicles[i].AddComponent<SpriteRenderer>();
        }

        ui.LevelPanel = Inactive(panel);
    }

    private static void QuickShop(GameObject panel, GameObject scrollCamera)
    {
        // Each call builds a separate six-cell list with its own scroll under the given panel, so
        // the level and boss dialogs do not share one.
        GameObject quickShop = Child(panel, "Quick Shop");
        GameObject itemList = FreakShopList(quickShop, "Item List", false);
        AddVerticalScroll(quickShop, itemList, scrollCamera);
    }

    private static void BossPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        GameObject panel = Child(gui, "Boss Panel");
        // The boss dialog's root carries the "boss_window" tag.
        panel.tag = "boss_window";

        GameObject available = Child(panel, "Available Container");
        // The fuel text and icon sit directly on the play button here, whereas the level and
        // endless dialogs put them under a "Play Checkpoint Sprite" child.
        Button playButton = AddButton(available, "Play Button", "play_checkpoint_button");
        AddText(playButton.gameObject, "Fuel Cost Text");
        AddSprite(playButton.gameObject, "Fuel Icon");
        Inactive(Child(available, "Bonus Requirement"));

        GameObject notAvailable = Child(panel, "Not Available Container");
        GameObject starCell = Child(notAvailable, "Star Cell");
        AddText(starCell, "Star Text");

        AddText(panel, "Rewards Text");
        AddButton(panel, "Close Button", "close_button");
        QuickShop(panel, scrollCamera);

        BossDialog dialog = panel.AddComponent<BossDialog>();
        dialog.AvailableContainer = available;
        dialog.NotAvailableContainer = notAvailable;
        dialog.BlockContainer = Child(panel, "Block Container");
        // Both OK icons are created under the not available container, beside the star cell.
        dialog.StarOkIcon = AddSprite(notAvailable, "Star Ok Icon");
        dialog.LevelOkIcon = AddSprite(notAvailable, "Level Ok Icon");
        dialog.CarIcons = Sprites("Car Icon", VehicleCount);
        dialog.CharacterIcons = Sprites("Character Icon", CharacterCount);
        // Both prototypes are prefabs made through Host.CreatePrefab. The first has a translated
        // label and the second a plain amount text.
        dialog.RewardTextIconPrototype = RewardIconPrefab("Reward Text Icon", true);
        dialog.RewardValueIconPrototype = RewardIconPrefab("Reward Value Icon", false);
        dialog.RewardIcons = new List<BossDialog.RewardIcon>();
        // Each of the eight reward types gets one entry. Its sprite is named from the enum
        // member's name, so i = 0 gives "Reward " followed by the first member's name.
        // RewardPanel's Sprites call names its sprites by index instead.
        for (int i = 0; i < RewardTypeCount; i++)
        {
            BossDialog.RewardIcon icon = new BossDialog.RewardIcon();
            icon.type = (Enums.Reward)i;
            icon.sprite = Blank("Reward " + (Enums.Reward)i);
            icon.localScale = Vector3.one;
            dialog.RewardIcons.Add(icon);
        }

        ui.BossPanel = Inactive(panel);
    }

    // A reward icon: its sprite and its text, a translated label or the amount.
    private static GameObject RewardIconPrefab(string name, bool translatedText)
    {
        // The root carries a SpriteRenderer of its own, besides the child "Reward Sprite".
        GameObject icon = Host.CreatePrefab(name);
        icon.AddComponent<SpriteRenderer>();
        // Either branch names the text object "Reward Text", so a lookup by that name finds it in
        // both prototypes.
        if (translatedText)
        {
            AddLabel(icon, "Reward Text");
        }
        else
        {
            AddText(icon, "Reward Text");
        }
        AddSprite(icon, "Reward Sprite");
        return icon;
    }

    private static void EndlessPanel(GameObject gui, UIManagerMenu ui)
    {
        GameObject panel = Child(gui, "Endless Panel");
        // The endless dialog's root carries the "endless_window" tag.
        panel.tag = "endless_window";

        AddText(panel, "Best Score Text");
        AddText(panel, "Best Score");
        // The play button's tag differs from the checkpoint dialogs' play tag. EndlessDialog is
        // given the button itself.
        Button playButton = AddButton(panel, "Play Button", "play_endless_button");
        GameObject playSprite = Child(playButton.gameObject, "Play Checkpoint Sprite");
        AddText(playSprite, "Fuel Cost Text");
        AddSprite(playSprite, "Fuel Icon");
        AddButton(panel, "Close Button", "close_button");

        panel.AddComponent<EndlessDialog>().PlayEndlessButton = playButton.gameObject;

        ui.EndlessPanel = Inactive(panel);
    }

    // ---------------------------------------------------------------
    // Stats and achievements
    // ---------------------------------------------------------------

    private static void StatsPanel(GameObject gui, UIManagerMenu ui, GameObject scrollCamera)
    {
        GameObject panel = Child(gui, "Stats Panel");
        // The stats dialog's root carries the "stats_window" tag.
        panel.tag = "stats_window";
        AddButton(panel, "Close Button", "close_button");

        GameObject tabContainer = Child(panel, "Tab Container");
        AddButton(tabContainer, "Achievements Tab Button", "achievements_tab_button");
        AddButton(tabContainer, "Stats Tab Button", "stats_tab_button");

        GameObject achievementsContainer = Child(panel, "Achievements Container");
        GameObject holder = Child(achievementsContainer, "Achievements Holder");
        // Thirteen rows are built, for achievement values 0 to 12.
        for (int i = 0; i < 13; i++)
        {
            AchievementRow(holder, i);
        }
        // The achievements holder scrolls inside its container with the same 1.5 row spacing the
        // rows use.
        AddVerticalScroll(achievementsContainer, holder, scrollCamera);

        GameObject statsObject = Child(panel, "Stats Container");
        StatsContainer stats = statsObject.AddComponent<StatsContainer>();
        // Each stats field is a plain text under the stats container.
        stats.OverallGameTime = AddText(statsObject, "Overall Game Time Text");
        stats.AirTime = AddText(statsObject, "Air Time Text");
        stats.MetersTravelled = AddText(statsObject, "Meters Travelled Text");
        stats.FrontFlips = AddText(statsObject, "Front Flips Text");
        stats.BackFlips = AddText(statsObject, "Back Flips Text");
        stats.Deaths = AddText(statsObject, "Deaths Text");

        StatsDialog dialog = panel.AddComponent<StatsDialog>();
        dialog.TabContainer = tabContainer;
        dialog.AchievementsContainer = achievementsContainer;
        // Only the stats container passes through Inactive; the achievements container does not.
        dialog.StatsContainer = Inactive(statsObject);

        ui.StatsPanel = Inactive(panel);
    }

    // Row i shows achievement i (Enums.Achievement order), 1.5 below the one before.
    private static void AchievementRow(GameObject holder, int index)
    {
        // The row's index becomes the achievement type by cast. Index 12 gives the object name
        // "Achievement Item13", at y -18.
        Enums.Achievement type = (Enums.Achievement)index;
        GameObject row = Child(holder, "Achievement Item" + (index + 1));
        row.transform.localPosition = new Vector3(0, -1.5f * index, 0);

        GameObject levelContainer = Child(row, "Level Container");
        AddSprite(levelContainer, "1st Level Sprite");
        AddSprite(levelContainer, "2nd Level Sprite");
        AddSprite(levelContainer, "3rd Level Sprite");
        Button reclaimButton = AddButton(row, "Reclaim Button", "reclaim_button");
        TextMesh reward = AddText(row, "Reward");
        // The "Done" sprite passes through Inactive and is not kept on AchievementItem.
        Inactive(AddSprite(row, "Done").gameObject);
        GameObject progression = Child(row, "Progression");
        AddSprite(progression, "Progress Bar");
        AddText(progression, "Progress Text");
        // The description's translation key is built from the enum member's name, for example
        // "Achievement." followed by that name.
        AddLabel(row, "Achievement Description Text").Key = "Achievement." + type;

        // AchievementItem is given the level container, the reclaim button and the reward text.
        // The progression bar and its text are only children of the row.
        AchievementItem item = row.AddComponent<AchievementItem>();
        item.AchievementType = type;
        item.LevelContainer = levelContainer;
        item.ReclaimButton = reclaimButton.gameObject;
        item.Reward = reward;
    }

    // ---------------------------------------------------------------
    // Fuel and sign-in
    // ---------------------------------------------------------------

    private static void FuelPanel(GameObject gui, UIManagerMenu ui)
    {
        GameObject panel = Child(gui, "Fuel Panel");
        // The fuel dialog's root carries the "fuel_window" tag.
        panel.tag = "fuel_window";
        AddButton(panel, "Close Button", "close_button");

        // The purchase buttons are named as the catalogue names their items.
        GameObject normal = Child(panel, "Normal Fuel Content");
        AddText(normal, "ReFuel Time");
        AddText(normal, "ReFuel Time Description");
        Button fullFuel = AddButton(normal, "Full Fuel", "unlimited_fuel_button");
        Button oneYuanFullFuel = AddButton(normal, "OneYuan Full Fuel", "oneyuan_fullfuel_button");
        // This "Denied Icon" is a child of the purchase button. The one stored on FuelDialog is a
        // separate sprite directly under the normal content.
        AddSprite(oneYuanFullFuel.gameObject, "Denied Icon");
        Button watchAd = AddButton(normal, "Watch AD Button", "watch_ad_button");

        FuelDialog dialog = panel.AddComponent<FuelDialog>();
        dialog.WatchADButton = watchAd.gameObject;
        dialog.oneYuanFuelTankButton = oneYuanFullFuel.gameObject;
        dialog.UnlimitedFuelButton = fullFuel.gameObject;
        dialog.DeniedIcon = AddSprite(normal, "Denied Icon").gameObject;
        dialog.NormalFuelContent = normal;
        // The unlimited fuel content is created empty and passes through Inactive. The normal
        // content does not.
        dialog.UnlimitedFuelContent = Inactive(Child(panel, "Unlimited Fuel Content"));

        ui.FuelPanel = Inactive(panel);
    }

    private static void SigninPanel(GameObject gui, UIManagerMenu ui)
    {
        GameObject panel = Child(gui, "Sign in Panel");
        // The sign-in dialog's root carries the "sign_in_panel" tag.
        panel.tag = "sign_in_panel";
        AddButton(panel, "Close Button", "close_button");

        GameObject board = Child(panel, "Reward Board");
        SigninPanel signin = panel.AddComponent<SigninPanel>();
        signin.rewardObjects = new GameObject[7];
        // Seven day sprites sit 1.5 apart, centred: x -4.5, -3, and so on up to 4.5. Each has a
        // "check" sprite that passes through Inactive.
        for (int i = 0; i < 7; i++)
        {
            GameObject day = AddSprite(board, "Day " + (i + 1)).gameObject;
            day.transform.localPosition = new Vector3(-4.5f + i * 1.5f, 0, 0);
            Inactive(AddSprite(day, "check").gameObject);
            signin.rewardObjects[i] = day;
        }

        // The sign button holds a sprite object whose two text children are plain named objects.
        Button signButton = AddButton(board, "Sign in Button", "sign_in_button");
        GameObject spriteObject = Child(signButton.gameObject, "sprite object");
        AddSprite(spriteObject, "sprite");
        Child(spriteObject, "signed_text");
        Child(spriteObject, "signin_text");
        // The particle system is on its own child of the board, and SigninPanel is given it.
        signin.star_Particle = Child(board, "Star Particle").AddComponent<ParticleSystem>();

        // Sharing claims the day's reward once more.
        AddButton(panel, "Friend Share Button", "friend_share_button");
        // The two share buttons differ only in name and tag.
        AddButton(panel, "WeiXin Share Button", "weixin_share_button");

        ui.SigninPanel = Inactive(panel);
    }

    // ---------------------------------------------------------------
    // Dialogs, notice, fader and loading mask
    // ---------------------------------------------------------------

    private static void RewardPanel(GameObject gui, UIManagerMenu ui)
    {
        GameObject panel = Child(gui, "Reward Panel");
        // The reward panel's root carries the "reward_panel" tag.
        panel.tag = "reward_panel";
        // The reward panel's only button is named "Play Button" but carries "close_button", so
        // pressing it does what the close buttons do.
        AddButton(panel, "Play Button", "close_button");

        RewardDialog dialog = panel.AddComponent<RewardDialog>();
        dialog.RewardIconPrototype = RewardIconPrefab("Reward Icon", false);
        dialog.RewardContainer = Child(panel, "Reward Container").transform;
        // RewardSprites holds eight blanks named by index, "Reward 0" to "Reward 7".
        dialog.RewardSprites = Sprites("Reward", RewardTypeCount);

        ui.RewardDialog = Inactive(panel);
    }

    private static void OutOfCoinsDialog(GameObject gui, UIManagerMenu ui)
    {
        GameObject dialogObject = Child(gui, "Out Of Coins Dialog");
        // This dialog's root carries the "out_of_coins_window" tag.
        dialogObject.tag = "out_of_coins_window";
        AddButton(dialogObject, "Close Button", "close_button");

        GemDialog dialog = dialogObject.AddComponent<GemDialog>();
        dialog.CoinMissingText = AddText(dialogObject, "Coin Missing Text");
        dialog.GemAmountText = AddText(dialogObject, "Gem Amount Text");
        // GemButtonObject receives the Button component returned by AddButton, not its GameObject.
        dialog.GemButtonObject = AddButton(dialogObject, "Use Gems Button", "use_gems_button");

        ui.OutOfCoinsDialog = Inactive(dialogObject);
    }

    private static void BuyMoreGemsDialog(GameObject gui, UIManagerMenu ui)
    {
        GameObject dialog = Child(gui, "Buy More Gems Dialog");
        dialog.tag = "buy_more_gems_dialog";
        // This dialog's shop button shares "shop_button" with the top bar's shop button.
        AddButton(dialog, "Shop Button", "shop_button");
        AddButton(dialog, "Close Button", "close_button");
        ui.BuyGemsDialog = Inactive(dialog);
    }

    private static void ExitConfirmationDialog(GameObject gui, UIManagerMenu ui)
    {
        GameObject dialog = Child(gui, "Exit Confirmation Dialog");
        dialog.tag = "exit_confirmation_dialog";
        AddButton(dialog, "Close Button", "close_button");
        // Okay carries "exit_button", while Close and Cancel both carry "close_button".
        AddButton(dialog, "Okay Button", "exit_button");
        AddButton(dialog, "Cancel Button", "close_button");
        ui.ExitConfirmationDialog = Inactive(dialog);
    }

    private static void PurchaseFailedDialog(GameObject gui, UIManagerMenu ui)
    {
        GameObject dialog = Child(gui, "Purchase Failed Dialog");
        dialog.tag = "purchase_failed_window";
        // Named "Use Gems Button" but tagged "close_button".
        AddButton(dialog, "Use Gems Button", "close_button");
        ui.PurchaseFailedDialog = Inactive(dialog);
    }

    // Stays active: its SuperDialog shows and hides only the renderers.
    private static NotificationBox NotificationBox(GameObject gui)
    {
        // The box is itself a sprite under GUI, and its title and message texts are its children.
        GameObject box = AddSprite(gui, "Notification Box").gameObject;
        box.AddComponent<NotificationAnimation>();
        NotificationBox notificationBox = box.AddComponent<NotificationBox>();
        notificationBox.TitleText = AddText(box, "Title Text");
        notificationBox.MessageText = AddText(box, "Message Text");
        return notificationBox;
    }

    private static void Fader(GameObject gui, UIManagerMenu ui)
    {
        // The fader is a single sprite under GUI that passes through Inactive before the manager
        // stores it.
        ui.Fader = Inactive(AddSprite(gui, "Fader").gameObject);
    }

    private static void LoadingMask(GameObject gui, UIManagerMenu ui)
    {
        GameObject mask = Child(gui, "Loading Mask");
        // The loading mask carries MenuLoadingMask, and its one child is a translated label named
        // "Text".
        mask.AddComponent<MenuLoadingMask>();
        AddLabel(mask, "Text");
        ui.LoadingMask = Inactive(mask);
    }

    // ---------------------------------------------------------------
    // Helpers
    // ---------------------------------------------------------------

    private static Translatable AddLabel(GameObject parent, string name)
    {
        // The Translatable sits on the same object as the text and is what gets returned, so
        // callers can set its Key, as AchievementRow does.
        return AddText(parent, name).gameObject.AddComponent<Translatable>();
    }

    // A tappable button: its sprite (the one it fades when pressed), its collider and its tag.
    private static Button AddButton(GameObject parent, string name, string tag)
    {
        return AddButton<Button>(parent, name, tag);
    }

    private static T AddButton<T>(GameObject parent, string name, string tag) where T : Button
    {
        // The button object is created by Child under the given parent, then tagged. That tag is
        // what selects the button's action.
        GameObject button = Child(parent, name);
        button.tag = tag;
        button.AddComponent<SpriteRenderer>();
        // T lets subclasses such as EndlessButton get the same setup.
        T component = button.AddComponent<T>();
        // A GameObject can hold several BoxCollider2D components, so the check keeps the button at
        // one collider if adding T already brought one.
        if (button.GetComponent<BoxCollider2D>() == null)
        {
            button.AddComponent<BoxCollider2D>();
        }
        return component;
    }

    private static Sprite[] Sprites(string name, int count)
    {
        // Each entry is a Blank named with the given name and its zero-based index, so
        // Sprites("Level", 7) yields "Level 0" to "Level 6". A count of 0 gives an empty array,
        // and a negative count makes the array creation throw.
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Blank(name + " " + i);
        }
        return sprites;
    }
}
