// The start: a console player that does the engine's part for the game's scripts. It lists the
// scenes "Menu" and "GamePlay" in build order, builds each in code as the scene would hold it
// (blank placeholder objects named after the fields that the scripts read), loads "Menu" and reads
// one command a line until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the scripts and objects of whichever scene is loaded. Each scene build sets its own fields
/// and nulls the other scene's, so a command for the other scene finds null and prints "can't do
/// here". mainCamera, manager and mirror are not cleared by BuildMenu, but Show reads them only
/// while play is set.
/// </summary>
public class Player
{
    /// <summary>
    /// Seconds per simulated frame; "wait 1" runs Math.Round(1 / 0.02) = 50 steps.
    /// </summary>
    const float FrameLength = 0.02f;

    MainMenu menu;
    Levelselection selection;
    GamePlay play;
    GameManger manager;
    RCCCarCamera mainCamera;
    RearLookAt mirror;
    GizmoObject gizmo;
    GameObject vehicle;
    /// <summary>
    /// Every placeholder of the current scene, in creation order. Each build clears it, and show
    /// lists the entries that are active themselves.
    /// </summary>
    readonly List<GameObject> switched = new List<GameObject>();

    /// <summary>What the buttons of a level call.</summary>
    static readonly Dictionary<string, Action<GamePlay>> levelButtons = new Dictionary<string, Action<GamePlay>>
    {
        { "pause", g => g.pause() },
        { "resume", g => g.Resume() },
        { "restart", g => g.Restart() },
        { "home", g => g.Home() },
        { "next", g => g.Next() },
        { "pausepanel", g => g.GamePausePanel() },
        { "controls", g => g.ControlSwitch() },
    };

    /// <summary>
    /// The loop ends at the end of input or once Application.Quit has set Engine.quit. The
    /// constructor has already loaded Menu before the first command is read.
    /// </summary>
    public static void Main()
    {
        Player player = new Player();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            player.Command(line);
        }
    }

    public Player()
    {
        // CGlobals' static constructor resets the time scale; run it now, before the menu sets the
        // time scale, so that `show` reading its flags later changes nothing.
        RuntimeHelpers.RunClassConstructor(typeof(CGlobals).TypeHandle);
        Engine.quit = false;
        // The array's order gives the scene indices that Application.LoadLevel(int) and
        // loadedLevel use: Menu is 0 and GamePlay is 1.
        Engine.scenes = new (string, Action)[] { ("Menu", BuildMenu), ("GamePlay", BuildGamePlay) };
        // LoadLevel only records the request, so Step is needed. Its first frame ends by building
        // Menu, and the next frame runs Menu's Awake, Start and Update.
        Application.LoadLevel("Menu");
        Step();
    }

    /// <summary>Runs one frame, and one more after a load so that the new scene starts.</summary>
    static void Step()
    {
        // Frame returns true when it ended in a load, so looping runs the new scene's first frame
        // before the next command is read. The loop goes on as long as each frame ends in a load.
        while (Engine.Frame(FrameLength))
        {
        }
    }

    public void Command(string line)
    {
        // A count of 2 keeps everything after the first word as one argument, spaces included;
        // "enter CarParkingPoint2" gives name "enter" and arg "CarParkingPoint2".
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 0 ? words[0] : "";
        string arg = words.Length > 1 ? words[1].Trim() : "";
        if (name == "")
        {
            return;
        }
        float number;
        // A failed parse leaves number at 0. So "wait" with no number runs no frame, "level" with
        // no number asks for level 0 (reported as not shown), and "tip" with no number sets the
        // angle to 0.
        float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (name == "wait")
        {
            // Rounds to whole frames, so "wait 0.1" runs 5 steps. Stops early once a frame has
            // quit the game.
            for (int i = 0; i < Math.Round(number / FrameLength) && !Engine.quit; i++)
            {
                Step();
            }
            return;
        }
        // Each branch that touches a scene's scripts is guarded by that scene's field, so the same
        // command in the other scene falls through to the final else.
        if (name == "click" && menu != null)
        {
            // The rest of the line goes unchanged to MainMenu.Buttons.
            menu.Buttons(arg);
        }
        else if (name == "level" && selection != null)
        {
            if (!ChooseLevel((int)number))
            {
                // A refused level returns before Step, so no frame runs.
                return;
            }
        }
        else if (name == "key" && arg == "escape")
        {
            // Press only arms the key; the Step at the end of Command lets GetKeyDown see it
            // during that frame.
            Engine.Press(KeyCode.Escape);
        }
        else if (name == "enter" || name == "tip")
        {
            // "tip" always acts on the object tagged Truck; "enter" takes its tag from the
            // argument.
            string tag = name == "enter" ? arg : "Truck";
            GameObject found = GameObject.FindGameObjectWithTag(tag);
            // FindGameObjectWithTag sees only objects active in the hierarchy, and vehicle is null
            // in the menu scene, so both cases end here.
            if (found == null || vehicle == null)
            {
                Console.WriteLine("no active object tagged " + tag);
                return;
            }
            if (name == "enter")
            {
                // Hands the found object's Collider to every component of the vehicle as if it had
                // driven into it. The Trigger helper gives each parking point and level end a
                // Collider for this.
                vehicle.SendMessage("OnTriggerEnter", found.GetComponent<Collider>());
            }
            else
            {
                // Sets a pure roll in degrees: "tip 90" gives (0, 0, 90), with x and y reset to 0.
                found.transform.eulerAngles = new Vector3(0, 0, number);
            }
        }
        else if (levelButtons.ContainsKey(name) && play != null)
        {
            levelButtons[name](play);
        }
        else if (name == "gizmos" && gizmo != null)
        {
            // The editor starts each object's gizmos with the default colour and no transform.
            Gizmos.color = Color.white;
            Gizmos.matrix = Matrix4x4.identity;
            // With a null value, SendMessage calls each component's parameterless OnDrawGizmos.
            gizmo.gameObject.SendMessage("OnDrawGizmos", null);
        }
        else if (name == "show")
        {
            Show();
        }
        else
        {
            Console.WriteLine("can't do here: " + line.Trim());
            return;
        }
        // Every handled command ends with Step, so Update, due Invokes and any requested load run
        // before the next command.
        Step();
    }

    /// <summary>Clicks a level button; one not shown or not interactable does nothing.</summary>
    bool ChooseLevel(int level)
    {
        // Levels are numbered from 1, so level 3 is LevelsToUnlock[2]. A number out of range gives
        // null, which is reported as not shown.
        GameObject button = level >= 1 && level <= selection.LevelsToUnlock.Count ? selection.LevelsToUnlock[level - 1] : null;
        // The buttons are children of LevelSelection1, which BuildMenu creates inactive, so every
        // level stays "not shown" until that panel is activated.
        if (button == null || !button.activeInHierarchy)
        {
            Console.WriteLine("level " + level + " is not shown");
            return false;
        }
        if (!button.GetComponent<Button>().interactable)
        {
            Console.WriteLine("level " + level + " is locked");
            return false;
        }
        // Goes through the menu's own LevelSelection, as the button would.
        menu.LevelSelection(level);
        return true;
    }

    void Show()
    {
        // loadedLevel indexes the same scenes array that the constructor filled.
        Console.WriteLine("scene: " + Engine.scenes[Application.loadedLevel].name);
        Console.WriteLine("active: " + string.Join(", ", switched.Where(o => o.activeSelf).Select(o => o.name)));
        if (play != null)
        {
            Console.WriteLine("timer: " + play.text.text);
        }
        Console.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        Console.WriteLine("audio paused: " + AudioListener.pause);
        Console.WriteLine("levels: " + PlayerPrefs.GetInt("levels") + ", music: " + PlayerPrefs.GetInt("music"));
        Console.WriteLine("isStaring: " + CGlobals.isStaring + ", isTilt: " + CGlobals.isTilt);
        if (play != null)
        {
            Transform followed = mainCamera.playerCar;
            Console.WriteLine("camera: " + (followed == null ? "none" : followed.gameObject.name));
            // A vehicle counts only if it is active in the hierarchy and has a controller with its
            // flag set. The null-conditionals make vehicles with no controller, such as car[5],
            // count as false instead of throwing.
            string[] inControl = manager.car.Where(c => c.activeInHierarchy
                && (c.GetComponent<RCCCarControllerV2>()?.canControl == true || c.GetComponent<BikeControl>()?.activeControl == true))
                .Select(c => c.name).ToArray();
            Console.WriteLine("control: " + (inControl.Length == 0 ? "none" : string.Join(", ", inControl)));
            // Printed as Euler degrees, each from 0 to 360.
            Console.WriteLine("mirror: " + mirror.transform.localRotation.eulerAngles);
        }
    }

    /// <summary>A blank placeholder that the scripts switch; `show` lists it while it is active.</summary>
    GameObject Placeholder(string name, bool active, string tag = "Untagged", Transform parent = null)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.SetActive(active);
        o.transform.parent = parent;
        switched.Add(o);
        return o;
    }

    /// <summary>A trigger that the player's vehicle can drive into.</summary>
    GameObject Trigger(string name, string tag, bool active, Transform parent = null)
    {
        GameObject o = Placeholder(name, active, tag, parent);
        // The Collider is what the "enter" command hands to the vehicle.
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>Fills a field as the inspector does, private [SerializeField] ones too.</summary>
    static void Wire(object script, string field, object value)
    {
        // A misspelt field name makes GetField return null, so SetValue then throws a
        // NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
    }

    /// <summary>
    /// Runs at the end of the loading frame, after the engine has replaced its object list, so
    /// everything created here belongs to the new scene.
    /// </summary>
    void BuildMenu()
    {
        // Clears references to the GamePlay scene so its commands report "can't do here" in the
        // menu.
        switched.Clear();
        play = null;
        gizmo = null;
        vehicle = null;
        menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        // Only the main panel and the two music toggles start active; the other panels start
        // hidden.
        menu.MenuPenal = Placeholder("MenuPenal", true);
        menu.LevelSelection1 = Placeholder("LevelSelection1", false);
        menu.ExitPenal = Placeholder("ExitPenal", false);
        menu.Loading = Placeholder("Loading", false);
        menu.musicOn = Placeholder("musicOn", true);
        menu.musicOff = Placeholder("musicOff", true);
        InappPurchases store = new GameObject("InappPurchases").AddComponent<InappPurchases>();
        store.inapp = new[] { Placeholder("inapp[0]", true), Placeholder("inapp[1]", true) };
        // inapp is not set through a public field here, so it is filled by reflection.
        Wire(menu, "inapp", store);
        selection = menu.LevelSelection1.AddComponent<Levelselection>();
        selection.LevelsToUnlock = new List<GameObject>();
        // Creates fifteen buttons named Level1 to Level15, matching the 1-based numbers that
        // ChooseLevel accepts.
        for (int i = 1; i <= 15; i++)
        {
            GameObject button = new GameObject("Level" + i);
            button.AddComponent<Button>();
            button.transform.parent = menu.LevelSelection1.transform;
            selection.LevelsToUnlock.Add(button);
        }
    }

    void BuildGamePlay()
    {
        switched.Clear();
        menu = null;
        selection = null;
        play = new GameObject("GamePlay").AddComponent<GamePlay>();
        // These fields start inactive; the next group starts active.
        foreach (string field in new[] { "enve", "GamePause", "GameFailed", "GameComplete", "BikeControls", "RCCBike5",
            "rampUp", "ramp9", "ramp11", "Bike2Cont5", "Bike1", "Bike2" })
        {
            Wire(play, field, Placeholder(field, false));
        }
        foreach (string field in new[] { "pauseButton", "HUD", "RCCCam", "dumybike11", "dumybike7" })
        {
            Wire(play, field, Placeholder(field, true));
        }
        play.text = new GameObject("text").AddComponent<Text>();
        // The timer text sits under HUD, so it is hidden whenever HUD is.
        play.text.transform.parent = play.HUD.transform;
        string[] pointTags = { "CarParkingPoint", "CarParkingPoint2", "CarParkingPoint2a", "CarParkingPoint3" };
        foreach (int level in new[] { 5, 7, 9, 11 })
        {
            for (int k = 0; k < 4; k++)
            {
                // For example, level 7 with k = 1 gives "Parking7b", tagged CarParkingPoint2. Only
                // the "a" point of each level starts active.
                string field = "Parking" + level + "abcd"[k];
                Wire(play, field, Trigger(field, pointTags[k], k == 0));
            }
        }
        play.Parking = Trigger("Parking", "CarParkingPoint", false);
        // The truck is not a placeholder, so show never lists it. It is active and has no parent,
        // so "tip" can always find it.
        GameObject truck = new GameObject("truck");
        truck.tag = "Truck";
        Wire(play, "truck", truck);

        manager = new GameObject("GameManger").AddComponent<GameManger>();
        // These indices get a car controller and the next list a bike controller; the remaining
        // six of the 28 slots, such as 5 and 6, get neither.
        int[] cars = { 0, 1, 2, 4, 7, 8, 11, 13, 14, 15, 17, 18 };
        int[] bikes = { 3, 16, 20, 21, 22, 23, 24, 25, 26, 27 };
        manager.car = new GameObject[28];
        for (int i = 0; i < manager.car.Length; i++)
        {
            manager.car[i] = new GameObject("car[" + i + "]");
            if (cars.Contains(i))
            {
                manager.car[i].AddComponent<RCCCarControllerV2>();
            }
            else if (bikes.Contains(i))
            {
                manager.car[i].AddComponent<BikeControl>();
            }
        }
        manager.car[3].tag = "bike";
        manager.car[20].tag = "NewBike";
        manager.bikeObjects = new GameObject[9];
        for (int i = 0; i < manager.bikeObjects.Length; i++)
        {
            manager.bikeObjects[i] = new GameObject("bikeObjects[" + i + "]");
            // Spaced 10 units apart along x: bikeObjects[3] is at (30, 0, 0).
            manager.bikeObjects[i].transform.position = new Vector3(10 * i, 0, 0);
        }

        GameObject cameraObject = new GameObject("MainCamera");
        cameraObject.tag = "MainCamera";
        mainCamera = cameraObject.AddComponent<RCCCarCamera>();

        vehicle = new GameObject("vehicle");
        // LevelComplete and TruckScript both sit on the vehicle, so "enter" reaches both of them.
        LevelComplete complete = vehicle.AddComponent<LevelComplete>();
        complete.script = play.gameObject;
        Wire(complete, "gamemanager", manager);
        complete.parking2 = Trigger("parking2", "CarParkingPoint2", false);
        complete.parking2a = Trigger("parking2a", "CarParkingPoint2a", false);
        complete.parking3 = Trigger("parking3", "CarParkingPoint3", false);
        complete.Ramp = Placeholder("Ramp", false);
        vehicle.AddComponent<TruckScript>().script = play.gameObject;

        // Each odd level starts in the vehicle that its first parking point takes control from,
        // kept in that level's start object.
        int[] firstVehicle = { 0, -1, 13, -1, 2, -1, 14, -1, 7, -1, 15, -1, 16, -1, 24 };
        LevelToEnable levels = new GameObject("LevelToEnable").AddComponent<LevelToEnable>();
        levels.LevelStart = new GameObject("LevelStart");
        levels.LevelEnd = new GameObject("LevelEnd");
        for (int i = 1; i <= 15; i++)
        {
            // Each start object is inactive, so a vehicle parented under it is not active in the
            // hierarchy, and show's control list skips it until that start is shown.
            Transform start = Placeholder("LevelStart" + i, false, "Untagged", levels.LevelStart.transform).transform;
            // End points are triggers tagged EndPoint under LevelEnd, and each starts inactive.
            Trigger("LevelEnd" + i, "EndPoint", false, levels.LevelEnd.transform);
            if (firstVehicle[i - 1] >= 0)
            {
                GameObject first = manager.car[firstVehicle[i - 1]];
                first.transform.parent = start;
                // A bike gets its active flag; a car gets control and a running engine.
                if (first.GetComponent<BikeControl>() != null)
                {
                    first.GetComponent<BikeControl>().activeControl = true;
                }
                else
                {
                    first.GetComponent<RCCCarControllerV2>().canControl = true;
                    first.GetComponent<RCCCarControllerV2>().engineRunning = true;
                }
            }
        }

        mirror = new GameObject("mirror").AddComponent<RearLookAt>();
        // The mirror follows the vehicle from a local offset of (0, 1, -2).
        mirror.target = vehicle.transform;
        mirror.transform.localPosition = new Vector3(0, 1, -2);

        gizmo = new GameObject("GizmoObject").AddComponent<GizmoObject>();
        gizmo.GSize = 2;
        gizmo.transform.position = new Vector3(1, 2, 3);
        gizmo.transform.eulerAngles = new Vector3(0, 90, 0);
    }
}
