// The example that does the engine's part: it builds each scene's objects as the editor would, calls
// the scripts' Awake, Start, Update, FixedUpdate and OnTriggerEnter, feeds taps and touches, runs
// coroutines and loads the scene that a script asks for. Scene numbers: 1 the back screen, 2–21
// Level1–Level20, 23 the loading screen.
// Start: dotnet run --project example -- SAVED LEVEL PAINT
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Example
{
    static readonly string[] Wheels = { "FL", "FR", "RL1", "RR1", "RL2", "RR2" };

    public static void Main(string[] args)
    {
        if (args.Length > 0)
            PlayerData.SetLevel(int.Parse(args[0]));
        int level = args.Length > 1 ? int.Parse(args[1]) : 1;
        tractorselection.texture_no = args.Length > 2 ? int.Parse(args[2]) : 1;

        LevelSelection menu = Menu();
        Console.WriteLine("unlocked: " + string.Join(" ", Enumerable.Range(2, 19)
            .Where(n => Get<GUITexture>(menu, "Level" + n).texture == Get<Texture>(menu, "_level" + n))
            .Select(n => "Level" + n)));
        GUITexture button = level == 0 ? menu.Back_Bttn : Get<GUITexture>(menu, "Level" + level);
        int? scene = Tap(menu, button);
        Console.WriteLine("tap on " + button.gameObject.name + ": clip played: "
            + string.Join(" ", menu.GetComponent<AudioSource>().played.Select(clip => clip.name))
            + ", scene asked for: " + (scene?.ToString() ?? "none") + ", Preloader.level_int " + Preloader.level_int);
        if (scene != Preloader.perloader_int)
            return;

        List<string> shown = Run(Loading(), 1000);
        Console.WriteLine("loading screen showed " + string.Join(" ", shown) + ", scene asked for: " + Application.levelToLoad);
        if (level == 0)
            return;

        Car_Controller car = Tractor();
        Console.WriteLine("tractor body: " + car.car_body.GetComponent<Renderer>().material.name
            + ", " + car.car_body2.GetComponent<Renderer>().material.name);
        Console.WriteLine("throttle steer handbrake rpm velocity -> speed torque brake steerAngle");
        foreach (var (throttle, steer, handbrake, rpm, velocity) in new[]
            { (1f, 0.5f, false, 200f, 8f), (1f, -1f, false, 340f, 14f), (0f, 0f, false, 250f, 11f), (1f, 0.2f, true, 100f, 4f) })
        {
            Drive(car, throttle, steer, handbrake, rpm, velocity);
            Console.WriteLine($"{throttle} {steer} {handbrake} {rpm} {velocity} -> {car.currentspeed} "
                + $"{car.wheel_RL1.motorTorque} {car.wheel_RL1.brakeTorque} {car.wheel_FL.steerAngle}");
        }

        MonoBehaviour[] corners = ParkingSpot();
        foreach (var (corner, other) in corners.Select(corner => (corner, car.GetComponent<Collider>()))
            .Append((corners[3], new GameObject("Hay_bale").AddComponent<Collider>())))
        {
            Enter(corner, other);
            Console.WriteLine($"{other.gameObject.name} enters {corner.gameObject.name}: Car_parked {Car_parked._leftbottom} "
                + $"{Car_parked._rightbottom} {Car_parked._lefttop} {Car_parked._righttop}");
        }
    }

    /// <summary>The menu scene, after Awake and Start.</summary>
    public static LevelSelection Menu()
    {
        LevelSelection menu = new GameObject("Level_selection").AddComponent<LevelSelection>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.audio_clip = new AudioClip { name = "click" };
        Placeholders<Texture>(menu);
        int place = 0;
        foreach (var field in typeof(LevelSelection).GetFields().Where(field => field.FieldType == typeof(GUITexture)))
        {
            GUITexture button = new GameObject(field.Name).AddComponent<GUITexture>();
            button.pixelInset = new Rect(place % 5 * 100, place++ / 5 * 100, 80, 80);
            button.texture = new Texture { name = field.Name + "_locked" };
            field.SetValue(menu, button);
        }
        menu.Sound_Bttn.texture = menu.Sound_on;
        for (int n = 1; n <= 20; n++)
            Set(menu, "Level_" + n, n + 1);
        menu.Back_Screen = 1;
        menu.Awake();
        menu.Start();
        return menu;
    }

    /// <summary>
    /// Taps the button once: the mouse at its centre and down for one frame, then frames until a
    /// scene is asked for or a second has passed. Gives the scene asked for.
    /// </summary>
    public static int? Tap(LevelSelection menu, GUITexture button)
    {
        Application.levelToLoad = null;
        Rect inset = button.pixelInset;
        Input.mousePosition = new Vector3(inset.x + inset.width / 2, inset.y + inset.height / 2, 0);
        Input.mouseButtonsDown.Add(0);
        for (float end = Time.time + 1; Application.levelToLoad == null && Time.time < end; Time.time += Time.deltaTime)
        {
            menu.Update();
            menu.StepCoroutines();
            Input.mouseButtonsDown.Clear();
        }
        return Application.levelToLoad;
    }

    /// <summary>The loading scene, after Start.</summary>
    public static Preloader Loading()
    {
        Preloader loader = new GameObject("Preloader").AddComponent<Preloader>();
        loader.loading_gui_texture = loader.gameObject.AddComponent<GUITexture>();
        loader.texture = Enumerable.Range(1, 4).Select(n => new Texture { name = "loading" + n }).ToArray();
        loader.playRate = 2;
        loader.Start();
        return loader;
    }

    /// <summary>Runs frames until the loading screen asks for a scene or the frames run out. Gives the frames shown.</summary>
    public static List<string> Run(Preloader loader, int frames)
    {
        Application.levelToLoad = null;
        List<string> shown = new List<string>();
        for (; frames > 0 && Application.levelToLoad == null; frames--)
        {
            loader.Update();
            if (loader.timer == 0)
                shown.Add(loader.loading_gui_texture.texture.name);
        }
        return shown;
    }

    /// <summary>The tractor "Player_car", tagged "PlayerCar", after Start.</summary>
    public static Car_Controller Tractor()
    {
        GameObject tractor = new GameObject("Player_car") { tag = "PlayerCar" };
        tractor.AddComponent<Rigidbody>();
        tractor.AddComponent<Collider>();
        Car_Controller car = tractor.AddComponent<Car_Controller>();
        foreach (string wheel in Wheels)
        {
            WheelCollider collider = new GameObject("wheel_" + wheel).AddComponent<WheelCollider>();
            collider.radius = 0.4f;
            Set(car, "wheel_" + wheel, collider);
            Set(car, "wheel_" + wheel + "_Trans", new GameObject("wheel_" + wheel + "_mesh").transform);
        }
        foreach (string body in new[] { "car_body", "car_body2" })
        {
            GameObject part = new GameObject(body);
            part.AddComponent<Renderer>().material = new Material { name = "prefab_paint" };
            Set(car, body, part);
        }
        Placeholders<Material>(car);
        car.COM = new GameObject("COM").transform;
        car.COM.position = new Vector3(0, -0.3f, 0.2f);
        car.joystickControl = new GameObject("Joystick").AddComponent<GUITexture>();
        car.joystickControl.gameObject.AddComponent<SteeringControl>();
        car.Start();
        return car;
    }

    /// <summary>
    /// One physics step: the touches set as a player's would set them, and the wheels' rpm and the
    /// body's velocity as the physics would report them.
    /// </summary>
    public static void Drive(Car_Controller car, float throttle, float steer, bool handbrake, float rpm, float velocity)
    {
        TouchControl.moveCar = throttle;
        TouchControl.handbrake = handbrake;
        car.joystickControl.GetComponent<SteeringControl>().x = steer;
        foreach (string wheel in Wheels)
            Get<WheelCollider>(car, "wheel_" + wheel).rpm = rpm;
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, velocity);
        car.FixedUpdate();
    }

    /// <summary>The parking spot's corner triggers, in the order Bottom_left, Bottom_right, Top_left, Top_right.</summary>
    public static MonoBehaviour[] ParkingSpot() => new MonoBehaviour[]
    {
        new GameObject("Bottom_left").AddComponent<Bottom_left>(), new GameObject("Bottom_right").AddComponent<Bottom_right>(),
        new GameObject("Top_left").AddComponent<Top_left>(), new GameObject("Top_right").AddComponent<Top_right>(),
    };

    public static void Enter(MonoBehaviour trigger, Collider other) =>
        trigger.GetType().GetMethod("OnTriggerEnter").Invoke(trigger, new object[] { other });

    public static T Get<T>(object script, string field) => (T)script.GetType().GetField(field).GetValue(script);

    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>Gives each of the script's fields of type T a blank placeholder named after the field.</summary>
    static void Placeholders<T>(object script) where T : UnityEngine.Object, new()
    {
        foreach (var field in script.GetType().GetFields().Where(field => field.FieldType == typeof(T)))
            field.SetValue(script, new T { name = field.Name });
    }
}
