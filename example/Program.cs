/*
 * Builds the game's one scene in code and drives it from typed console commands. GameScene.build
 * hands buildObjects to Engine.LoadScene, which wires the scene's fields. buildObjects creates the
 * car, the Managers object and its managers, three stages of items, and the UI tree of panels and
 * buttons. Main takes an optional platform name, builds the scene, runs one zero-length frame,
 * then passes each typed line to run until input ends or quit is typed. Each input command sends a
 * message to the named object and then runs a zero-length frame; only wait moves time forward.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's loading of the game's one scene, built in code and wired as the scene file would be.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Holds only top-level objects, in creation order; show walks the tree down from these. build
    /// clears the list so a rebuilt scene is not listed twice.
    /// </summary>
    public static readonly List<GameObject> roots = new List<GameObject>();

    public static void build()
    {
        roots.Clear();
        // While LoadScene is loading, AddComponent holds back Awake and OnEnable until
        // buildObjects returns. So every field set below is already in place when the components
        // wake.
        Engine.LoadScene(buildObjects);
    }

    static void buildObjects()
    {
        GameObject car = node("Car", null);
        car.AddComponent<Rigidbody>();
        Managers managers = node("Managers", null).AddComponent<Managers>();
        managers.carControlInput = car.AddComponent<CarControlInput>();
        managers.playerManager = car.AddComponent<PlayerManager>();
        managers.playerManager.carSound = car.AddComponent<CarSound>();
        managers.collisionDetector = car.AddComponent<CollisionDetector>();
        // These three are added but not wired; callers reach them through their Instance getters,
        // which find them in the scene.
        managers.gameObject.AddComponent<GameDataManager>();
        managers.gameObject.AddComponent<DatabaseManager>();
        managers.gameObject.AddComponent<GameStateManager>();
        managers.timeManager = managers.gameObject.AddComponent<TimeManager>();
        managers.levelManager = managers.gameObject.AddComponent<LevelManager>();
        managers.gameStartManager = managers.gameObject.AddComponent<GameStartManager>();
        managers.gameEndManager = managers.gameObject.AddComponent<GameEndManager>();
        managers.gpsManager = managers.gameObject.AddComponent<GpsManager>();
        managers.gpsManager.arrow = node("GpsArrow", null);
        managers.busStopManager = managers.gameObject.AddComponent<BusStopManager>();
        managers.busStopManager.passanger = node("Passenger", null);

        // Item counts per stage are 2, 3 and 3. Items are numbered 1 to 8 across all stages, and
        // there is one level button per stage.
        int[] itemsPerLevel = { 2, 3, 3 };
        managers.levelManager.levels = new Level[itemsPerLevel.Length];
        int item = 0;
        for (int i = 0; i < itemsPerLevel.Length; i++)
        {
            GameObject level = node("Stage" + (i + 1), null);
            for (int j = 0; j < itemsPerLevel[i]; j++)
            {
                item++;
                GameObject itemObject = node("Item" + item, level);
                itemObject.AddComponent<Collider>();
                itemObject.AddComponent<Rigidbody>();
                // Example: Item4 is the second item (j = 1) of Stage2, so it sits at x = 30, z =
                // 400. z grows by 100 for each item across all stages.
                itemObject.transform.position = new Vector3(20 * j + 10, 0, 100 * item);
            }
            // levels[0] is Stage1, which matches LevelManager's 1-based currentLevel minus one.
            managers.levelManager.levels[i] = level.AddComponent<Level>();
        }

        UIManager uiManager = node("UIManager", null).AddComponent<UIManager>();
        // panel fills UI_GamePlay's UILabel fields with child labels. The driving buttons and the
        // pause button are added under the same object.
        uiManager.uiGamePlay = panel<UI_GamePlay>("HUD", uiManager.gameObject);
        managers.gameStartManager.btnVehicles = new BtnVehicle[5];
        string[] driving = { "Gas", "Reverse", "Break", "Left", "Right" };
        for (int i = 0; i < driving.Length; i++)
        {
            managers.gameStartManager.btnVehicles[i] = node(driving[i], uiManager.uiGamePlay.gameObject).AddComponent<BtnVehicle>();
            // Each button's type is its index, 0 to 4, cast to BtnVehicle.Type.
            managers.gameStartManager.btnVehicles[i].type = (BtnVehicle.Type)i;
        }
        menuButton("Pause", uiManager.uiGamePlay.gameObject, BtnMenu.Type.PAUSE);

        UI_MainMenu menu = node("MainMenu", uiManager.gameObject).AddComponent<UI_MainMenu>();
        uiManager.uiManinMenu = menu;
        // UI_Home holds the UIWidget added beside the panel script on the same object, and the
        // home buttons go under that object.
        menu.UI_Home = panel<UI_Home>("HomePanel", menu.gameObject).gameObject.AddComponent<UIWidget>();
        menuButton("Start", menu.UI_Home.gameObject, BtnMenu.Type.START);
        menuButton("StartFree", menu.UI_Home.gameObject, BtnMenu.Type.START_FREE);
        menuButton("StartLevel", menu.UI_Home.gameObject, BtnMenu.Type.START_LEVEL);
        menuButton("Levels", menu.UI_Home.gameObject, BtnMenu.Type.LEVELS);
        menuButton("Rate", menu.UI_Home.gameObject, BtnMenu.Type.RATE);
        // These three buttons get no type; their own components decide what a click does.
        node("TryNewGame", menu.UI_Home.gameObject).AddComponent<BtnTryNewGame>();
        node("MoreGames", menu.UI_Home.gameObject).AddComponent<BtnMoreGames>();
        node("BuyCrashAllowance", menu.UI_Home.gameObject).AddComponent<BtnBuyCrashAllowance>();

        menu.UI_Levels = node("LevelsPanel", menu.gameObject).AddComponent<UIWidget>();
        // Level buttons are numbered from 1, one per stage, which is the value
        // BtnLevel.levelNumber receives.
        for (int i = 1; i <= itemsPerLevel.Length; i++)
        {
            GameObject levelButton = node("Level" + i, menu.UI_Levels.gameObject);
            levelButton.AddComponent<BtnLevel>().levelNumber = i;
            levelButton.AddComponent<UISprite>();
            levelButton.AddComponent<UIButton>();
        }
        menuButton("Home", menu.UI_Levels.gameObject, BtnMenu.Type.HOME);

        menu.UI_Pause = panel<UI_Pause>("PausePanel", menu.gameObject).gameObject.AddComponent<UIWidget>();
        menuButton("Resume", menu.UI_Pause.gameObject, BtnMenu.Type.RESUME);
        menu.UI_GameOver = panel<UI_GameOver>("GameOverPanel", menu.gameObject).gameObject.AddComponent<UIWidget>();
        menu.UI_GameWin = panel<UI_GameWin>("GameWinPanel", menu.gameObject).gameObject.AddComponent<UIWidget>();
        menuButton("Next", menu.UI_GameWin.gameObject, BtnMenu.Type.NEXT);
        // The pause, game over and win panels each get a Replay and a Home button; only the win
        // panel also has Next.
        foreach (UIWidget ending in new UIWidget[] { menu.UI_Pause, menu.UI_GameOver, menu.UI_GameWin })
        {
            menuButton("Replay", ending.gameObject, BtnMenu.Type.REPLAY);
            menuButton("Home", ending.gameObject, BtnMenu.Type.HOME);
        }
    }

    /// <summary>
    /// An object with no parent is added to roots. Any other object is attached under its parent's
    /// transform, and show reaches it through that parent.
    /// </summary>
    static GameObject node(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
        {
            roots.Add(go);
        }
        else
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    static void menuButton(string name, GameObject parent, BtnMenu.Type type)
    {
        // The type decides what BtnMenu does on a click. The name only serves GameObject.Find and
        // the show listing.
        node(name, parent).AddComponent<BtnMenu>().type = type;
    }

    /// <summary>
    /// A panel script with a child label for each of its public UILabel fields, named after the field.
    /// </summary>
    static T panel<T>(string name, GameObject parent) where T : MonoBehaviour, new()
    {
        // Each label object is named after its field, so show lists it under that field's name.
        T script = node(name, parent).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(UILabel))
            {
                field.SetValue(script, node(field.Name, script.gameObject).AddComponent<UILabel>());
            }
        }
        return script;
    }
}

/// <summary>
/// Runs the game: NGUI's touch input and the physics engine come from typed lines, one a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame for wait: wait 1 runs 10 frames of 0.1 s each.
    /// </summary>
    const float FRAME = 0.1f;

    public static int Main(string[] args)
    {
        RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        // With no argument the platform stays LinuxPlayer. Enum.TryParse matches names
        // case-sensitively and also accepts a number such as 3.
        if (args.Length > 0 && !Enum.TryParse(args[0], out platform))
        {
            Console.WriteLine("unknown platform: " + args[0]);
            return 1;
        }
        Application.platform = platform;
        GameScene.build();
        // This zero-length first frame sends Start and one Update to each active behaviour before
        // any command is read.
        Engine.RunFrame(0);
        Console.WriteLine("commands: click|press|release|touch NAME, wait SECONDS, speed KPH, show, quit");

        string line;
        // The loop stops at end of input, or at a line that reads quit once trimmed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // A line is split at most once, so the argument keeps any inner spaces. A blank line
            // gives no words and is skipped without an error.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string error = words.Length == 0 ? null : run(words[0], words.Length > 1 ? words[1].Trim() : "");
            if (error != null)
            {
                Console.WriteLine("error: " + error);
            }
        }
        return 0;
    }

    /// <summary>
    /// Runs one command and, for an input, the frame that takes it in, of no length: only wait moves
    /// time on. Gives an error or null.
    /// </summary>
    static string run(string command, string argument)
    {
        float number;
        // The lookup runs for every command but only the input commands use it. It gives the first
        // active object with exactly this name, or null.
        GameObject target = GameObject.Find(argument);
        switch (command)
        {
            case "show":
                show();
                return null;
            case "wait":
            case "speed":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return command + " needs a number";
                }
                if (command == "speed")
                {
                    // Converts kph to m/s: speed 36 sets a z velocity of 10. PlayerManager turns
                    // that back into 36 kph on its next Update.
                    Managers.Instance.playerManager.gameObject.rigidbody.velocity = new Vector3(0, 0, number / 3.6f);
                    break;
                }
                // The frame count is number / FRAME, rounded. wait 1 runs 10 frames, while wait
                // 0.04 or a negative number runs none. This branch returns early, so no extra
                // zero-length frame follows.
                for (int i = 0; i < Math.Round(number / FRAME); i++)
                {
                    Engine.RunFrame(FRAME);
                }
                return null;
            case "click":
            case "press":
            case "release":
            case "touch":
                if (target == null)
                {
                    return "no active object named '" + argument + "'";
                }
                if (command == "click")
                {
                    // Plays NGUI's part for a tap: OnClick goes to every component on the named
                    // object.
                    target.SendMessage("OnClick");
                }
                else if (command == "touch")
                {
                    if (target.GetComponent<Collider>() == null)
                    {
                        return argument + " has no trigger";
                    }
                    // The car's CollisionDetector receives the target's Collider as if the car had
                    // driven into it. That hides the target, so a second touch on it finds no
                    // active object.
                    Managers.Instance.collisionDetector.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
                }
                else
                {
                    // press sends true and release sends false, which is the pressed flag OnPress
                    // carries.
                    target.SendMessage("OnPress", command == "press");
                }
                break;
            default:
                return "unknown command '" + command + "'";
        }
        // A zero-length frame lets each behaviour react to the input in its Update without time
        // moving on.
        Engine.RunFrame(0);
        return null;
    }

    static void show()
    {
        CarControlInput input = Managers.Instance.carControlInput;
        // Everything printed here is read through Managers and GameStateManager, so show depends
        // on the scene being built.
        Console.WriteLine("state " + GameStateManager.Instance.gameState + ", mode " + Managers.Instance.gameEndManager.gameMode
            + ", level " + Managers.Instance.levelManager.currentLevel + ", motor " + input.motorEngine
            + ", steer " + input.steerWheel + ", hand brake " + input.handBrake);
        foreach (GameObject root in GameScene.roots)
        {
            show(root, "");
        }
    }

    static void show(GameObject go, string indent)
    {
        // An inactive object hides its whole subtree, even children that are active themselves;
        // collected items drop out of the listing this way.
        if (!go.activeSelf)
        {
            return;
        }
        UILabel label = go.GetComponent<UILabel>();
        UISprite sprite = go.GetComponent<UISprite>();
        Console.WriteLine(indent + go.name + (label != null ? ": \"" + label.text + "\"" : "") + (sprite != null ? " (alpha " + sprite.alpha + ")" : ""));
        foreach (Transform child in go.transform)
        {
            show(child.gameObject, indent + "  ");
        }
    }
}
