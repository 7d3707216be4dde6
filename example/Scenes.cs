// The scenes that Unity would load, in build order, each with only what the scripts look up or use.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Play sets these for Level and Endless to wire in, and they refer to the scene built last.
    /// </summary>
    static GameObject player, bottomTrigger, countdownPanel, pausePanel, pauseButton, gameOverPanel, tryPanel;
    static Text countdownText, scoreText, showScoreText;

    public static void Register()
    {
        // The order of adding is the build index: MainMenu 0, Moon 1, Mars 2, Mars2 3, Endless 4.
        // Host.Start boots index 0.
        Engine.BuildScenes.Add(("MainMenu", MainMenu));
        Engine.BuildScenes.Add(("Moon", () => Level(1)));
        Engine.BuildScenes.Add(("Mars", () => Level(2)));
        Engine.BuildScenes.Add(("Mars2", () => Level(3)));
        Engine.BuildScenes.Add(("Endless", Endless));
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null, bool active = true, bool rect = false)
    {
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // The parent is set before localPosition because setting a parent keeps the world
        // position, so x and y end up relative to the parent.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        // Active objects skip SetActive, which with true would call Engine.Awaken.
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Text is a UI component, so the label gets a RectTransform.
    /// </summary>
    static Text Label(string name, GameObject parent = null) => Obj(name, parent: parent, rect: true).AddComponent<Text>();

    static GameObject Trigger(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, parent);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    static void Music()
    {
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<GameMusicControllerScript>();
    }

    static void MainMenu()
    {
        Obj("MoonImage", 0, 200, rect: true).AddComponent<MainMenuGUIScript>();
        // The rocks climb in a line, from rock1 at (-240, -150) to rock5 at (240, 50).
        for (int i = 1; i <= 5; i++) Obj("rock" + i, -360 + 120 * i, -200 + 50 * i, rect: true);
        Music();
        GameObject mainMenu = Obj("MainMenuScreen"), background = Obj("Background");
        // Every screen but the main menu starts hidden.
        GameObject choose = Obj("ChooseScreen", active: false), levels = Obj("ChooseLevel", active: false);
        GameObject instructions = Obj("InstructionsScreen", active: false), instructions2 = Obj("InstructionsPanel2", active: false);
        GameObject settings = Obj("SettingsScreen", active: false);
        settings.AddComponent<SettingsScript>();
        foreach (string text in new[] { "OnMusicText", "OffMusicText", "OnSoundsText", "OffSoundsText" }) Label(text, settings);

        LevelSelect select = choose.AddComponent<LevelSelect>();
        select.planetButtons = new[] { "MoonButton", "MarsButton", "EndlessButton" }
            .Select(n => Obj(n, parent: choose, rect: true).AddComponent<Button>()).ToArray();
        // Mars starts shown as locked, with the locked text and planet active and the unlocked
        // ones hidden.
        select.marsLockedText = Obj("MarsLockedText", parent: choose, rect: true);
        select.marsUnlockedText = Obj("MarsUnlockedText", parent: choose, active: false, rect: true);
        select.marsPlanetLocked = Obj("MarsPlanetLocked", parent: choose, rect: true);
        select.marsPlanetUnlocked = Obj("MarsPlanetUnlocked", parent: choose, active: false, rect: true);

        // All the menu transition scripts share this one object, so a Class.Method click finds
        // each of them here.
        GameObject menu = Obj("Menu");
        menu.AddComponent<MenuSettingsControllerScript>();
        ChooseScreenScript chooseScreen = menu.AddComponent<ChooseScreenScript>();
        chooseScreen.mainMenuScreen = mainMenu;
        chooseScreen.ChooseScreen = choose;
        ChooseLevelScript chooseLevel = menu.AddComponent<ChooseLevelScript>();
        chooseLevel.ChooseScreen = choose;
        chooseLevel.ChooseLevel = levels;
        chooseLevel.Backgroundobj = background;
        InstructionsTransitionScript instructionsTransition = menu.AddComponent<InstructionsTransitionScript>();
        instructionsTransition.mainMenuScreen = mainMenu;
        instructionsTransition.instructionsScreen = instructions;
        instructionsTransition.instructionsPanel2 = instructions2;
        SettingsTransitionScript settingsTransition = menu.AddComponent<SettingsTransitionScript>();
        settingsTransition.mainMenuScreen = mainMenu;
        settingsTransition.settingsScreen = settings;
        menu.AddComponent<ExitButton>();
        menu.AddComponent<SceneTransition>().transition = Obj("Transition", rect: true).AddComponent<Animator>();
    }

    /// <summary>What the level and endless scenes share: the player, camera, crowns, sounds, parachutes, barriers,
    /// the bottom trigger, arrow keys, music and the panels that both managers use.</summary>
    static void Play()
    {
        // The player starts at x -2.2, between the barriers at -8.5 and 4.2.
        player = Obj("Player", -2.2f, 0, tag: "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        PlayerControllerScript controller = player.AddComponent<PlayerControllerScript>();
        controller.Trail = Obj("PlayerParticles", parent: player).AddComponent<ParticleSystem>();
        // The sprites are named so that show prints FullHeart or EmptyHeart, and all three lives
        // start full.
        controller.fullLife = new Sprite { name = "FullHeart" };
        controller.emptyLife = new Sprite { name = "EmptyHeart" };
        controller.transparentColor = new Color(1, 1, 1, 0.3f);
        controller.Life = new[] { 1, 2, 3 }.Select(i => Obj("Life" + i, rect: true).AddComponent<Image>()).ToArray();
        foreach (Image heart in controller.Life) heart.sprite = controller.fullLife;

        Obj("Main Camera");
        Obj("CameraController").AddComponent<CameraControllerScript>();
        Trigger("CameraTrigger", 0, 0).AddComponent<CameraTriggerScript>();

        LevelScoreManagerScript score = Obj("LevelScoreManager").AddComponent<LevelScoreManagerScript>();
        score.firstCrownObj = Obj("Crown1", rect: true);
        score.secondCrownObj = Obj("Crown2", rect: true);
        score.thirdCrownObj = Obj("Crown3", rect: true);
        foreach (GameObject crown in new[] { score.firstCrownObj, score.secondCrownObj, score.thirdCrownObj }) crown.AddComponent<Image>();
        score.grayColor = Color.grey;
        // The crown thresholds rise: 20, 60, 120.
        score.crown1req = 20;
        score.crown2req = 60;
        score.crown3req = 120;

        GameObject sounds = Obj("SoundsManager");
        sounds.AddComponent<SoundsManagerScript>();
        foreach (string sound in new[] { "BonkSound", "ThrusterSound", "GameoverSound" }) Obj(sound, parent: sounds).AddComponent<AudioSource>();

        ParachuteSpawnerScript spawner = Obj("ParachuteSpawner").AddComponent<ParachuteSpawnerScript>();
        spawner.parachutePrefab = Engine.Prefab(Obj("Parachute"));
        spawner.parachutePrefab.AddComponent<Rigidbody2D>();
        spawner.playerObject = player;
        Obj("ParachutesGroup");

        GameObject barriers = Obj("BarriersGroup");
        barriers.AddComponent<BarriersControllerScript>();
        foreach (GameObject barrier in new[] { Obj("LeftBarrier", -8.5f, 0, barriers, "Barrier"), Obj("RightBarrier", 4.2f, 0, barriers, "Barrier") })
        {
            barrier.AddComponent<BoxCollider2D>();
            barrier.AddComponent<BarrierIgnoreObstacleScript>();
        }

        // y -10 lies below the start height of 0, and the levels put a checkpoint at 60 and the
        // top trigger at 120.
        bottomTrigger = Trigger("LevelBottomTrigger", 0, -10);
        bottomTrigger.AddComponent<LevelBottomTriggerScript>();

        // Each arrow key carries its Animator and its script on the same object.
        Obj("UpArrowKey", rect: true).AddComponent<Animator>().gameObject.AddComponent<ArrowKeyAnimation>();
        Obj("DownArrowKey", rect: true).AddComponent<Animator>().gameObject.AddComponent<DownArrowKey>();
        Obj("LeftArrowKey", rect: true).AddComponent<Animator>().gameObject.AddComponent<LeftArrowKey>();
        Obj("RightArrowKey", rect: true).AddComponent<Animator>().gameObject.AddComponent<RightArrowKey>();
        Music();
        Obj("SettingsController").AddComponent<SettingsControllerScript>();

        countdownPanel = Obj("CountdownPanel", rect: true);
        countdownText = Label("CountdownText", countdownPanel);
        scoreText = Label("ScoreText");
        showScoreText = Label("ShowScoreText");
        pauseButton = Obj("PauseButton", rect: true);
        // The pause, game over and try panels start hidden, while the countdown panel starts
        // shown.
        pausePanel = Obj("PausePanel", active: false, rect: true);
        pausePanel.AddComponent<PauseUIScript>();
        gameOverPanel = Obj("GameOverPanel", active: false, rect: true);
        gameOverPanel.AddComponent<TransitionToTryAgain>();
        tryPanel = Obj("TryPanel", active: false, rect: true);
        tryPanel.AddComponent<RestartTransition>();
        tryPanel.AddComponent<ExitTransition>();
    }

    static GameObject Item(string name, float x, float y, string tag)
    {
        GameObject item = Obj(name, x, y, tag: tag);
        item.AddComponent<BoxCollider2D>();
        item.AddComponent<SpriteRenderer>();
        item.AddComponent<Rigidbody2D>();
        item.AddComponent<ItemWeightandValueScript>();
        item.AddComponent<ItemObjectScript>();
        // Bottom is a child, so it stays 0.5 below the item wherever the item is placed.
        Trigger("Bottom", 0, -0.5f, item).AddComponent<ItemBottomScript>();
        return item;
    }

    static readonly string[] MoonItems = { "WaterBottle", "WaterBottle2", "Gear", "Hammer", "Wrench", "Underwear", "Chips", "Gas" };
    static readonly string[] MarsItems = { "WaterBottle", "WaterBottle2", "WaterBottle3", "WaterBottle4", "Gear", "Gear2", "Hammer", "Hammer3",
        "Wrench", "Wrench2", "Underwear", "Chips", "Chips2", "Chips3", "Gas", "Gas2" };

    /// <summary>"Moon" (1), "Mars" (2) and "Mars2" (3, the Mars layout again).</summary>
    static void Level(int buildIndex)
    {
        Play();
        GameObject manager = Obj("GameManager");
        GameManagerScript game = manager.AddComponent<GameManagerScript>();
        // Moon uses the Moon weight manager, while Mars and Mars2 share the Mars one and the Mars
        // item list.
        if (buildIndex == 1) manager.AddComponent<ItemWeightandValueManagerScript>();
        else manager.AddComponent<ItemWeightValueManagerMars>();
        game.maxWeight = 12;
        game.TryPanel = tryPanel;
        game.GameOverPanel = gameOverPanel;
        game.countdownPanel = countdownPanel;
        game.pausePanel = pausePanel;
        game.pauseButton = pauseButton;
        game.MaxWeightWarningText = Obj("MaxWeightWarningText", active: false, rect: true);
        game.MaxWeightReached = Obj("MaxWeightReached", active: false, rect: true);
        game.slipperyPhysMat = new PhysicsMaterial2D("Slippery");
        game.stickyPhysMat = new PhysicsMaterial2D("Sticky");
        game.ScoreDisplay = scoreText;
        game.Showscore = showScoreText;
        game.transparentColor = new Color(1, 1, 1, 0.5f);
        game.showWeight = Label("WeightText");
        game.showValue = Label("ValueText");
        game.countdownTimerText = countdownText;

        Obj("ObstaclesController").AddComponent<ObstaclesControllerScript>();
        // There are two obstacles, at y 12 and 24, one tagged Left Obstacle and one Right
        // Obstacle.
        foreach (GameObject obstacle in new[] { Obj("Obstacle1", -4, 12, tag: "Left Obstacle"), Obj("Obstacle2", 0, 24, tag: "Right Obstacle") })
        {
            obstacle.AddComponent<Rigidbody2D>();
            obstacle.AddComponent<BoxCollider2D>();
            obstacle.AddComponent<GetObstaclePositionScript>();
        }

        string[] items = buildIndex == 1 ? MoonItems : MarsItems;
        // Items go three to a row in x (-3.7, -2.2, -0.7) and 3 apart in y from 4. The eighth Moon
        // item (i 7) is at (-2.2, 25) and the sixteenth Mars item at (-3.7, 49), all below the
        // checkpoint at 60.
        for (int i = 0; i < items.Length; i++) Item(items[i], -3.7f + 1.5f * (i % 3), 4 + 3 * i, "UntouchedItem");

        // The trigger is a child of Checkpoint1 at y 60, so it sits at (0, 60).
        Trigger("CheckpointTrigger", 0, 0, Obj("Checkpoint1", 0, 60)).AddComponent<CheckpointTriggerScript>();

        LevelTopTriggerScript top = Trigger("LevelTopTrigger", 0, 120).AddComponent<LevelTopTriggerScript>();
        // nextLevel is the build index plus two, giving 3 from Moon and 4 from Mars.
        top.nextLevel = buildIndex + 2;
        top.VictoryPanel = Obj("VictoryPanel", active: false, rect: true);
        top.NextLevelButton = Obj("NextLevelButton", active: false, rect: true);
        // This button's SceneTransition uses an Animator on the button itself, while the main menu
        // uses a separate Transition object.
        top.NextLevelButton.AddComponent<SceneTransition>().transition = top.NextLevelButton.AddComponent<Animator>();

        Obj("GameOverDrop", rect: true).AddComponent<Animator>().gameObject.AddComponent<GameOverAnim>();
    }

    /// <summary>"Endless" (4): cells made ahead of the player from the prefabs.</summary>
    static void Endless()
    {
        // Endless sets no maximum weight, no weight or value labels and no item weight manager.
        Play();
        EndlessGameManagerScript game = Obj("GameManager").AddComponent<EndlessGameManagerScript>();
        game.TryPanel = tryPanel;
        game.GameOverPanel = gameOverPanel;
        game.countdownPanel = countdownPanel;
        game.pausePanel = pausePanel;
        game.pauseButton = pauseButton;
        game.slipperyPhysMat = new PhysicsMaterial2D("Slippery");
        game.stickyPhysMat = new PhysicsMaterial2D("Sticky");
        game.ScoreDisplay = scoreText;
        game.Showscore = showScoreText;
        game.transparentColor = new Color(1, 1, 1, 0.5f);
        game.countdownTimerText = countdownText;

        EndlessManagerScript endless = Obj("EndlessManager").AddComponent<EndlessManagerScript>();
        endless.backgroundPrefab = Engine.Prefab(Obj("Background"));
        endless.checkpointTriggerPrefab = Engine.Prefab(Trigger("EndlessCheckpoint", 0, 0));
        endless.checkpointTriggerPrefab.AddComponent<EndlessCheckpointTriggerScript>();
        GameObject[] obstacles = new[] { 1, 2, 3 }.Select(i => Engine.Prefab(Obj("Obstacle" + i))).ToArray();
        foreach (GameObject obstacle in obstacles)
        {
            obstacle.AddComponent<Rigidbody2D>();
            obstacle.AddComponent<BoxCollider2D>();
            obstacle.AddComponent<EndlessObstacleRefreshScript>();
        }
        endless.obstacle1Prefab = obstacles[0];
        endless.obstacle2Prefab = obstacles[1];
        endless.obstacle3Prefab = obstacles[2];
        // Endless items are tagged Item, not UntouchedItem, and are made at the origin.
        GameObject[] items = new[] { "WaterBottle", "Gear", "Hammer", "Chips", "Gas" }.Select(n => Engine.Prefab(Item(n, 0, 0, "Item"))).ToArray();
        endless.item1Prefab = items[0];
        endless.item2Prefab = items[1];
        endless.item3Prefab = items[2];
        endless.item4Prefab = items[3];
        endless.item5Prefab = items[4];
        endless.playerObject = player;
        endless.levelBottomTrigger = bottomTrigger;
        endless.timerText = Label("TimerText");
        Obj("BackgroundTile", 0, 5);
        Obj("LevelObjects");
        Obj("EndlessObstaclesController").AddComponent<EndlessObstaclesControllerScript>();
    }
}
