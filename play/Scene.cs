/*
 * Builds the game's scene in code. Load hands Build to Engine.LoadScene under the name Main, and
 * Build makes the top-level managers, camera and audio objects before StartUi, Levels, Menus and
 * Joystick add their trees. Every object comes from Obj, which sets its name, tag, parent and
 * position. Prefab passes such an object through Engine.Prefab, and Add attaches a component whose
 * inspector fields are then filled. The four level builders share one pitch from Level, differ
 * only in the obstacles placed on it, and Levels groups them two to a stage.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene and prefabs, built in code as the Unity editor would hold them; objects
/// without art stand as blank placeholders. World units for the pitch, screen pixels (1080 x 1920)
/// for the UI. The tests load it too.
/// </summary>
public static class Scene
{
    public const string Name = "Main";

    public static void Load()
    {
        // Build is handed over as a delegate, not called here, so the objects are made whenever
        // Engine invokes it.
        Engine.LoadScene(Name, Build);
    }

    private static void Build()
    {
        Add<PlayerPrefCreator>(Obj("PlayerPrefCreator"));
        GameObject camera = Obj("MainCamera");
        Add<Animator>(camera);
        Add<MainCamera>(camera).AnimationShake = "CameraShake";
        GameObject effect = Obj("CameraGoalEffect");
        CameraGoalEffect particles = Add<CameraGoalEffect>(effect);
        // The three goal particle systems sit at local (-2, 5), (0, 6) and (2, 5): symmetric about
        // x 0, with the middle one a unit higher.
        particles.ParticleGoal = Add<ParticleSystem>(Obj("ParticleGoal", -2, 5, effect));
        particles.ParticleGoal2 = Add<ParticleSystem>(Obj("ParticleGoal2", 0, 6, effect));
        particles.ParticleGoal3 = Add<ParticleSystem>(Obj("ParticleGoal3", 2, 5, effect));
        GameObject theme = Obj("ThemeAudioSource");
        Add<AudioSource>(theme);
        Add<ThemeAudioSource>(theme);
        GameObject effects = Obj("EffectAudioSource");
        Add<AudioSource>(effects).clip = Resources.Load<AudioClip>("Theme");
        Add<EffectAudioSource>(effects).ClipGoal = new AudioClip { name = "Goal" };
        Add<GooglePlayGame>(Obj("GooglePlayGame"));
        Add<CloudMessageReceiver>(Obj("CloudMessageReceiver"));
        Add<OneTracker>(Obj("OneTracker"));
        StartUi();
        Levels();
        Menus();
        Joystick();
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are local to the parent, and without one
    /// they are world coordinates. For example, LocalTextMove1 at (-150, 100) under the logo at
    /// (540, 1500) lands at screen (390, 1600); z is always 0.
    /// </summary>
    private static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static GameObject Prefab(string name)
    {
        // The object is built at the origin with no parent, then passed to Engine.Prefab. Callers
        // keep the object it returns, not the one Obj made.
        return Engine.Prefab(Obj(name));
    }

    private static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>
    /// size is the box's full width and height, centred on the object. For example, Box(goal, 4, 1)
    /// on a goal at (0, 5) spans x -2 to 2 and y 4.5 to 5.5.
    /// </summary>
    private static void Box(GameObject go, float width, float height)
    {
        Add<Collider2D>(go).size = new Vector2(width, height);
    }

    private static GameObject Footballer(GameObject level, string name, float x, float y)
    {
        // Footballers share CollumTag with the posts and the wall; each level builder then adds
        // the behaviour component.
        GameObject footballer = Obj(name, x, y, level, "CollumTag");
        Box(footballer, 1, 1);
        Add<Animator>(footballer);
        return footballer;
    }

    private static void StartUi()
    {
        // Each moving piece has a mark at the same height: TextLogo1 at x -700 pairs with
        // LocalTextMove1 at -150, TextLogo2 at 700 with LocalTextMove2 at 150, and IconLogo at y
        // 600 with LocalIconMove at the logo's centre.
        GameObject logo = Obj("StartUiAnimation", 540, 1500);
        StartUiAnimation ui = Add<StartUiAnimation>(logo);
        ui.SpeedMove = 600;
        ui.TextLogo1 = Obj("TextLogo1", -700, 100, logo);
        ui.TextLogo2 = Obj("TextLogo2", 700, -100, logo);
        ui.IconLogo = Obj("IconLogo", 0, 600, logo);
        ui.LogoGame = Obj("LogoGame", 0, 0, logo);
        ui.LocalTextMove1 = Obj("LocalTextMove1", -150, 100, logo).transform;
        ui.LocalTextMove2 = Obj("LocalTextMove2", 150, -100, logo).transform;
        ui.LocalIconMove = Obj("LocalIconMove", 0, 0, logo).transform;
    }

    private static void Levels()
    {
        // Positions here are world units, local to LevelManagerment at the origin. The ball slot
        // is at (0, -4), BallSaver half a unit below it, and the player slot at (-1, -5), facing a
        // goal at y 5 in each level.
        GameObject manager = Obj("LevelManagerment");
        LevelManagerment levels = Add<LevelManagerment>(manager);
        levels.LocalInsertLevel = Obj("LocalInsertLevel", 0, 0, manager);
        levels.LocalInsertBall = Obj("LocalInsertBall", 0, -4, manager);
        levels.LocalInsertPlayer = Obj("LocalInsertPlayer", -1, -5, manager);
        levels.LocalInsertBackground = Obj("LocalInsertBackground", 0, 0, manager);
        levels.BallSaver = Obj("BallSaver", 0, -4.5f, manager);
        levels.BallSaver.SetActive(false);
        levels.TextLevelCurrent = Add<Text>(Obj("TextLevelCurrent", 0, 9, manager));
        levels.TurnPlayList = new[] { Obj("TurnPlay1", -1, 9.5f, manager), Obj("TurnPlay2", 0, 9.5f, manager), Obj("TurnPlay3", 1, 9.5f, manager) };
        levels.PageLoading = PageLoading();
        GameObject block = Prefab("EffectBlock");
        // This single EffectBlock prefab goes to both balls' BallCheckCollision components in
        // Ball.
        Add<EffectController>(block).TimeLife = 0.5f;
        levels.BallList = new[] { Ball("Ball1", block), Ball("Ball2", block) };
        levels.PlayerList = new[] { Player("Player1"), Player("Player2") };
        levels.BackgroundList = new[] { Add<BackgroundController>(Prefab("Background1")).gameObject, Add<BackgroundController>(Prefab("Background2")).gameObject };
        // There are two stages of two levels each, and the prefab names follow stage and level:
        // stages[1].levels[0] is Level2-1, built by Level3.
        levels.stages = new[]
        {
            new LevelManagerment.Stage { levels = new[] { Level1(), Level2() } },
            new LevelManagerment.Stage { levels = new[] { Level3(), Level4() } }
        };
    }

    private static GameObject PageLoading()
    {
        GameObject page = Prefab("PageLoading");
        Image bar = Add<Image>(Obj("LoadingBar", 0, -6, page));
        // Turning raycastTarget off keeps pointer raycasts from stopping on the loading bar.
        bar.raycastTarget = false;
        Add<PageLoad>(page).ImageLoading = bar;
        GameObject tutorial = Prefab("Tutorial");
        Add<Image>(tutorial);
        TutorialController hand = Add<TutorialController>(tutorial);
        hand.SpeedHand = 1;
        hand.HandTut = Obj("HandTut", 0, -3, tutorial);
        hand.LocalMove = Obj("LocalMove", 1, -3, tutorial).transform;
        // Tutorial is its own prefab, not a child of the page; the page reaches it only through
        // ReadyPage.Tutorial.
        Add<ReadyPage>(Obj("ReadyPage", 0, 0, page)).Tutorial = tutorial;
        return page;
    }

    private static GameObject Ball(string name, GameObject block)
    {
        GameObject ball = Prefab(name);
        ball.transform.localScale = new Vector3(1.9f, 1.9f, 1.9f);
        Add<Animator>(ball);
        Add<Renderer>(ball).sortingOrder = 5;
        BallController controller = Add<BallController>(ball);
        controller.BallSpeed = 10;
        controller.BallCheckCollision = Obj("BallCheckCollision", 0, 0, ball);
        Box(controller.BallCheckCollision, 0.5f, 0.5f);
        Add<BallCheckCollision>(controller.BallCheckCollision).EffectBlock = block;
        controller.EffectFly = Obj("EffectFly", 0, -0.5f, ball);
        controller.BallShadow = Obj("BallShadow", 0, -0.3f, ball);
        return ball;
    }

    private static GameObject Player(string name)
    {
        GameObject player = Prefab(name);
        Add<Animator>(player);
        PlayerController controller = Add<PlayerController>(player);
        // State names are the prefab name plus a suffix, so Player1 gives Player1Idle,
        // Player1Ready, Player1Shoot, Player1Shooted and Player1Goal.
        controller.AnimationIdle = name + "Idle";
        controller.AnimationReady = name + "Ready";
        controller.AnimationShoot = name + "Shoot";
        controller.AnimationShooted = name + "Shooted";
        controller.AnimationGoal = name + "Goal";
        return player;
    }

    // A goal 4 wide at y 5 between two posts, and a wall behind the goal line.
    private static GameObject Level(string name, out GameObject goal)
    {
        GameObject level = Prefab(name);
        // goal comes back through out so a level builder can add to it; Level2 puts a
        // GoalController on it, and the posts, as its children, keep their place beside it.
        goal = Obj("Goal", 0, 5, level, "GoalTag");
        Box(goal, 4, 1);
        // The posts are 0.5 wide at local x ±2.25, so each spans 2.0 to 2.5 from the centre and
        // its inner edge meets the 4-wide goal box at ±2.
        Box(Obj("PostLeft", -2.25f, 0, goal, "CollumTag"), 0.5f, 1);
        Box(Obj("PostRight", 2.25f, 0, goal, "CollumTag"), 0.5f, 1);
        // The wall spans x -20 to 20 and y 6.5 to 7.5, leaving one unit above the goal box's top
        // edge at 5.5.
        Box(Obj("Wall", 0, 7, level, "CollumTag"), 40, 1);
        return level;
    }

    private static GameObject Level1()
    {
        GameObject goal;
        GameObject level = Level("Level1-1", out goal);
        FootballerEvenShoot keeper = Add<FootballerEvenShoot>(Footballer(level, "FootballerEvenShoot", 3, 2));
        keeper.AnimationIdle = "KeeperIdle";
        keeper.AnimationEvenShoot = "KeeperJump";
        GameObject target = Obj("BullsEye", -3, 3, level);
        Add<Animator>(target);
        BullsEyeController bullsEye = Add<BullsEyeController>(target);
        bullsEye.AnimationIdle = "BullsEyeIdle";
        bullsEye.AnimationEvenShoot = "BullsEyeSpin";
        return level;
    }

    private static GameObject Level2()
    {
        GameObject goal;
        GameObject level = Level("Level1-2", out goal);
        // In this level the goal itself gets an Animator, a Rigidbody2D and a GoalController. It
        // and the defender below are the only level pieces with a Rigidbody2D.
        Add<Animator>(goal);
        Add<Rigidbody2D>(goal);
        GoalController moving = Add<GoalController>(goal);
        moving.AnimationIdle = "GoalIdle";
        moving.AnimationGoal = "GoalNet";
        moving.MoveStartSideAndSpeed = 0.5f;
        moving.TimeSwap = 2;
        GameObject defender = Footballer(level, "FootballerMove", 2.5f, 1);
        Add<Rigidbody2D>(defender);
        FootballerMove move = Add<FootballerMove>(defender);
        move.StartSideAndSpeedMove = 1;
        move.TimeSwap = 1.5f;
        return level;
    }

    private static GameObject Level3()
    {
        GameObject goal;
        GameObject level = Level("Level2-1", out goal);
        FootballerRunAside runner = Add<FootballerRunAside>(Footballer(level, "FootballerRunAside", -4, 2));
        runner.TimeDelayRun = 1;
        runner.SpeedMove = 2;
        // Each mark lies 2.5 units toward the centre at its footballer's height, mirrored: the
        // runner goes from (-4, 2) to a mark at (-1.5, 2), and the spiliter goes from (4, 3) to a
        // mark at (1.5, 3).
        runner.LocalMove = Obj("RunAsideMove", -1.5f, 2, level).transform;
        FootballerSpiliter spiliter = Add<FootballerSpiliter>(Footballer(level, "FootballerSpiliter", 4, 3));
        spiliter.SpeedMove = 1.5f;
        spiliter.LocalMove = Obj("SpiliterMove", 1.5f, 3, level).transform;
        return level;
    }

    private static GameObject Level4()
    {
        GameObject goal;
        GameObject level = Level("Level2-2", out goal);
        // The spider sits between the goal and the wall, directly above the footballer at (3, 3).
        // At its SpiderDrop mark (3, 3.5), its 0.5 box spans y 3.25 to 3.75 and overlaps the
        // footballer's box, which spans 2.5 to 3.5.
        GameObject spider = Obj("Spider", 3, 6, level, "SpiderTag");
        Box(spider, 0.5f, 0.5f);
        SpiderController drop = Add<SpiderController>(spider);
        drop.TimeDrop = 1;
        drop.SpeedDrop = 3;
        drop.LocalDrop = Obj("SpiderDrop", 3, 3.5f, level).transform;
        GameObject fearful = Footballer(level, "FootballerFearSpider", 3, 3);
        FootballerFearSpider fear = Add<FootballerFearSpider>(fearful);
        fear.AnimationIdle = "FearIdle";
        fear.AnimationLookUp = "FearLookUp";
        fear.EvenShoot = "FearShoot";
        Add<SpiderChecker>(fearful);
        return level;
    }

    private static void Menus()
    {
        // (540, 960) is the centre of the 1080 by 1920 screen.
        GameObject manager = Obj("MenuManager", 540, 960);
        MenuManager menus = Add<MenuManager>(manager);
        GameObject main = Prefab("MainMenu");
        // MenuManager.GetPrefab<T> walks its public fields and takes the first value that is a T,
        // so each field here holds a different type. A field left unset makes GetPrefab log an
        // error and return null.
        menus.MainMenuPrefab = Add<MainMenu>(main);
        menus.MainMenuPrefab.ButtonOnSound = Obj("ButtonOnSound", 400, 800, main);
        menus.MainMenuPrefab.ButtonOffSound = Obj("ButtonOffSound", 400, 800, main);
        // GroupButton starts 600 px below its LocalMove mark; GameOverDialog repeats this layout,
        // with LogoOver 500 px above LogoMove.
        menus.MainMenuPrefab.GroupButton = Obj("GroupButton", 0, -900, main);
        menus.MainMenuPrefab.LocalMove = Obj("LocalMove", 0, -300, main).transform;
        menus.MainMenuPrefab.SpeedMove = 1000;
        menus.ChoosePlayerPrefab = Add<ChoosePlayer>(Prefab("ChoosePlayer"));
        menus.ChooseBallPrefab = Add<ChooseBall>(Prefab("ChooseBall"));
        menus.ChooseBackgroundPrefab = Add<ChooseBackground>(Prefab("ChooseBackground"));
        menus.ChooseStagePrefab = Add<ChooseStage>(Prefab("ChooseStage"));
        menus.SettingMenuPrefab = Add<SettingMenu>(Prefab("SettingMenu"));
        // With DestroyWhenClosed false, MenuManager.CloseTop deactivates the setting menu instead
        // of destroying it.
        menus.SettingMenuPrefab.DestroyWhenClosed = false;
        menus.ExampleMenuPrefab = Add<ExampleMenu>(Prefab("ExampleMenu"));
        menus.ExampleDialogPrefab = Add<ExampleDialog>(Prefab("ExampleDialog"));
        menus.ExitDialogPrefab = Add<ExitDialog>(Prefab("ExitDialog"));
        menus.OpenInGameMenuPrefab = Add<OpenInGameMenu>(Prefab("OpenInGameMenu"));
        GameObject over = Prefab("GameOverDialog");
        GameOverDialog dialog = menus.GameOverDialogPrefab = Add<GameOverDialog>(over);
        dialog.Cancelable = false;
        dialog.GroupButton = Obj("GroupButton", 0, -900, over);
        dialog.LocalMove = Obj("LocalMove", 0, -300, over);
        dialog.LogoOver = Obj("LogoOver", 0, 900, over);
        dialog.LogoMove = Obj("LogoMove", 0, 400, over);
        dialog.SpeedMove = 1000;
        // The backdrop starts at x -600, where PointBack is, with PointMove 1200 px to its right.
        // BallVector is the backdrop's child and moves with it.
        GameObject backdrop = Obj("GameOverAnimation", -600, 0, over);
        GameOverAnimation animation = Add<GameOverAnimation>(backdrop);
        animation.SpeedMove = 300;
        animation.SpeedRotate = 90;
        animation.PointMove = Obj("PointMove", 600, 0, over).transform;
        animation.PointBack = Obj("PointBack", -600, 0, over).transform;
        animation.BallVector = Obj("BallVector", 0, 0, backdrop).transform;
    }

    // The joystick covers the lower screen; BlockControl lies over it while a shot is blocked.
    private static void Joystick()
    {
        GameObject pad = Obj("Joystick", 540, 480);
        // A centre of (540, 480) and a size of 1080 by 960 span x 0 to 1080 and y 0 to 960 on the
        // 1920-high screen; BlockControl has no parent and the same centre.
        Add<RectTransform>(pad).sizeDelta = new Vector2(1080, 960);
        JoystickController joystick = Add<JoystickController>(pad);
        joystick.Joystick = Add<Image>(pad);
        joystick.RotateRadian = 80;
        joystick.CusorControl = Obj("CusorControl", 0, 0, pad);
        joystick.BallHold = Obj("BallHold", -300, 0, pad);
        GameObject banner = Prefab("GoalDisplay");
        Add<GoalDisplay>(banner);
        Add<Text>(banner).text = "GOAL!";
        joystick.GoalDisplay = banner;
        joystick.BlockControl = Obj("BlockControl", 540, 480);
        Add<Image>(joystick.BlockControl);
    }
}
