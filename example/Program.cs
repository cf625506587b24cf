// Plays Unity's part for the truck game's scripts on the engine stand-in: builds the scene that
// Application.LoadLevel names, runs one frame a command from standard input and prints one line of state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Counts the buttons built in the current scene; Load resets it, so each scene's buttons start
    /// again at x = 0.
    /// </summary>
    static int buttons;

    public static void Main()
    {
        Load("menu");
        Console.WriteLine(State());
        // Reads commands until standard input ends and prints the state after every line, an
        // unknown command included.
        for (string line; (line = Console.ReadLine()) != null; Console.WriteLine(State())) Run(line);
    }

    // Drops the old scene's objects and builds the named one; static fields keep their values.
    public static void Load(string name)
    {
        // Cleared first because every GameObject constructor adds itself to this list, so only the
        // new scene's objects remain.
        Engine.objects.Clear();
        Application.loadedLevelName = name;
        // Cleared so that Run's frame loop does not load the scene again after the next frame.
        Application.isLoadingLevel = false;
        buttons = 0;
        var camera = new GameObject("camera");
        // At z = -10 the camera's rays start in front of the buttons at z = 0, whose boxes reach
        // to z = 0.5, so they can be hit.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var pause = new GameObject("pause");
        pause.AddComponent<Renderer>().enabled = false;
        // Lowercased so that a request for "Menu" also builds the menu scene.
        if (name.ToLowerInvariant() == "menu")
        {
            // Ten buttons named level1 to level10, so index i in levels stands for level i + 1.
            new GameObject("menu").AddComponent<Menu_global>().levels = Enumerable.Range(1, 10).Select(i => Button("level" + i)).ToArray();
            var overlay = pause.AddComponent<menuselect>();
            overlay.pause1 = Button("tomenu");
            overlay.pause2 = Button("resume");
            return;
        }
        camera.AddComponent<pos_camera>();
        var truck = new GameObject("truck");
        truck.AddComponent<CarControllerV2>();
        var shadow = new GameObject("shadow").AddComponent<shadows>();
        shadow.entity = truck.transform;
        shadow.rotateX = 90;
        var level = pause.AddComponent<pause_game>();
        level.pause1 = Button("tomenu");
        level.pause2 = Button("resume");
        var game = truck.AddComponent<gruzdistance>();
        game.BUTTON_GM_ACTIVE = new GameObject("BUTTON_GM_ACTIVE");
        // Kept inactive so its child buttons, restart and backmenu, are not live and clicks pass
        // through them.
        game.BUTTON_GM_ACTIVE.SetActive(false);
        game.restart_object = Button("restart", game.BUTTON_GM_ACTIVE);
        game.restart_obackmenu = Button("backmenu", game.BUTTON_GM_ACTIVE);
        game.MOBILE_GUI = new GameObject("MOBILE_GUI");
    }

    // A clickable object at a point of its own.
    static GameObject Button(string name, GameObject parent = null)
    {
        var button = new GameObject(name);
        // Buttons sit 2 apart on x at y = 10, for example (0, 10, 0) and then (2, 10, 0), so their
        // unit boxes never overlap.
        button.transform.position = new Vector3(2 * buttons++, 10, 0);
        button.transform.parent = parent?.transform;
        button.AddComponent<Collider>();
        return button;
    }

    // Runs one command: click NAME, esc, wait N, truck X Y Z, drive M S.
    public static void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Parses argument i with a dot as the decimal point; a missing argument throws.
        float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        int frames = 1;
        switch (a.FirstOrDefault())
        {
            case "click":
                var target = GameObject.Find(a.ElementAtOrDefault(1) ?? "");
                // An unknown name aims at (-100, -100), far from every button at y = 10, so the
                // click hits nothing.
                Input.mousePosition = target != null ? target.transform.position : new Vector3(-100, -100, 0);
                Input.mouseButtonUp = true;
                break;
            case "esc": Input.keyUp = KeyCode.Escape; break;
            case "wait": frames = int.Parse(a[1]); break;
            case "truck": GameObject.Find("truck")?.transform.position = new Vector3(F(1), F(2), F(3)); break;
            case "drive":
                var car = GameObject.Find("truck")?.GetComponent<CarControllerV2>();
                if (car != null) { car.motorInput = F(1); car.steerInput = F(2); }
                break;
            // Returns before the frame loop, so a bad command advances no frame.
            default: Console.Error.WriteLine("commands: click NAME, esc, wait N, truck X Y Z, drive M S"); return;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            // Loading happens between frames, and reloading the same name rebuilds that level from
            // scratch.
            if (Application.isLoadingLevel) Load(Application.loadedLevelName);
        }
    }

    static string State()
    {
        // A dash marks an object the scene lacks, such as the game-over group in the menu.
        string On(GameObject o) => o == null ? "-" : o.activeInHierarchy ? "on" : "off";
        var truck = GameObject.Find("truck");
        var car = truck?.GetComponent<CarControllerV2>();
        return FormattableString.Invariant($"{Application.loadedLevelName} level={Menu_global.Level1_status_game} time={Time.timeScale}")
            + $" pause={(GameObject.Find("pause").GetComponent<Renderer>().enabled ? "on" : "off")} gameover={On(GameObject.Find("BUTTON_GM_ACTIVE"))}"
            + FormattableString.Invariant($" gui={On(GameObject.Find("MOBILE_GUI"))} motor={car?.motorInput} steer={car?.steerInput}")
            + $" truck={truck?.transform.position} shadow={GameObject.Find("shadow")?.transform.position}";
    }
}
