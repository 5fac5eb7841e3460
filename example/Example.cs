// The example: does the part of Unity's scenes and of the player. It builds each scene in code,
// with the wiring that the editor would hold, and turns typed commands into taps, pedal presses,
// gear moves and physics contacts, printing what changed on screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static partial class Example
{
    /// <summary>
    /// Start loads the menu scene and prints it, then each line read from standard input is run as
    /// one command until input ends and ReadLine gives null.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        // Application.Load hands the pending scene name to Build; when Build returns false, Load
        // keeps the old objects and only logs that the scene couldn't be loaded.
        Application.sceneBuilder = Build;
        // LoadLevel only records the name. The menu is built at the end of the one frame that the
        // empty command below runs, and because the load count then changes, Command prints the
        // scene name and its labels.
        Application.LoadLevel("Menu");
        Command("");
    }

    /// <summary>
    /// Accepts "Menu" and "1Level" through "15Level". For "7Level", Replace leaves "7", so n = 7
    /// and Level(7) builds it. "Level" leaves "" and fails TryParse, and "16Level" fails the range
    /// check, so both return false.
    /// </summary>
    static bool Build(string scene)
    {
        int n;
        if (scene == "Menu") Menu();
        else if (scene.EndsWith("Level") && int.TryParse(scene.Replace("Level", ""), out n) && n >= 1 && n <= 15) Level(n);
        else return false;
        return true;
    }

    // One typed line, then one frame (or the frames of a wait), then what changed on screen.
    public static void Command(string line)
    {
        // Snapshots of every label's text and every object's activeSelf, taken before the command,
        // so only what the command and its frames changed is printed afterwards.
        var texts = Labels().ToDictionary(l => l, l => l.text);
        var shown = GameObject.all.ToDictionary(g => g, g => g.activeSelf);
        int loads = Application.loads, frames = 1;
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // Any object created since the last frame gets its Start here, before Act delivers a
            // tap to it.
            Application.StartNew(); // as in Unity, taps arrive after new objects' Start
            if (w.Length > 0) frames = Act(w);
        }
        catch (Exception e)
        {
            // A missing object or collider, an unknown command, a bad number or a missing word (an
            // index out of range) all end here. The return skips the frames, so a failed command
            // does not advance the game.
            Console.WriteLine("error: " + e.Message);
            return;
        }
        // Most commands run one frame; "wait 1" runs Frames(1) = 1 / 0.02 = 50.
        for (int i = 0; i < frames; i++) Application.Step();
        // After a scene load the snapshots describe objects that are gone, so instead of a diff
        // this prints the new scene's non-empty labels on objects that are active in the
        // hierarchy.
        if (Application.loads != loads)
        {
            Console.WriteLine("scene: " + Application.loadedLevelName);
            foreach (var l in Labels()) if (l.text != "" && l.gameObject.activeInHierarchy) Console.WriteLine(l.gameObject.name + ": " + l.text);
            return;
        }
        foreach (var g in GameObject.all)
        {
            bool was;
            // Objects created during the command are not in the snapshot and print nothing. This
            // compares activeSelf, so hiding a parent does not list its children.
            if (shown.TryGetValue(g, out was) && was != g.activeSelf) Console.WriteLine((g.activeSelf ? "+" : "-") + g.name);
        }
        foreach (var l in Labels())
        {
            string old;
            // A label that did not exist before is printed only if it already has text.
            if (texts.TryGetValue(l, out old) ? old != l.text : l.text != "") Console.WriteLine(l.gameObject.name + ": " + l.text);
        }
    }

    static int Act(string[] w)
    {
        // For the listed commands, the second word names the target, which is resolved before
        // anything is sent. For gear, steer and wait, g stays null.
        GameObject g = Array.IndexOf("press hold release enter exit hit move show".Split(' '), w[0]) >= 0 ? Get(w[1]) : null;
        switch (w[0])
        {
            case "press":
                // A press is a full tap: OnPress(true), then OnPress(false), to every behaviour,
                // then the click list if the object's UIButton is enabled. The list is copied so a
                // handler can change it while it runs.
                g.SendMessage("OnPress", true);
                g.SendMessage("OnPress", false);
                var button = g.GetComponent<UIButton>();
                if (button != null && button.enabled) foreach (Action a in button.onClick.ToArray()) a();
                break;
            case "hold": g.SendMessage("OnPress", true); break;
            case "release": g.SendMessage("OnPress", false); break;
            // The slider fires onChange only when the value differs, so repeating the current gear
            // does nothing.
            case "gear": Get("Gear").GetComponent<UISlider>().value = Number(w[1]); break;
            case "steer": Get("Car").GetComponent<Drive>().SteerAngleMobile = Number(w[1]); break;
            // The third word names the object whose collider is passed, e.g. "enter Spot Front".
            case "enter": g.SendMessage("OnTriggerEnter", Collider(w[2])); break;
            case "exit": g.SendMessage("OnTriggerExit", Collider(w[2])); break;
            // "Car" is not an object's name, so Get falls back to the tag and finds the active
            // spawned car. The named object's transform is what it hits.
            case "hit": Get("Car").SendMessage("OnCollisionEnter", new Collision { transform = g.transform }); break;
            // Sets x and z with y = 0: "move AiCar 5 10" gives (5, 0, 10).
            case "move": g.transform.position = new Vector3(Number(w[2]), 0, Number(w[3])); break;
            // Max keeps at least one frame, so "wait 0" still steps once.
            case "wait": return Math.Max(1, Application.Frames(Number(w[1])));
            case "show":
                // The DeclaringType filter keeps only fields declared by script classes, leaving
                // out Component's gameObject field.
                foreach (var b in g.components.OfType<Behaviour>())
                    foreach (var f in b.GetType().GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(Behaviour))))
                        Console.WriteLine(b.GetType().Name + "." + f.Name + " = " + Text(f.GetValue(b)));
                break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        return 1;
    }

    // NAME is an object's name, else its tag.
    static GameObject Get(string name)
    {
        // Find looks only at objects active in the hierarchy, and the same holds for the tag
        // lookup.
        GameObject g = GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
        if (g == null) throw new ArgumentException("no object " + name);
        return g;
    }

    static Collider Collider(string name)
    {
        return Get(name).GetComponent<Collider>() ?? throw new ArgumentException(name + " has no collider");
    }

    static float Number(string text)
    {
        // InvariantCulture makes "0.5" parse the same whatever the machine's locale is.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Text(object value)
    {
        // Objects and components print as their object's name, and arrays recurse, e.g. "[Next,
        // TryAgain, Home]".
        if (value is Component) return ((Component)value).gameObject.name;
        if (value is GameObject) return ((GameObject)value).name;
        if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
        return value == null ? "null" : value.ToString();
    }

    static UILabel[] Labels()
    {
        return GameObject.all.SelectMany(g => g.components.OfType<UILabel>()).ToArray();
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        // The new object is active at once and is registered in GameObject.all by its constructor.
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<UILabel>();
    }

    // Tweens wait until a script plays them.
    static T Tween<T>(GameObject g) where T : UITweener, new()
    {
        var t = g.AddComponent<T>();
        // A disabled tween gets no Update from Step; Play or enabling it runs it to its end on the
        // next frame.
        t.enabled = false;
        return t;
    }

    static void Google()
    {
        var google = Make("Google", null, "Google");
        google.AddComponent<GooglePlayScri>();
        google.AddComponent<GoogleAdMob>();
    }

    static void Menu()
    {
        var camera = Make("Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<FadeInC>();
        var viewport = Make("ViewportCamera");
        viewport.AddComponent<Camera>();
        var port = viewport.AddComponent<UIViewport>();
        port.topLeft = Make("TopLeft", viewport).transform;
        // The two corners are at pixel positions (100, 600) and (500, 200), since
        // WorldToScreenPoint returns x and y as they are.
        port.topLeft.position = new Vector3(100, 600, 0);
        port.bottomRight = Make("BottomRight", viewport).transform;
        port.bottomRight.position = new Vector3(500, 200, 0);

        var coins = Make("GesamtCoins", null, "GesamtCoins");
        coins.AddComponent<UILabel>();
        coins.AddComponent<NGUIMenuMe>().ButtonType = NGUIMenuMe.ButtonTypes.GesamtCoinsLabel;
        Make("FirstStart").AddComponent<FirstStart>();
        Google();
        var reward = Make("ADColonyReward").AddComponent<ADColonyReward>();
        var freeCoins = Make("FreeCoins");
        Tween<TweenScale>(freeCoins);
        // Pressing Video runs the reward object's PlayAVideo through the button's click list.
        Make("Video", freeCoins).AddComponent<UIButton>().onClick.Add(reward.PlayAVideo);

        var main = Make("Main");
        var garage = Make("Garage");
        var levels = Make("Levels");
        // Only Main starts visible. Each Back button shows one panel and hides another:
        // GarageButton shows Garage and hides Main, and GarageBack reverses that.
        garage.SetActive(false);
        levels.SetActive(false);
        Back("GarageButton", main, garage, main);
        Back("PlayButton", main, levels, main);
        Back("GarageBack", garage, main, garage);
        Back("LevelsBack", levels, main, levels);
        var progress = Label("Progress", main);
        progress.gameObject.AddComponent<Gameprogress>().Label = progress;
        Make("Ranking", main).AddComponent<NGUIControlls>().ButtonType = NGUIControlls.ButtonTypes.Ranking;
        Make("Cheat", garage).AddComponent<NGUIBuy>().ButtonType = NGUIBuy.ButtonTypes.Cheat;
        Make("Reset", garage).AddComponent<NGUIBuy>().ButtonType = NGUIBuy.ButtonTypes.Reset;

        for (int i = 0; i < 6; i++)
        {
            var car = Make("Car" + i, garage).AddComponent<NGUIBuy>();
            car.CarNumber = i;
            // Prices step by 1000, from 0 for Car0 to 5000 for Car5.
            car.Price = i * 1000;
            car.PercentLabel = Label("Car" + i + "Percent", car.gameObject);
            car.PriceLabel = Label("Car" + i + "Price", car.gameObject);
            car.BuyLabel = Label("Car" + i + "Buy", car.gameObject);
            car.BuyLabel.text = "Buy";
        }

        var loading = Make("Loading", levels);
        // One hidden Loading panel is shared by all fifteen level buttons.
        loading.SetActive(false);
        for (int n = 1; n <= 15; n++)
        {
            var button = Make("Level" + n, levels);
            button.AddComponent<UIButton>();
            Tween<TweenAlpha>(button);
            var level = button.AddComponent<NGUILevel>();
            level.Level = n;
            level.Loading = loading;
            level.Label = Label("Level" + n + "Label", button);
        }
    }

    static void Back(string name, GameObject parent, GameObject show, GameObject hide)
    {
        var button = Make(name, parent).AddComponent<NGUIMenuMe>();
        // Each button gets one-element arrays naming the panel to show and the panel to hide.
        button.ToEnable = new[] { show };
        button.ToDisable = new[] { hide };
    }
}
