// The example's one builder for the scenes "1Level" … "15Level", as the editor would hold them.
// The spot is entered from any side on levels 1, 4, 7, 10 and 13, front first on 2, 5, 8, 11 and
// 14, back first on 3, 6, 9, 12 and 15; levels 5 and 15 have three spots in a row.
using UnityEngine;

public static partial class Example
{
    static void Level(int n)
    {
        var camera = Make("Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();
        camera.AddComponent<FadeInC>();
        Google();
        var spawn = Make("CarSpawn");
        var cars = spawn.AddComponent<CarSpawn>();
        // Six car prefabs indexed by car number, all built inactive by Car().
        cars.Car = new GameObject[6];
        for (int i = 0; i < 6; i++) cars.Car[i] = Car(i, spawn);

        var gear = Make("Gear", null, "Gear").AddComponent<UISlider>();
        gear.value = 0.5f;
        // The lookup runs on each change rather than once at build time, because the driven car is
        // a clone spawned after the scene is built.
        gear.onChange.Add(() => GameObject.FindGameObjectWithTag("Car").GetComponent<Drive>().OnValueChange());
        var pedalAll = Make("PedalAll");
        Tween<TweenPosition>(pedalAll);
        var pedals = Make("Pedals", pedalAll);
        pedals.AddComponent<UIPanel>().alpha = 0.5f;
        Control("Gas", pedals, NGUIControlls.ButtonTypes.Gas);
        Control("Brake", pedals, NGUIControlls.ButtonTypes.Brake);
        Tween<TweenPosition>(Make("Background1"));
        Tween<TweenPosition>(Make("Wheel1"));
        var coins = Control("Coins", null, NGUIControlls.ButtonTypes.CoinLabel);
        coins.gameObject.AddComponent<UILabel>();
        // The coin target grows with the level: 12 on level 1, 40 on level 15.
        coins.CoinsToGet = 10 + 2 * n;
        Control("UsableCoins", null, NGUIControlls.ButtonTypes.GesamtCoinLabel).gameObject.AddComponent<UILabel>();
        Control("ParkSign", null, NGUIControlls.ButtonTypes.ParkPosThing);

        bool multiple = n == 5 || n == 15;
        if (multiple)
        {
            var count = Make("CountUp", null, "CountUp").AddComponent<CountUp>();
            // On levels 5 and 15 the counter counts to 3, and its tween moves it to (0, 300, 0)
            // when played.
            count.Max = 3;
            count.MeLabel = count.gameObject.AddComponent<UILabel>();
            count.Tween = Tween<TweenPosition>(count.gameObject);
            count.Tween.to = new Vector3(0, 300, 0);
        }
        int spots = multiple ? 3 : 1;
        GameObject next = null;
        // Spots are built last first so each one can point NextPark at the spot built just before
        // it. With three: Spot3 has no NextPark and EndMultiple true; Spot2 points at Spot3; Spot1
        // points at Spot2 and is the only one left active. A single spot is "Spot" with both flags
        // false.
        for (int k = spots; k >= 1; k--)
        {
            string s = multiple ? k.ToString() : "";
            var spot = Make("Spot" + s);
            var park = spot.AddComponent<ParkTrigger>();
            // The TriggerType index cycles 0, 1, 2 with the level: levels 1, 4 … 13 give 0, levels
            // 2, 5 … 14 give 1, and levels 3, 6 … 15 give 2.
            park.TriggerType = (ParkTrigger.TriggerTypes)((n - 1) % 3);
            park.MyMesh = spot.AddComponent<MeshRenderer>();
            park.MainObj = spot;
            park.ArrowTransform = Make("Arrow" + s, spot).transform;
            park.BackTransform = Make("BackArrow" + s, spot).transform;
            // The back arrow is turned 180 degrees about y from the forward arrow.
            park.BackTransform.localEulerAngles = new Vector3(0, 180, 0);
            park.MultiplePark = k < spots;
            park.EndMultiple = multiple && k == spots;
            park.NextPark = next;
            Make("Bar" + s, spot).AddComponent<BarTrigger>().ParkScript = park;
            if (k > 1) spot.SetActive(false);
            next = spot;
        }

        var wall = Make("Wall", null, "Fail");
        wall.AddComponent<Collider>();
        wall.AddComponent<FailCollider>();
        Make("FailZone").AddComponent<FailTrigger>();
        Make("Rotator", null, "Rotate").AddComponent<Animation>();
        var ai = AiCar(n);
        // The stop trigger is handed the AI car's script built above.
        Make("AiStop").AddComponent<AiStopTrigger>().AiScript = ai;

        var end = Make("EndPanel");
        var fade = Control("Fade", end, NGUIControlls.ButtonTypes.Fade);
        var fadeTween = fade.gameObject.AddComponent<TweenAlpha>();
        // The fade tween starts from alpha 0; its to value keeps its default of 1.
        fadeTween.from = 0;
        var failed = Make("FailedUI", end, "FailedUI");
        var won = Make("WinUI", end, "WinUI");
        var failLabel = Control("FailLabel", failed, NGUIControlls.ButtonTypes.FailOrWinLabel);
        failLabel.gameObject.AddComponent<UILabel>();
        // When the fail label's scale tween ends, it calls SHowButtons on the same control.
        Tween<TweenScale>(failLabel.gameObject).onFinished.Add(failLabel.SHowButtons);
        var success = Make("SuccessLabel", won);
        success.AddComponent<UILabel>();
        var coinsWon = Control("CoinsWon", won, NGUIControlls.ButtonTypes.CoinsToGain);
        coinsWon.Me = coinsWon.gameObject.AddComponent<UILabel>();
        coinsWon.NGuiControlls = coinsWon;
        // When the success label's scale tween ends, it starts the won-coins count.
        Tween<TweenScale>(success).onFinished.Add(coinsWon.CountUp);
        if (multiple)
        {
            // On the three-spot levels the success label starts hidden and is shown only when the
            // fade tween finishes.
            success.SetActive(false);
            fade.SuccessLabel = success;
            fadeTween.onFinished.Add(fade.ShowSuccessLabel);
        }
        var nextButton = Control("Next", end, NGUIControlls.ButtonTypes.Next).gameObject;
        var tryAgain = Control("TryAgain", end, NGUIControlls.ButtonTypes.TryAgain).gameObject;
        var home = Control("Home", end, NGUIControlls.ButtonTypes.Home).gameObject;
        Control("Ranking", end, NGUIControlls.ButtonTypes.Ranking);
        // A win lists Next, TryAgain and Home, while a failure lists only TryAgain and Home. All
        // three start hidden, and the Ranking control is not in either list.
        coinsWon.UIToShow = new[] { nextButton, tryAgain, home };
        failLabel.UIToShow = new[] { tryAgain, home };
        foreach (var b in coinsWon.UIToShow) b.SetActive(false);
    }

    static NGUIControlls Control(string name, GameObject parent, NGUIControlls.ButtonTypes type)
    {
        var control = Make(name, parent).AddComponent<NGUIControlls>();
        control.ButtonType = type;
        return control;
    }

    static WheelCollider Wheel(string name, GameObject car)
    {
        var wheel = Make(name, car).AddComponent<WheelCollider>();
        // All wheels get radius 0.4 and suspension distance 0.2.
        wheel.radius = 0.4f;
        wheel.suspensionDistance = 0.2f;
        return wheel;
    }

    static Transform Part(string name, GameObject car)
    {
        return Make(name, car).transform;
    }

    // Car prefab i: kept inactive, so only its spawned copy is found.
    static GameObject Car(int i, GameObject parent)
    {
        var car = Make("Car" + i, parent, "Car");
        car.SetActive(false);
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<Collider>();
        var drive = car.AddComponent<Drive>();
        // Speed and acceleration grow with the car number: Car0 has 10 and Car5 has 20. Bonus is 0
        // for cars 0–3 and 2 for cars 4 and 5.
        drive.Acceleration = 10 + 2 * i;
        drive.MaxSpeed = 10 + 2 * i;
        drive.Bonus = i < 4 ? 0 : 2;
        drive.R = Wheel("R", car);
        drive.L = Wheel("L", car);
        drive.RH = Wheel("RH", car);
        drive.LH = Wheel("LH", car);
        drive.RM = Part("RM", car);
        drive.LM = Part("LM", car);
        drive.RM2 = Part("RM2", car);
        drive.LM2 = Part("LM2", car);
        drive.RHM = Part("RHM", car);
        drive.LHM = Part("LHM", car);
        drive.CENTEROFMASS = Part("CENTEROFMASS", car);
        drive.NormalLook = Part("NormalLook", car);
        drive.RückwertsLook = Part("RückwertsLook", car);
        drive.BrakeLights = Make("BrakeLights", car);
        drive.RückwertsLights = Make("RückwertsLights", car);
        // This light object starts inactive, while BrakeLights starts active.
        drive.RückwertsLights.SetActive(false);
        // The Front and Back child colliders carry their own tags. These are the objects named in
        // "enter Spot Front" or "enter Spot Back".
        Make("Front", car, "Front").AddComponent<Collider>();
        Make("Back", car, "Back").AddComponent<Collider>();
        return car;
    }

    // The AI car drives a route of three waypoints, looping on even levels.
    static AIDrive AiCar(int n)
    {
        var car = Make("AiCar", null, "AiCar");
        // The AI car starts at (-20, 0, 0), which is also the x of its first and third waypoints.
        car.transform.position = new Vector3(-20, 0, 0);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        var ai = car.AddComponent<AIDrive>();
        ai.MySource = car.AddComponent<AudioSource>();
        // A blank clip named Horn, so playing it prints "sound: Horn".
        ai.Horn = new AudioClip { name = "Horn" };
        ai.MaxSpeed = 5;
        ai.Range = 3;
        ai.Maxangle = 30;
        ai.Brake = true;
        ai.Loop = n % 2 == 0;
        ai.CenterOfMass = Part("AiCenter", car);
        ai.R = Wheel("AiR", car);
        ai.L = Wheel("AiL", car);
        ai.RH = Wheel("AiRH", car);
        ai.LH = Wheel("AiLH", car);
        ai.RM = Part("AiRM", car);
        ai.LM = Part("AiLM", car);
        ai.RM2 = Part("AiRM2", car);
        ai.LM2 = Part("AiLM2", car);
        ai.RHM = Part("AiRHM", car);
        ai.LHM = Part("AiLHM", car);
        ai.WPs = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            ai.WPs[k] = Make("WP" + (k + 1));
            // x alternates and z climbs: WP1 is at (-20, 0, 20), WP2 at (0, 0, 40) and WP3 at
            // (-20, 0, 60).
            ai.WPs[k].transform.position = new Vector3(-20 + 20 * (k % 2), 0, 20 + 20 * k);
        }
        return ai;
    }
}
