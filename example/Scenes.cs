// The host's scenes: what the Unity player would load from the scene files, built in code. Each
// scene holds the objects that the scripts look up or are handed, with their fields set as the
// scene would set them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The camera through which the scene's clicks go.</summary>
    public static Camera UiCamera;

    /// <summary>
    /// Index 0 builds the main menu and 1 the level picker; every other index, negative ones too,
    /// builds the same single level.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0)
        {
            MainMenu();
        }
        else if (index == 1)
        {
            LevelPicker();
        }
        else
        {
            Level();
        }
    }

    static void MainMenu()
    {
        // The camera is tagged MainCamera so that Camera.main finds it. Its default
        // orthographicSize of 5 sets the screen scale for clicks.
        UiCamera = MakeCamera("Main Camera", 0, 0, -10, null);
        UiCamera.tag = "MainCamera";
        NewMainMenu menu = UiCamera.gameObject.AddComponent<NewMainMenu>();
        // Each button's listener is a method of the menu script on the camera, so Program.Click's
        // onClick path reaches the script directly.
        menu.Play = UiButton("Play", menu.PlayButton, null);
        menu.Feedback = UiButton("Feedback", menu.FeedBack, null);
        menu.moreApps = UiButton("MoreApps", menu.MoreApps, null);
        // The dialog exists before its two buttons so they can be made its children. Deactivating
        // it afterwards hides Rate and Dismiss from GameObject.Find until the dialog is shown.
        menu.rateUsDialoge = Make("RateDialog", 0, 0, -1, null);
        UiButton("Rate", menu.LikeUS, menu.rateUsDialoge);
        UiButton("Dismiss", menu.Dissmiss, menu.rateUsDialoge);
        menu.rateUsDialoge.SetActive(false);

        // Background sits at z 5, behind the dialog at z -1, and is scaled to 16 by 10.
        GameObject background = Make("Background", 0, 0, 5, null);
        background.transform.localScale = new Vector3(16f, 10f, 1f);
        background.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Background" };
        background.AddComponent<MultiresolutionObject>();
    }

    static void LevelPicker()
    {
        UiCamera = MakeCamera("Main Camera", 0, 0, -10, null);
        UiCamera.tag = "MainCamera";
        UiCamera.gameObject.AddComponent<AudioSource>();
        LevelSelectionSceneScript picker = UiCamera.gameObject.AddComponent<LevelSelectionSceneScript>();
        picker.sound_touch = new AudioClip { name = "Touch" };
        // Both arrays hold 20 entries, one picture and one lock for each level, at the same index.
        picker.LevelPictures = new GameObject[20];
        picker.Locks = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            // Five columns of pictures by four rows: for i = 7, x = -6 + 3 * 2 = 0 and y = 3 - 2 *
            // 1 = 1, so the grid spans x from -6 to 6 and y from 3 to -3.
            float x = -6 + 3 * (i % 5), y = 3 - 2 * (i / 5);
            picker.LevelPictures[i] = Box("Level" + (i + 1), x, y, 0, null);
            // A box collider's size is the object's localScale, so this makes each picture a 2 by
            // 1.5 click target.
            picker.LevelPictures[i].transform.localScale = new Vector3(2f, 1.5f, 1f);
            picker.LevelPictures[i].AddComponent<SpriteRenderer>();
            picker.LevelPictures[i].AddComponent<Animation>();
            // The locks sit half a unit in front of their pictures but have no collider, so a ray
            // from the camera passes through a lock to the picture behind it.
            picker.Locks[i] = Make("Lock" + (i + 1), x, y, -0.5f, null);
        }
        picker.Backbutton = Box("Back", -7, -4.5f, 0, null);
        picker.loading = Make("Loading", 0, 0, -2, null);
        picker.loading.SetActive(false);
        picker.levelLockedDialogue = Box("LevelLocked", 0, 0, -1, null);
        // While shown, the locked dialog's box covers the whole 16 by 10 area.
        picker.levelLockedDialogue.transform.localScale = new Vector3(16f, 10f, 1f);
        picker.levelLockedDialogue.SetActive(false);
    }

    static void Level()
    {
        // The HUD has its own camera far above the road, with the buttons and dialogs that the
        // controller raycasts.
        UiCamera = MakeCamera("HUDCamera", 0, 1000, -10, null);
        // Counter looks this object up by the name "Main Camera" to send CameraMove and to reach
        // GameController. For that reason GameController and SmoothFollow are added here, and the
        // name must stay.
        Camera main = MakeCamera("Main Camera", 0, 10, -20, null);
        main.tag = "MainCamera";
        main.gameObject.AddComponent<AudioSource>();
        GameController game = main.gameObject.AddComponent<GameController>();
        main.gameObject.AddComponent<SmoothFollow>();
        game.Hcamera = UiCamera;
        // With orthographicSize 5 the HUD camera sees y from 995 to 1005, so its rays meet these
        // boxes and none of the road objects near y 0.
        game.Pausebutton = Box("Pause", 7, 1004, 0, null);
        Box("Siren", 7, 1002, 0, null);
        game.CameraButton = Box("CameraButton", 7, 1000, 0, null);
        // PauseDialog has no collider itself; only its child buttons take clicks. It is
        // deactivated after they are made, which hides them all together.
        game.PauseDialoge = Make("PauseDialog", 0, 1000, 1, null);
        game.ResumeButton = Box("Resume", -3, 999, 0, game.PauseDialoge);
        game.RestartGameDailog = Box("RestartDialog", 0, 999, 0, game.PauseDialoge);
        game.Mainmenudialog = Box("MainMenuDialog", 3, 999, 0, game.PauseDialoge);
        game.PauseDialoge.SetActive(false);
        game.Gamedialoge = Make("GameDialog", 0, 1000, 1, null);
        game.Gamedialoge.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "LevelComplete" };
        game.Restart = Box("Restart", -3, 999, 0, game.Gamedialoge);
        game.MainMenu = Box("MainMenu", 0, 999, 0, game.Gamedialoge);
        game.Nextbutton = Box("Next", 3, 999, 0, game.Gamedialoge);
        // The two score texts are children of the game dialog, so they appear and disappear with
        // it.
        game.TimeScore = Make("TimeScore", -2, 1001, 0, game.Gamedialoge).AddComponent<TextMesh>();
        game.MoneyScore = Make("MoneyScore", 2, 1001, 0, game.Gamedialoge).AddComponent<TextMesh>();
        game.Gamedialoge.SetActive(false);
        game.ThiefEscaped = new Sprite { name = "ThiefEscaped" };
        game.civilianKilled = new Sprite { name = "CivilianKilled" };
        game.TouchSound = new AudioClip { name = "Touch" };
        game.Fail = new AudioClip { name = "Fail" };
        game.Win = new AudioClip { name = "Win" };
        Make("Names", 20.9f, 3, 0, null).AddComponent<SpriteRenderer>();
        Make("TimerDisplay", 0, 1004, 0, null).AddComponent<TextMesh>();
        MakeCamera("MapCamera", 0, 100, 0, null);
        GameObject healthBar = Make("HealthBar", -7, 1004, 0, null);
        healthBar.AddComponent<Scrollbar>();
        healthBar.AddComponent<GangsterHeathBar>();
        Make("Counter", 0, 0, 0, null).AddComponent<Counter>();

        GameObject police = Box("PoliceCar", 0, 0, 0, null);
        police.AddComponent<Rigidbody>().mass = 1000f;
        // The wheels are made from the car's position, so the car must be placed before this call.
        police.AddComponent<VehicleControl>().wheels = Wheels(police);
        RotateArrow arrows = police.AddComponent<RotateArrow>();
        arrows.lefttex = new Texture2D(100, 100) { name = "LeftArrow" };
        arrows.Right = new Texture2D(100, 100) { name = "RightArrow" };
        police.AddComponent<Handbrake>().Handbrakes = new Texture2D(100, 100) { name = "Handbrake" };
        police.AddComponent<AudioSource>().clip = new AudioClip { name = "Siren" };
        police.AddComponent<PoliceLights>().lights = new[] { MakeLight("RedLight", police, false), MakeLight("BlueLight", police, false) };
        police.AddComponent<distance>();
        // The inside camera is a child of the police car and starts inactive.
        game.InsideCamera = MakeCamera("InsideCamera", 0, 1, 0, police).gameObject;
        game.InsideCamera.SetActive(false);
        // The reverse lights are made switched on, unlike the siren lights above; the script that
        // holds them sits on the main camera.
        main.gameObject.AddComponent<LightEnabled>().reverseLight = new[] { MakeLight("ReverseLightL", police, true), MakeLight("ReverseLightR", police, true) };

        GameObject target = Make("ThiefTarget", 50, 0, 100, null);
        GameObject thief = Box("Thief", 50, 0, 0, null);
        // The target is 100 units ahead of the thief. If the thief is sent there, the stub agent's
        // straight-line move at speed 10 covers that distance in 10 seconds.
        thief.AddComponent<NavMeshAgent>().speed = 10f;
        ThiefController thiefController = thief.AddComponent<ThiefController>();
        thiefController.Target = target.transform;
        // Delaytime must remain a non-public instance field of ThiefController. Otherwise GetField
        // gives null and building the level throws.
        typeof(ThiefController).GetField("Delaytime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(thiefController, 2f);
        thief.AddComponent<AutoCarController>().wheels = Wheels(thief);

        RaycastValues sensors = RaycastValues.Instance;
        GameObject path = Make("Path", 100, 0, 0, null);
        path.AddComponent<PathShow>();
        GameObject traffic = Box("TrafficCar", 100, 0, 0, null);
        traffic.AddComponent<Rigidbody>().mass = 1000f;
        TrafficCarController trafficController = traffic.AddComponent<TrafficCarController>();
        // The chained assignment gives wheels and tyre the same array of the four wheel
        // transforms.
        trafficController.wheels = trafficController.tyre = Wheels(traffic).Select(w => w.transform).ToArray();
        trafficController.frdisks = new Transform[0];
        // The three waypoints are children of Path. From the car at (100, 0, 0), they lead 30
        // units forward, then 30 to the side, then back level with the start.
        trafficController.target = new[] { Make("Waypoint0", 100, 0, 30, path), Make("Waypoint1", 130, 0, 30, path), Make("Waypoint2", 130, 0, 0, path) }.Select(p => p.transform).ToArray();
        trafficController.enginePower = 100f;
        trafficController.AreaforChangePAth = 5f;
        trafficController.Rayheight = 0.3f;
        trafficController.distancrFromBody = sensors.distanceFromBody;
        trafficController.RightSensorlength = sensors.Rightsensorlength;
        trafficController.LeftSensorlength = sensors.leftSensorlength;
        trafficController.RightAngle = sensors.RightAngle;
        trafficController.LeftAngle = sensors.Leftangle;

        // The sensor car stands at x -100, far from the other cars. It gets the same sensor
        // settings that the traffic car receives just above.
        RaycastHiter sensorCar = Box("SensorCar", -100, 0, 0, null).AddComponent<RaycastHiter>();
        sensorCar.distancrFromBody = sensors.distanceFromBody;
        sensorCar.SensorLength = sensors.SensorLength;
        sensorCar.RightAngle = sensors.RightAngle;
        sensorCar.LeftAngle = sensors.Leftangle;
        sensorCar.RightSensorlength = sensors.Rightsensorlength;
        sensorCar.LeftSensorlength = sensors.leftSensorlength;
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent)
    {
        GameObject o = new GameObject(name);
        // The parent is set first, and the position after it is then a world position. Callers
        // therefore pass world coordinates even for children.
        o.transform.parent = parent ? parent.transform : null;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    // Something the scripts raycast: a box of the object's size.
    static GameObject Box(string name, float x, float y, float z, GameObject parent)
    {
        GameObject o = Make(name, x, y, z, parent);
        // The box takes its size from localScale when rays are cast, so scaling the object after
        // this call still changes the box.
        o.AddComponent<BoxCollider>();
        return o;
    }

    static GameObject UiButton(string name, Action onClick, GameObject parent)
    {
        // Buttons sit at the origin with no collider; they are reached only through their onClick,
        // as Program.Click does.
        GameObject o = Make(name, 0, 0, 0, parent);
        o.AddComponent<Button>().onClick.AddListener(onClick);
        return o;
    }

    static Camera MakeCamera(string name, float x, float y, float z, GameObject parent)
    {
        // Tagging is left to the caller, so only the cameras tagged MainCamera can become
        // Camera.main.
        return Make(name, x, y, z, parent).AddComponent<Camera>();
    }

    static Light MakeLight(string name, GameObject car, bool on)
    {
        // Make takes world coordinates, so every light sits at (0, 0.5, -0.5) in the world
        // whatever the car's position. For the police car at the origin, that is half a unit above
        // and behind it.
        Light light = Make(name, 0, 0.5f, -0.5f, car).AddComponent<Light>();
        light.enabled = on;
        return light;
    }

    static WheelCollider[] Wheels(GameObject car)
    {
        // Wheels 0 and 1 are the front pair at z + 0.5, the ones VehicleControl steers. For a car
        // at (100, 0, 0), wheel 0 lands at (99.5, 0, 0.5) and wheel 3 at (100.5, 0, -0.5).
        return Enumerable.Range(0, 4).Select(i => Make(car.name + "Wheel" + i, car.transform.position.x + (i % 2 == 0 ? -0.5f : 0.5f),
            0, car.transform.position.z + (i < 2 ? 0.5f : -0.5f), car).AddComponent<WheelCollider>()).ToArray();
    }
}
