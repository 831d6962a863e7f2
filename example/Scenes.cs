// The host's part of the editor: the four scenes in build order, laid out in code with the objects,
// components, tags and wired fields that the scripts expect, as the scene files would hold them.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Registration order sets the build index: MainMenu is 0, VehicalSelection is 1,
    /// LevelSelection is 2 and Level1 is 3. Application.LoadLevel(int) and loadedLevel use these
    /// indices. A name passed to a load request must match one of these strings exactly, or
    /// RequestScene throws.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("MainMenu", MainMenu);
        EngineHost.RegisterScene("VehicalSelection", () => Make("Vehicles").AddComponent<VehicleSelectionScript>());
        EngineHost.RegisterScene("LevelSelection", LevelSelection);
        EngineHost.RegisterScene("Level1", Level1);
    }

    /// <summary>
    /// The GameObject constructor adds the object to the loaded scene's list. An object made
    /// inactive stays in that list, but Find and FindObjectOfType skip it until it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        // The Transform.parent setter appends the object to its parent's child list, so child
        // indices follow creation order, and a null parent leaves a root object.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// ApplyLoad calls this layout after it clears the previous scene's objects, timers and
    /// touches. The handler's fields point at the panels it switches between.
    /// </summary>
    static void MainMenu()
    {
        GameObject menu = Make("Menu");
        MainMenuHandler handler = menu.AddComponent<MainMenuHandler>();
        handler.MainPanel = Make("MainPanel", menu);
        handler.SettingPanel = Make("SettingPanel", menu);
        SettingScript settings = handler.SettingPanel.AddComponent<SettingScript>();
        // Of the ten ticks, only HighTick starts active. The rest stay hidden until SettingScript
        // turns them on.
        GameObject Tick(string name) => Make(name, handler.SettingPanel, name == "HighTick");
        settings.ButtonsTick = Tick("ButtonsTick");
        settings.SteeringTick = Tick("SteeringTick");
        settings.TiltTick = Tick("TiltTick");
        settings.HighTick = Tick("HighTick");
        settings.LowTick = Tick("LowTick");
        settings.MediumTick = Tick("MediumTick");
        settings.SoundOn = Tick("SoundOn");
        settings.SoundOff = Tick("SoundOff");
        settings.MusicOn = Tick("MusicOn");
        settings.MusicOff = Tick("MusicOff");
        handler.QuitPanel = Make("QuitPanel", menu);
        handler.rateus = Make("RateUs", menu);
        handler.Loading = Make("Loading", menu);
        // The privacy panel starts inactive, so Find("Privacy") gives null until a script
        // activates it.
        handler.Privacydial = Make("Privacy", menu, false);
        handler.CashText = Make("Cash", menu).AddComponent<Text>();
    }

    static void LevelSelection()
    {
        Make("MainMenuSound").AddComponent<AudioSource>();
        GameObject selection = Make("LevelSelection");
        LevelSelectionScript script = selection.AddComponent<LevelSelectionScript>();
        script.LocksParent = Make("Levels", selection);
        // Nine buttons are made, Level1 to Level9, at child indices 0 to 8 of Levels. Each has a
        // Lock child with an Image.
        for (int i = 1; i <= 9; i++)
        {
            GameObject level = Make("Level" + i, script.LocksParent);
            level.AddComponent<Button>();
            Make("Lock", level).AddComponent<Image>();
        }
        // Loading starts hidden under the selection object.
        script.Loading = Make("Loading", selection, false);
    }

    /// <summary>
    /// One scene holds the objects for all nine levels. The test helper sets C_Level in PlayerPrefs
    /// and then loads this same scene for any level.
    /// </summary>
    static void Level1()
    {
        Make("GamePlaySound").AddComponent<AudioSource>();
        Make("BittonClick").AddComponent<AudioSource>();
        GameObject hud = Make("HUD");
        GamePlayManager manager = hud.AddComponent<GamePlayManager>();
        manager.LevelComplete = Make("LevelComplete", hud);
        manager.LevelFail = Make("LevelFail", hud);
        manager.PausePanel = Make("PausePanel", hud);
        manager.HealthFiller = Make("Health", hud).AddComponent<Image>();
        manager.PassengerCounts = Make("PassengerCounts", hud).AddComponent<Text>();
        manager.TotalCash = Make("TotalCash", hud).AddComponent<Text>();
        manager.rewardText = Make("Reward", hud).AddComponent<Text>();
        manager.KMPHDialouge = Make("KMPH", hud);
        manager.KMPHanim = manager.KMPHDialouge.AddComponent<Animator>();
        manager.engineBtn = Make("EngineButton", hud).AddComponent<Image>();
        GameObject controls = Make("Controls", hud);
        // The park filler, controls and fade object are not stored on the manager. Each bus's
        // ChangeTransform gets them, so both buses share the same ones.
        Image parkFiller = Make("ParkFiller", hud).AddComponent<Image>();
        GameObject fade = Make("Fade", hud);
        // Nine rewards give one entry per level group, from 500 for the first up to 1300 for the
        // ninth.
        manager.rewardCash = new[] { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300 };
        manager.WiperAnim = Make("Wiper1").AddComponent<Animator>();
        manager.WiperAnim2 = Make("Wiper2").AddComponent<Animator>();
        GameObject cam01 = Make("Cam01"), cam02 = Make("Cam02");
        Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();

        GameObject vehicles = Make("Vehicles");
        GameObject Bus(string name)
        {
            // Each bus starts inactive and tagged Player, and it carries a Rigidbody, a Collider,
            // the car controller and the parking script. The enter command can name a bus only
            // once something has activated it.
            GameObject bus = Make(name, vehicles, false, "Player");
            bus.AddComponent<Rigidbody>();
            bus.AddComponent<Collider>();
            bus.AddComponent<RCC_CarControllerV3>();
            ChangeTransform parking = bus.AddComponent<ChangeTransform>();
            parking.filler = parkFiller;
            parking.Cam01 = cam01;
            parking.Cam02 = cam02;
            parking.faddingImg = fade;
            parking.Controls = controls;
            Make("FrontLights", bus);
            return bus;
        }
        // Cars holds Bus1 at index 0 and Bus2 at index 1.
        vehicles.AddComponent<MyVehicleManager>().Cars = new[] { Bus("Bus1"), Bus("Bus2") };

        (Animator, splineMove) Walker(string name, GameObject parent, bool counted)
        {
            // Counted walkers are tagged Pass and get a PassengerCount and a Collider, while door
            // walkers get neither. The returned Animator and splineMove pair is deconstructed into
            // the behaviour's paired fields.
            GameObject walker = Make(name, parent, true, counted ? "Pass" : "Untagged");
            if (counted)
            {
                walker.AddComponent<PassengerCount>();
                walker.AddComponent<Collider>();
            }
            return (walker.AddComponent<Animator>(), walker.AddComponent<splineMove>());
        }
        GameObject passengers = Make("Passengers");
        PassengerBehaviour boarding = passengers.AddComponent<PassengerBehaviour>();
        (boarding.Pass01, boarding.Move01) = Walker("Passenger1", passengers, true);
        (boarding.Pass02, boarding.Move02) = Walker("Passenger2", passengers, true);
        (boarding.Pass03, boarding.Move03) = Walker("Passenger3", passengers, true);
        GameObject doorPassengers = Make("DoorPassengers");
        PassengerBehaviour1 doorBoarding = doorPassengers.AddComponent<PassengerBehaviour1>();
        // The door is a child of DoorPassengers, and its Animator goes to PassengerBehaviour1.
        doorBoarding.Door = Make("Door", doorPassengers).AddComponent<Animator>();
        (doorBoarding.Pass01, doorBoarding.Move01) = Walker("DoorPassenger1", doorPassengers, false);
        (doorBoarding.Pass02, doorBoarding.Move02) = Walker("DoorPassenger2", doorPassengers, false);
        (doorBoarding.Pass03, doorBoarding.Move03) = Walker("DoorPassenger3", doorPassengers, false);
        // A root trigger tagged Count with a Collider, so an enter command can touch it.
        Make("CountTrigger", null, true, "Count").AddComponent<Collider>();
        GameObject hider = Make("PassengerHider");
        hider.AddComponent<PassengerFalse>();
        hider.AddComponent<Collider>();

        GameObject levels = Make("Levels");
        levels.AddComponent<LevelsHandlerScript>();
        // Each of the nine level groups holds Point0, Point1 and Point2 at x = 100 * i. For
        // example, Point2 lies at (200, 0, 50). Only Point0 starts active.
        for (int l = 1; l <= 9; l++)
        {
            GameObject level = Make("Level" + l, levels);
            for (int i = 0; i < 3; i++) Make("Point" + i, level, i == 0).transform.position = new Vector3(100 * i, 0, 50);
        }
        GameObject stops = Make("Stops");
        stops.AddComponent<ActiveNextPlace>();
        for (int i = 1; i <= 4; i++)
        {
            // All four stops start inactive. Stop1 to Stop3 each hold a Park trigger tagged Park,
            // and Stop4 has none.
            GameObject stop = Make("Stop" + i, stops, false);
            if (i < 4) Make("Park" + i, stop, true, "Park").AddComponent<Collider>();
        }
        // Because children are indexed in creation order, the marker's first target is Point0 of
        // Level1.
        Make("Marker").AddComponent<SmoothFollow>().target = levels.transform.GetChild(0).GetChild(0);

        DayNightScript dayNight = Make("DayNight").AddComponent<DayNightScript>();
        // The materials, day textures and night textures are paired by index, eight of each. The
        // materials start with no texture, so show lists blank names until DayNightScript assigns
        // one.
        dayNight.MainMaterials = Enumerable.Range(0, 8).Select(i => new Material { name = "Material" + i }).ToArray();
        dayNight.DayTexture = Enumerable.Range(0, 8).Select(i => new Texture { name = "Day" + i }).ToArray();
        dayNight.nightTexture = Enumerable.Range(0, 8).Select(i => new Texture { name = "Night" + i }).ToArray();
        // The signal has a trigger Collider and three light children made in the order Amber, Red,
        // Green.
        GameObject signal = Make("Signal");
        signal.AddComponent<LightEffects>();
        signal.AddComponent<Collider>();
        Make("Amber", signal);
        Make("Red", signal);
        Make("Green", signal);
        Make("SignalHud").AddComponent<PlayerSignals>();
    }
}
