// The engine's part of the game: builds the scene the scripts expect, runs frames and delivers
// presses, from one typed command a line.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float FRAME = 0.02f;

    static GameObject root;

    public static void Main()
    {
        Build();
        string line = "";
        while (line != "quit")
        {
            line = (Console.ReadLine() ?? "quit").Trim();
            Command(line);
        }
    }

    /// <summary>
    /// press NAME, wait SECONDS, drive, crash, drag DX DY, show [NAME], quit (progress saved); press,
    /// drive, crash and drag are followed by one frame.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        GameObject target = words.Length > 1 ? Find(words[1]) : root;
        PlayerCar car = PlayerCar.Instance;
        if (target == null && (words[0] == "press" || words[0] == "show"))
        {
            Console.WriteLine("no active " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "press":
                if (target.GetComponent<Button>() != null)
                {
                    target.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    target.SendMessage("OnClick");
                }
                break;
            case "wait":
                for (int i = (int)Math.Round(Number(words[1]) / FRAME); i > 0; i--)
                {
                    Engine.Frame(FRAME);
                }
                return;
            case "drive":
                car.transform.position = LevelContainer.Instance.currentLevel.currentSpot.transform.position;
                break;
            case "crash":
                car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindObjectOfType<TrafficCarCollider>().gameObject });
                break;
            case "drag":
                GameObject.FindObjectOfType<RotateCamera>().move(Number(words[1]), Number(words[2]));
                break;
            case "show":
                Show(target, "");
                return;
            case "quit":
                Engine.Quit();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Engine.Frame(FRAME);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The active object of that name, or null.
    /// </summary>
    public static GameObject Find(string name)
    {
        return GameObject.all.Find(obj => obj.name == name && obj.activeInHierarchy);
    }

    static void Show(GameObject obj, string indent)
    {
        if (!obj.activeInHierarchy)
        {
            return;
        }
        string line = indent + obj.name;
        foreach (Component component in obj.components)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType.IsPrimitive || field.FieldType == typeof(string))
                {
                    line += " " + field.Name + "=" + Convert.ToString(field.GetValue(component), CultureInfo.InvariantCulture);
                }
            }
        }
        Console.WriteLine(line);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Show(obj.transform.GetChild(i).gameObject, indent + "  ");
        }
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        obj.transform.SetParent(parent.transform);
        return obj;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static GameObject Press(string name, GameObject parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button.gameObject;
    }

    static Text Label(string name, GameObject parent)
    {
        return Add<Text>(name, parent);
    }

    static GameObject[] Many(string name, GameObject parent, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = Make(count > 1 ? name + (i + 1) : name, parent);
        }
        return objects;
    }

    /// <summary>
    /// Clears the engine's scene, builds the game's one, and runs its first frame.
    /// </summary>
    public static void Build()
    {
        Engine.Clear();
        root = new GameObject("Scene");
        root.SetActive(false);

        GameObject managers = Make("Managers", root);
        managers.AddComponent<DataManager>();
        managers.AddComponent<LocalDataManager>();
        managers.AddComponent<GameManager>();
        managers.AddComponent<GameController>();
        UserInterface ui = managers.AddComponent<UserInterface>();
        LevelContainer container = managers.AddComponent<LevelContainer>();

        GameObject title = Make("Titlescreen", root, false);
        GameObject menu = Make("Menu", title);
        Press("PlayButton", menu, () => { ui.goToPanel(ui.levelSelect); });
        Press("StoreButton", menu, () => { ui.goToPanel(ui.storePanel); });
        Diamonds("TitleDiamonds", menu);

        ui.levelSelect = Make("LevelSelect", title, false);
        LevelSelectPanel select = ui.levelSelect.AddComponent<LevelSelectPanel>();
        select.buttons = new LevelButton[DataManager.levelsPerPack];
        for (int i = 0; i < select.buttons.Length; i++)
        {
            string name = "LevelButton" + (i + 1);
            LevelButton button = select.buttons[i] = Add<LevelButton>(name, ui.levelSelect);
            button.gameObject.AddComponent<Button>();
            button.title = Label(name + "Title", button.gameObject);
            button.locked = Many(name + "Locked", button.gameObject, 1);
            button.unlockButton = Press(name + "Unlock", button.locked[0], null);
            button.free = Many(name + "Free", button.gameObject, 1);
            button.stars = button.gameObject.AddComponent<UIDynamicTable>();
            foreach (GameObject star in Many(name + "Star", button.gameObject, 3))
            {
                CustomToggleElements toggle = star.AddComponent<CustomToggleElements>();
                toggle.onObjects = Many(star.name + "On", star, 1);
                toggle.offObjects = Many(star.name + "Off", star, 1);
                button.stars.elementsList.Add(star);
            }
        }
        Press("LevelsBack", ui.levelSelect, ui.goBack);

        ui.storePanel = Make("Store", root, false);
        StorePanel store = ui.storePanel.AddComponent<StorePanel>();
        store.diamonds = new int[] { 10, 50, 100 };
        store.items = new ItemButtonStore[store.diamonds.Length];
        for (int i = 0; i < store.items.Length; i++)
        {
            string name = "Item" + (i + 1);
            ItemButtonStore item = store.items[i] = Add<ItemButtonStore>(name, ui.storePanel);
            item.gameObject.AddComponent<Button>();
            item.currencyLabel = Label(name + "Diamonds", item.gameObject);
            item.localPriceLabel = Label(name + "Price", item.gameObject);
            item.localPriceLabel.text = "BUY";
            item.icon = Add<ImageArray>(name + "Icon", item.gameObject);
            item.icon.images = Many(name + "Image", item.icon.gameObject, store.items.Length);
        }
        Press("StoreBack", ui.storePanel, ui.goBack);

        Garage garage = Add<Garage>("Garage", root, false);
        garage.menuPanel = Make("GarageMenu", garage.gameObject);
        garage.leftButton = Press("Left", garage.menuPanel, null);
        garage.rightButton = Press("Right", garage.menuPanel, null);
        garage.buyButton = Press("Buy", garage.menuPanel, null);
        garage.buyLabel = Label("BuyLabel", garage.buyButton);
        garage.playButton = Press("PlayCar", garage.menuPanel, null);
        garage.lockedCarPanel = Make("LockedCar", garage.menuPanel);
        Diamonds("GarageDiamonds", garage.menuPanel);
        garage.garageObject = Make("GarageWorld", root, false);
        garage.carsArray = Many("Car", garage.garageObject, 17);
        RotateCamera pivot = Add<RotateCamera>("CameraPivot", garage.garageObject);
        pivot.cam = Make("GarageCamera", pivot.gameObject).transform;
        pivot.cam.localPosition = new Vector3(0, 2, -6);
        pivot.camYLimit = new Vector2(1, 5);

        GameHud hud = Add<GameHud>("GameHud", root, false);
        hud.hudPanel = Make("HudPanel", hud.gameObject);
        hud.timeLabel = Label("TimeLabel", hud.hudPanel);
        hud.starsObjects = Many("HudStar", hud.hudPanel, 3);
        Press("Start", hud.hudPanel, hud.startGame);
        Press("Restart", hud.hudPanel, hud.restartClick);
        Press("Levels", hud.hudPanel, hud.levelClick);
        Press("Menu", hud.hudPanel, hud.menuClick);
        Press("ToGarage", hud.hudPanel, hud.garageClick);
        Press("ResetCamera", hud.hudPanel, hud.ResetCamera);
        Press("HudStore", hud.hudPanel, () => { ui.goToPanel(ui.storePanel); });
        SirenAndLights siren = Add<SirenAndLights>("Siren", hud.hudPanel);
        siren.sirenButton = siren.gameObject.AddComponent<IsPressedButton>();

        hud.hitContinuePanel = Make("HitContinue", hud.gameObject);
        HitContinuePanel hit = hud.hitContinuePanel.AddComponent<HitContinuePanel>();
        hit.titleLabel = Label("ContinueTitle", hud.hitContinuePanel);
        hit.adsButton = Press("AdsButton", hud.hitContinuePanel, hud.clickContinueForFree);
        Press("Continue1", hud.hitContinuePanel, hud.clickContinueFor1);
        Press("Abandon", hud.hitContinuePanel, hud.clickAbandonLevel);

        hud.tutorialPanel = Make("Tutorial", hud.gameObject);
        Press("CloseTutorial", hud.tutorialPanel, hud.closeTutorial);

        hud.failPanel = Make("FailPanel", hud.gameObject);
        FailPanel fail = hud.failPanel.AddComponent<FailPanel>();
        fail.titleLabel = Label("FailTitle", hud.failPanel);
        fail.timeTargetLabel = Label("FailTarget", hud.failPanel);
        Press("FailRestart", hud.failPanel, hud.restartClick);
        Press("FailMenu", hud.failPanel, hud.menuClick);

        hud.completePanel = Make("CompletePanel", hud.gameObject);
        CompletePanel complete = hud.completePanel.AddComponent<CompletePanel>();
        complete.levelLabel = Label("CompleteLevel", hud.completePanel);
        complete.timeMissionLabel = Label("MissionTime", hud.completePanel);
        complete.timeTargetLabel = Label("TargetTime", hud.completePanel);
        complete.tweenStars = Many("CompleteStar", hud.completePanel, 3);
        complete.continueButton = Press("Next", hud.completePanel, hud.clickContinueFromWin);
        Press("CompleteMenu", hud.completePanel, hud.menuClick);

        hud.gameContainer = Make("GameWorld", root, false);
        hud.alertColiders = Make("AlertColliders", hud.gameContainer, false);
        container.maps = Many("Map", hud.gameContainer, 2);
        container.levels = new LevelClass[DataManager.globalTotalLevels];
        for (int i = 0; i < container.levels.Length; i++)
        {
            LevelClass level = container.levels[i] = Add<LevelClass>("Level" + (i + 1), container.maps[i / 12]);
            level.mapObject = container.maps[i / 12];
            level.transform.localPosition = new Vector3(i * 100, 0, 0);
            level.timeLevel = new float[] { 60, 90, 120 };
            level.spots = Many(level.gameObject.name + "Spot", level.gameObject, 3);
            for (int j = 0; j < level.spots.Length; j++)
            {
                level.spots[j].transform.localPosition = new Vector3(0, 0, 30 * (j + 1));
            }
        }

        PlayerCar car = Add<PlayerCar>("PlayerCar", hud.gameContainer);
        siren.sirenAudioSource = car.gameObject.AddComponent<AudioSource>();
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<Animation>();
        car.engineParticles = Make("EngineParticles", car.gameObject);
        car.models = Many("Model", car.gameObject, garage.carsArray.Length);
        AnimationCurve pulse = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        PoliceLights lights = Add<PoliceLights>("LightBar", car.gameObject, false);
        lights.LightCurve = pulse;
        lights.redFlare = Add<LensFlare>("RedFlare", lights.gameObject);
        lights.blueFlare = Add<LensFlare>("BlueFlare", lights.gameObject);
        siren.SirenLights = lights.gameObject;
        PoliceCircle circle = Add<PoliceCircle>("PoliceCircle", car.gameObject);
        circle.gameObject.AddComponent<Renderer>();
        circle.animCurve = pulse;
        Add<TrafficCarCollider>("TrafficCar", hud.gameContainer).transform.localPosition = new Vector3(0, 0, -50);
        AutoCam camera = Add<AutoCam>("AircraftCamera", hud.gameContainer);
        camera.target = car.transform;
        hud.AircraftCamera = camera.gameObject;

        ui.screens = new GameObject[] { title, garage.gameObject, hud.gameObject };
        root.SetActive(true);
        Engine.Frame(FRAME);
    }

    static void Diamonds(string name, GameObject parent)
    {
        CurrencyPanel diamonds = Add<CurrencyPanel>(name, parent);
        diamonds.coinsLabel = diamonds.gameObject.AddComponent<Text>();
    }
}
