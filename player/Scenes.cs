/*
 * The scene builders: they create the objects that the two scene files would hold.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates in code every object the game's two scenes need and wires the components together
/// through their public fields. Register only hands the two builders to EngineHost under the names
/// MainMenu and MainScene, and Program then loads MainMenu. Each builder starts with the camera and
/// music, then fills one object tagged Managers with the manager components, and goes on to
/// prefabs, world objects and UI panels, most of the UI placed at the raised Ui point. The helpers
/// build on one another: Obj under Panel and Txt, and Txt under Clickable and Btn. FillPrefabs
/// fills PrefabManager by reflection, and SetField sets cooker and bar fields by name.
/// </summary>
public static class Scenes
{
    // UI sits high above the kitchen floor, out of reach of the chef's raycasts.
    static readonly Vector3 Ui = new Vector3(0, 20, 0);

    // PrefabManager fields that are not food (besides the crates).
    static readonly HashSet<string> NotFood = new HashSet<string> { "counter", "phone", "trashCan", "oven", "ovenDone", "deepFryer", "choppingStation" };

    /// <summary>
    /// Neither builder is called here; each is passed as a delegate under its scene name.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("MainMenu", BuildMainMenu);
        EngineHost.RegisterScene("MainScene", BuildMainScene);
    }

    /// <summary>
    /// Menu scene: one Managers object carries the menu, leaderboard and input components. Every
    /// panel except the main one is made through Panel and so starts inactive, which leaves only
    /// the main panel showing.
    /// </summary>
    static void BuildMainMenu()
    {
        CameraAndMusic();
        GameObject managers = Obj("Managers", Vector3.zero, "Managers");
        MainMenuManager menu = managers.AddComponent<MainMenuManager>();
        LeaderboardManager leaderboard = managers.AddComponent<LeaderboardManager>();
        managers.AddComponent<MainMenuInputManager>();
        managers.AddComponent<HowToPlayInputController>();
        managers.AddComponent<CreditsInputController>();
        OptionInputController optionInput = managers.AddComponent<OptionInputController>();
        // With an empty dictionary, every GameObject field of PrefabManager gets a generic prefab
        // named after the field, because the menu scene passes no counters or cookers of its own.
        FillPrefabs(managers.AddComponent<PrefabManager>(), new Dictionary<string, GameObject>());
        GameObject settings = EngineHost.MakePrefab("Settings", "Settings");
        settings.AddComponent<SettingsStateManager>();
        menu.settings = settings;
        menu.selectedColor = Color.yellow;
        menu.nonSelectedColor = Color.white;
        // Both scenes take the leaderboard address from Url(), so the same environment variable
        // governs the menu and the game.
        leaderboard.leaderboardUrl = Url();

        // Decoration
        GameObject food = Obj("SpinningFood", new Vector3(4, 0, 0), "SpinningFood");
        food.AddComponent<MeshFilter>();
        PokeFoodController poke = food.AddComponent<PokeFoodController>();
        poke.spinSpeed = 30;
        poke.changeRate = 2;
        Obj("HidingCounter", new Vector3(4, -1, 0), "HidingCounter").AddComponent<CounterHiderController>();
        SpinningChef chef = Obj("SpinningChef", new Vector3(-4, 0, 0)).AddComponent<SpinningChef>();
        chef.speed = 45;
        chef.spinningDirection = Vector3.up;

        // Main panel
        GameObject main = menu.mainPanel = Obj("MainPanel", Ui);
        // Btn returns the label's Text, which MainMenuManager keeps, while the controller of type
        // T and a 2×2×2 collider sit on the same object so the label can be clicked.
        menu.startText = Btn<StartButtonController>("StartButton", "Start", main);
        menu.optionsText = Btn<OptionsButtonController>("OptionsButton", "Options", main);
        menu.howToPlayText = Btn<HowToPlayButtonController>("HowToPlayButton", "How To Play", main);
        menu.leaderboardText = Clickable("LeaderboardButton", "Leaderboard", main); // no button controller exists
        menu.creditsText = Btn<CreditsButtonController>("CreditsButton", "Credits", main);
        menu.exitText = Btn<ExitButtonController>("ExitButton", "Exit", main);

        // Options panel
        GameObject options = menu.optionPanel = Panel("OptionsPanel");
        OptionsPanelController optionsPanel = options.AddComponent<OptionsPanelController>();
        // One Text is assigned to both OptionsPanelController and OptionInputController, so the
        // two components refer to the same label; its starting text says ON for both settings.
        optionsPanel.sfxText = optionInput.sfxText = Btn<SoundButtonController>("SoundButton", "Sound Effects: ON", options);
        optionsPanel.musicText = optionInput.musictext = Btn<MusicButtonController>("MusicButton", "Music: ON", options);
        optionInput.exitText = Btn<ExitOptionsButtonController>("ExitOptionsButton", "Back", options);

        // How-to-play panel
        GameObject howTo = menu.howToPlayPanel = Panel("HowToPlayPanel");
        // These help lines describe the keys InputManager reads in the kitchen: arrows or WASD,
        // LeftShift, Space, E, Return and R.
        string[] lines = { "Arrows/WASD: move", "LeftShift + move: strafe", "Space: use", "E: pick up",
                           "Return: start/end a shift", "R: show recipes" };
        for (int i = 0; i < lines.Length; i++) Txt("HowToPlayLine" + (i + 1), lines[i], howTo);
        Btn<ExitHowToPlayButtonController>("ExitHowToPlayButton", "Back", howTo);

        // Leaderboard panel
        GameObject board = menu.leaderboardPanel = Panel("LeaderboardPanel");
        // The array of five sets how many rows LeaderboardManager holds; each row starts with
        // empty text.
        leaderboard.highscoreTexts = new Text[5];
        for (int i = 0; i < 5; i++) leaderboard.highscoreTexts[i] = Txt("LeaderboardRow" + (i + 1), "", board);
        Btn<ExitLeaderboardButtonController>("ExitLeaderboardButton", "Back", board);

        // Credits panel
        GameObject credits = menu.creditsPanel = Panel("CreditsPanel");
        Txt("CreditsText", "Made by the restaurant game team", credits);
        Btn<ExitCreditsButtonController>("ExitCreditsButton", "Back", credits);
    }

    /// <summary>
    /// Game scene: every manager sits on the one object tagged Managers, which components such as
    /// CustomerController find by that tag. After the managers come sound, prefabs, the kitchen
    /// layout, HUD, panels, confetti and street traffic.
    /// </summary>
    static void BuildMainScene()
    {
        CameraAndMusic();
        GameObject m = Obj("Managers", Vector3.zero, "Managers");
        StateManager state = m.AddComponent<StateManager>();
        UiManager ui = m.AddComponent<UiManager>();
        m.AddComponent<StringManager>();
        PrefabManager prefabs = m.AddComponent<PrefabManager>();
        m.AddComponent<PriceManager>();
        m.AddComponent<ItemManager>();
        m.AddComponent<ItemInteractions>();
        BaseMealPriceManager basePrice = m.AddComponent<BaseMealPriceManager>();
        MenuManager menu = m.AddComponent<MenuManager>();
        PurchasePanelManager buy = m.AddComponent<PurchasePanelManager>();
        m.AddComponent<ShiftManager>();
        m.AddComponent<EventManager>().dinnerRushChance = 30;
        m.AddComponent<CustomerSpawner>();
        CustomerManager customers = m.AddComponent<CustomerManager>();
        m.AddComponent<RecipeTurnInManager>();
        m.AddComponent<PlayerManager>();
        PlayerController player = m.AddComponent<PlayerController>();
        player.interpolationSpeed = 10;
        player.timeBetweenMoves = 0.2f;
        LeaderboardManager leaderboard = m.AddComponent<LeaderboardManager>();
        leaderboard.leaderboardUrl = Url();
        leaderboard.highscoreTexts = new Text[0];
        m.AddComponent<InputManager>();
        state.selectedColor = Color.yellow;
        state.unselectedColor = Color.white;

        GameObject soundObject = Obj("Sound", Vector3.zero, "Sound");
        soundObject.AddComponent<AudioSource>();
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        sound.moneySound = Clip("money");
        sound.errorSound = Clip("error");
        sound.doneCookingSound = Clip("doneCooking");
        sound.chopSound = Clip("chop");
        sound.putDownSound = Clip("putDown");
        sound.movementSound = Clip("movement");

        // Prefabs
        GameObject fryer = Prefab("deepFryer");
        // The fryer is finished before FillPrefabs so the same object can be given under the
        // deepFryer key, which keeps FillPrefabs from making a generic prefab for that field.
        Cooker<DeepFryerController>(fryer, "fryerOff", "fryerCooking", "fryerDone");
        // Keys must match PrefabManager field names exactly, and a key with no such GameObject
        // field is never read. Any field left out gets a generic prefab; choppingStation, for
        // example, is listed in NotFood and so is tagged Untagged.
        FillPrefabs(prefabs, new Dictionary<string, GameObject> {
            { "counter", Counter(EngineHost.MakePrefab("counter"), Item.NONE, "counter") },
            { "phone", Counter(EngineHost.MakePrefab("phone"), Item.PHONE, "phone") },
            { "trashCan", Counter(EngineHost.MakePrefab("trashCan"), Item.TRASH_CAN, "trashCan") },
            { "oven", Oven("oven") }, { "ovenDone", Oven("ovenDone") }, { "deepFryer", fryer } });
        // CustomerManager clones this prefab and reads CustomerController from each clone, so the
        // component has to be on the prefab itself.
        GameObject customer = Prefab("customer");
        customer.AddComponent<CustomerController>();
        customers.customerPrefab = customer;

        // Kitchen
        AddMesh(Obj("Chef", Vector3.zero, "Chef"), "chef");
        // -4 + 2 * i places the five counters at x = -4, -2, 0, 2 and 4 along z = 4; the phone and
        // trash counters sit at x = -6 and 6, just past the ends of the row.
        for (int i = 0; i < 5; i++) Counter(Obj("Counter" + i, new Vector3(-4 + 2 * i, 0, 4)), Item.NONE, "counter");
        Counter(Obj("PhoneCounter", new Vector3(-6, 0, 0)), Item.PHONE, "phone");
        Counter(Obj("TrashCounter", new Vector3(6, 0, 0)), Item.TRASH_CAN, "trashCan");
        for (int i = 0; i < 3; i++)
        {
            GameObject order = Obj("OrderCounter" + i, new Vector3(-2 + 2 * i, 0, -4), "OrderCounter");
            Box(order);
            // idNumber runs from 0 to 2. CustomerManager stores each counter at
            // orderCounters[idNumber] in an array sized by the number of objects tagged
            // OrderCounter, so these three ids fill indices 0 to 2 with no gap.
            order.AddComponent<OrderCounterController>().idNumber = i;
        }

        // HUD
        ui.timeText = Txt("TimeText", "", null);
        ui.moneyText = Txt("MoneyText", "", null);
        ui.presitgeText = Txt("PrestigeText", "0 prestige", null);
        ui.currentItemPanel = Obj("CurrentItemPanel", Ui);
        ui.currentItemText = Txt("CurrentItemText", "", ui.currentItemPanel);
        ui.eventText = Txt("EventText", "", null);
        ui.eventText.enabled = false;
        basePrice.basePriceText = Txt("BasePriceText", "", null);

        // Recipe panel
        GameObject recipes = menu.recipePanel = Panel("RecipePanel");
        menu.hotdogText = Txt("HotdogRecipeText", "Hotdog: Bread + Cooked Hotdog", recipes);
        menu.fryText = Txt("FriesRecipeText", "Fries: Chopped Potato in the Deep Fryer", recipes);
        menu.saladText = Txt("SaladRecipeText", "Salad: Chopped Lettuce + Chopped Tomato or Cheese", recipes);
        menu.burgerText = Txt("BurgerRecipeText", "Burger: Bread + Cooked Patty", recipes);

        // Buy panel
        GameObject shop = buy.buyPanel = Panel("BuyPanel");
        buy.appliancesLabelText = Txt("AppliancesTab", "Appliances", shop);
        buy.appliancesLabelText.color = Color.yellow;
        buy.foodLabelText = Txt("FoodTab", "Food", shop);
        buy.moneyDisplay = Txt("BuyMoneyText", "", shop);
        Text[] rows = new Text[10];
        for (int i = 0; i < 10; i++) rows[i] = Txt("BuyRow" + (i + 1), "", shop);
        buy.listItemOne = rows[0]; buy.listItemTwo = rows[1]; buy.listItemThree = rows[2]; buy.listItemFour = rows[3];
        buy.listItemFive = rows[4]; buy.listItemSix = rows[5]; buy.listItemSeven = rows[6]; buy.listItemEight = rows[7];
        buy.listItemNine = rows[8]; buy.listItemTen = rows[9];
        buy.selectedColor = Color.yellow;
        buy.nonSelectedColor = Color.grey;

        // End of game: end panel, score entry, submitting
        GameObject end = state.endGamePanel = Panel("EndGamePanel");
        // Both follow-up panels are created, inactive, before the end panel's buttons, so their
        // references can be handed to the controllers straight away.
        GameObject submit = Panel("SubmitScorePanel");
        GameObject submitting = Panel("SubmittingPanel");
        EndGamePanelController endPanel = end.AddComponent<EndGamePanelController>();
        endPanel.endText = Txt("EndText", "", end);
        endPanel.mainText = Btn<ExitGameButtonController>("MainMenuButton", "Main Menu", end);
        endPanel.submitText = Btn<SubmitScoreButtonController>("SubmitScoreButton", "Submit Score", end);
        endPanel.submitScorePanel = submit;
        endPanel.endGamePanel = end;
        // Btn returns the Text, so the controller it added is fetched back from the same object to
        // give it both panels.
        SubmitScoreButtonController submitButton = endPanel.submitText.GetComponent<SubmitScoreButtonController>();
        submitButton.submitScorePanel = submit;
        submitButton.endGamePanel = end;

        submit.AddComponent<SubmitScorePanelController>().scoreSubmitText = Txt("ScoreText", "", submit);
        // The name input is a child of the submit panel, so it shares the panel's active state; it
        // gets a collider and the InputField that is handed to the Add button.
        GameObject nameInput = Obj("NameInput", Ui, null, submit);
        Box(nameInput);
        AddScoreButtonController add = Btn<AddScoreButtonController>("AddScoreButton", "Submit", submit).GetComponent<AddScoreButtonController>();
        add.inputField = nameInput.AddComponent<InputField>();
        add.thisPanel = submit;
        add.submittingLoadingPanel = submitting;
        CancelScoreButtonController cancel = Btn<CancelScoreButtonController>("CancelScoreButton", "Cancel", submit).GetComponent<CancelScoreButtonController>();
        cancel.submitScorePanel = submit;
        cancel.endGamePanel = end;
        submitting.AddComponent<SubmittingLoadingPanelController>().loadingText = Txt("LoadingText", "Submitting...", submitting);
        // Quit is built with no parent and through Obj rather than Panel, so it stays active at
        // the root, outside every panel.
        Btn<QuitButtonController>("QuitButton", "Quit", null);

        // Confetti
        RestaurantConfetti confetti = Obj("Confetti", new Vector3(0, 5, 0)).AddComponent<RestaurantConfetti>();
        confetti.confettiCannon = Obj("ConfettiCannon", new Vector3(0, 5, 0), null, confetti.gameObject).AddComponent<ParticleSystem>();
        confetti.skyConfetti = Obj("SkyConfetti", new Vector3(0, 10, 0), null, confetti.gameObject).AddComponent<ParticleSystem>();

        // Street traffic: the car drives along -z, the walker along +z, each to a CarKilla trigger
        GameObject car = Obj("Car", new Vector3(20, 0, -10));
        car.AddComponent<CarController>();
        Box(car);
        AddMesh(car, "car");
        // The car starts at z = -10 and its trigger sits at z = -30, 20 units on. The walker goes
        // from z = -8 to a trigger at z = 8, 16 units on. Both triggers carry the CarKilla tag.
        Box(Obj("CarKilla", new Vector3(20, 0, -30), "CarKilla"), true);
        GameObject walker = Obj("Walker", new Vector3(-20, 0, -8));
        walker.AddComponent<FootTrafficController>();
        Box(walker);
        Box(Obj("WalkerKilla", new Vector3(-20, 0, 8), "CarKilla"), true);
    }

    // ---- helpers ----

    static string Url()
    {
        // An unset or empty LEADERBOARD_URL falls back to a fixed local address.
        string url = Environment.GetEnvironmentVariable("LEADERBOARD_URL");
        return string.IsNullOrEmpty(url) ? "http://localhost:8765" : url;
    }

    static void CameraAndMusic()
    {
        GameObject cam = Obj("Main Camera", new Vector3(0, 10, -10), "MainCamera");
        // From (0, 10, -10), a 45-degree pitch points the camera down a line that reaches the
        // origin after 10 units down and 10 forward.
        cam.transform.rotation = Quaternion.Euler(45, 0, 0);
        cam.AddComponent<Camera>();
        GameObject music = Obj("Music", Vector3.zero, "Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicManager>().songs = new List<AudioClip> { Clip("Song1", 30), Clip("Song2", 30), Clip("Song3", 30) };
    }

    static AudioClip Clip(string name, float length = 0.5f)
    {
        return new AudioClip(name, length);
    }

    /// <summary>
    /// The tag is set only when one is given, so other objects keep the default tag. The position
    /// is a world position even when a parent is set.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, string tag = null, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        return go;
    }

    // An inactive UI panel.
    static GameObject Panel(string name)
    {
        GameObject panel = Obj(name, Ui);
        panel.SetActive(false);
        return panel;
    }

    static Text Txt(string name, string text, GameObject parent)
    {
        Text t = Obj(name, Ui, null, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    // A text with a collider to click on.
    static Text Clickable(string name, string text, GameObject parent)
    {
        Text t = Txt(name, text, parent);
        Box(t.gameObject);
        return t;
    }

    // A clickable text with its button controller.
    static Text Btn<T>(string name, string text, GameObject parent) where T : Component, new()
    {
        Text t = Clickable(name, text, parent);
        t.gameObject.AddComponent<T>();
        return t;
    }

    static BoxCollider Box(GameObject go, bool trigger = false)
    {
        // Every collider this class adds is a 2×2×2 box. trigger defaults to false, and only the
        // two CarKilla objects pass true.
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(2, 2, 2);
        box.isTrigger = trigger;
        return box;
    }

    static void AddMesh(GameObject go, string mesh)
    {
        go.AddComponent<MeshFilter>().mesh = new Mesh { name = mesh };
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = EngineHost.MakePrefab(name, tag);
        AddMesh(prefab, name);
        return prefab;
    }

    // Every PrefabManager field: the given prefab, else a named one, tagged Food when it is food.
    static void FillPrefabs(PrefabManager manager, Dictionary<string, GameObject> given)
    {
        // GetFields returns public fields only, and each one of type GameObject is assigned; a
        // field of any other type is left as it is.
        foreach (FieldInfo field in typeof(PrefabManager).GetFields())
        {
            if (field.FieldType != typeof(GameObject)) continue;
            GameObject prefab;
            if (!given.TryGetValue(field.Name, out prefab))
            {
                // The name test is case-sensitive. A field ending in Crate, or one listed in
                // NotFood such as oven, is Untagged, and any other field is tagged Food.
                bool food = !field.Name.EndsWith("Crate") && !NotFood.Contains(field.Name);
                prefab = Prefab(field.Name, food ? "Food" : "Untagged");
            }
            field.SetValue(manager, prefab);
        }
    }

    // A counter (prefab or scene object), holding NONE, PHONE or TRASH_CAN.
    static GameObject Counter(GameObject go, Item held, string mesh)
    {
        // Scene objects and prefabs get the same treatment, so the phone and trash counters also
        // carry the counter tag, replacing any tag they had before.
        go.tag = "counter";
        Box(go);
        // currentItemHeld is what the counter starts with: NONE for a plain counter, PHONE or
        // TRASH_CAN for the special ones.
        go.AddComponent<CounterController>().currentItemHeld = held;
        go.AddComponent<CounterProgressController>();
        Bar(go);
        go.AddComponent<BumpItem>();
        go.AddComponent<FacingController>();
        AddMesh(go, mesh);
        return go;
    }

    static GameObject Oven(string name)
    {
        // The oven and ovenDone prefabs both go through this, tagged Oven and given the same three
        // cooker meshes; only the object's name and its own mesh differ.
        GameObject oven = EngineHost.MakePrefab(name, "Oven");
        Box(oven);
        AddMesh(oven, name);
        Cooker<OvenController>(oven, "ovenOff", "ovenCooking", "ovenDone");
        oven.AddComponent<BumpItem>();
        oven.AddComponent<FacingController>();
        return oven;
    }

    // Progress bar, blinking sprite and the cooking controller with its three meshes.
    static void Cooker<T>(GameObject go, string off, string cooking, string done) where T : Component, new()
    {
        Bar(go);
        BlinkingImage blink = go.AddComponent<BlinkingImage>();
        blink.blinkingSpeed = 0.25f;
        blink.sprite = new Sprite { name = "blink" };
        blink.offset = new Vector3(0, 3, 0);
        T controller = go.AddComponent<T>();
        // offMesh, cookingMesh and doneMesh are set by name through EngineHost.SetField, so each
        // name has to match a field of T.
        EngineHost.SetField(controller, "offMesh", new Mesh { name = off });
        EngineHost.SetField(controller, "cookingMesh", new Mesh { name = cooking });
        EngineHost.SetField(controller, "doneMesh", new Mesh { name = done });
    }

    static void Bar(GameObject go)
    {
        HealthBar bar = go.AddComponent<HealthBar>();
        // material and imageSprite are set by name through EngineHost.SetField, so each name has
        // to match a field of HealthBar.
        EngineHost.SetField(bar, "material", new Material { name = "bar" });
        EngineHost.SetField(bar, "imageSprite", new Sprite { name = "bar" });
    }
}
