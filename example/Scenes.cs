// The game's scenes, built in code with its components wired as the scene files would wire them.
// Textures, clips and meshes are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Invector.vCamera;

/// <summary>
/// Builds every scene in code, one builder per scene name; Register has to run before the first
/// LoadScene, which is why Program calls it first.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These names are used for registration and are also copied into each AsynLoadingScreen by
    /// Loader, so a renamed scene stays consistent in both places.
    /// </summary>
    public const string Loading = "loading", MainMenu = "mainMenu", GamePlay = "gamePlay";

    public static void Register()
    {
        SceneManager.Register(Loading, BuildLoading);
        SceneManager.Register(MainMenu, BuildMainMenu);
        SceneManager.Register(GamePlay, BuildGamePlay);
    }

    /// <summary>
    /// With no parent the object becomes a scene root; passing active false hides the object, and
    /// with it every child added later.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>
    /// Show prints each active Text with its text, so labels built here become visible lines of
    /// output.
    /// </summary>
    static Text Label(string name, GameObject parent, bool active = true) => Add<Text>(Obj(name, parent, active));

    /// <summary>A hidden menu panel, with its coin label at "Uper panel/coins/coins text" unless told otherwise.</summary>
    static GameObject Panel(string name, GameObject parent, bool coins = true)
    {
        // The coin label's path has to match the path that Shop looks up with transform.Find; a
        // panel built with coins false has no label, and Shop would fail on it.
        var panel = Obj(name, parent, false);
        if (coins) Label("coins text", Obj("coins", Obj("Uper panel", panel)));
        return panel;
    }

    /// <summary>
    /// Returns the same object, so a call can be wrapped around Obj and its result used directly.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The main menu and gameplay scenes each call this, so every one of them holds its own
    /// SoundManager; each sound array gets two clips.
    /// </summary>
    static void Sounds()
    {
        var go = Obj("SoundManager");
        var sounds = Add<SoundManager>(go);
        sounds.audioSource2 = Add<AudioSource>(go);
        sounds.PressButtonClip = Clip("button");
        sounds.waterHitclip = Clip("water hit");
        sounds.picObjectClip = Clip("pick object");
        sounds.baseBallHItClip = Clip("baseball hit");
        sounds.dieClip = Clip("die");
        sounds.attckClip = Clip("attack");
        sounds.mirrorbreakClip = Clip("mirror break");
        sounds.coinsAlertClip = Clip("coins alert");
        sounds.DropSounds = new[] { Clip("drop 1"), Clip("drop 2") };
        sounds.hitSounds = new[] { Clip("hit 1"), Clip("hit 2") };
        sounds.painSounds = new[] { Clip("pain 1"), Clip("pain 2") };
        sounds.picSounds = new[] { Clip("pick 1"), Clip("pick 2") };
    }

    /// <summary>
    /// The loading scene has only a canvas: the screen's text and slider are siblings of the
    /// LoadingScreen object, not its children.
    /// </summary>
    static void BuildLoading()
    {
        var canvas = Obj("Canvas");
        var screen = Add<LoadingScreen>(Obj("LoadingScreen", canvas));
        screen.LoadingText = Label("LoadingText", canvas);
        screen.SliderImg = Add<Image>(Obj("Slider", canvas));
        screen.maxtime = 2;
    }

    static void BuildMainMenu()
    {
        Sounds();
        var music = Obj("Music");
        // The tag is set on the music object before SoundHelper is created.
        music.tag = "Music";
        Add<AudioSource>(music);
        Add<SoundHelper>(Obj("SoundHelper")).FindWithTag = true;
        Add<MyIAPManager>(Obj("IAPManager"));

        var canvas = Obj("Canvas");
        // The menu component sits on its own root object, and every panel it controls is parented
        // under Canvas.
        var menu = Add<GameMainMenu>(Obj("GameMainMenu"));
        menu.MainMenuPanle = Obj("MainMenu", canvas);
        menu.CoinTxt = Label("coins text", menu.MainMenuPanle);
        menu.WatchVideoCounterTxt = Label("videos left", menu.MainMenuPanle);
        var play = Obj("Play", menu.MainMenuPanle);
        Add<Button>(play);
        Add<PlayButtonPressSound>(play);
        // The objective and level-selection panels are built without a coin label.
        menu.ObjevtivePanel = Panel("ObjectivePanel", canvas, false);
        menu.LanguagePanel = Panel("LanguagePanel", canvas);
        menu.LevelSelectionPanel = Panel("LevelSelectionPanel", canvas, false);
        menu.GunSelectionPanel = Panel("GearPanel", canvas);
        menu.IAPPanel = Panel("IAPPanel", canvas);
        menu.SettingPanel = Panel("SettingPanel", canvas);
        menu.PrivacyPanel = Panel("PrivacyPanel", canvas);
        menu.RateUsPanel = Panel("RateUsPanel", canvas);
        menu.ExitPanel = Panel("ExitPanel", canvas);
        menu.DailyRewardPanel = Panel("DailyRewardPanel", canvas);
        Label("rewardText", Obj("Panel", menu.DailyRewardPanel));
        // Seven bonus amounts, rising from 100 to 1000.
        menu.DR.DailyBonus = new[] { 100, 150, 200, 250, 300, 400, 1000 };

        // One hidden loading screen is shared by the menu, the level selection and the single-page
        // selection, so all three show the same object.
        var loading = Loader(Obj("AsynLoadingScreen", canvas, false)).gameObject;
        menu.LoadAsynScreen = loading.transform;

        var selection = Add<levelSelection>(menu.LevelSelectionPanel);
        selection.PreviousButton = Add<Button>(Obj("Previous", menu.LevelSelectionPanel));
        selection.NextButton = Add<Button>(Obj("Next", menu.LevelSelectionPanel));
        selection.LevelPanel1 = Page("Levels1-5", menu.LevelSelectionPanel);
        selection.LevelPanel2 = Page("Levels6-10", menu.LevelSelectionPanel);
        // Locks 1 to 5 go under the first page and 6 to 10 under the second; for example n = 7
        // falls under "Levels6-10". Ten locks matches GameManager's TotalLevelNumber of 10.
        selection.LockImages = Enumerable.Range(1, 10)
            .Select(n => Obj("Lock" + n, (n <= 5 ? selection.LevelPanel1 : selection.LevelPanel2).gameObject)).ToArray();
        selection.LoadAsynScreen = loading.transform;

        var single = Add<levelSelectionSInglePage>(menu.ObjevtivePanel);
        // On the single-page panel, locks and watch-video buttons are direct children of the
        // panel, and the watch-video buttons start hidden.
        single.LockImages = Enumerable.Range(1, 10).Select(n => Obj("Lock" + n, menu.ObjevtivePanel)).ToArray();
        single.WatchVideoButtons = Enumerable.Range(1, 10).Select(n => Obj("WatchVideo" + n, menu.ObjevtivePanel, false)).ToArray();
        single.IsUsingWatchVideo = true;
        single.LoadAsynScreen = loading.transform;

        Shop(menu.GunSelectionPanel);
    }

    /// <summary>
    /// Adds the loader to the given object and points its scene names at the menu and gameplay
    /// constants; the caller decides whether that object starts hidden.
    /// </summary>
    static AsynLoadingScreen Loader(GameObject screen)
    {
        var loader = Add<AsynLoadingScreen>(screen);
        loader.LoadingImage = Add<Image>(Obj("bar", screen));
        loader.LoadingPercentageText = Label("percent", screen);
        loader.LoadingSceneMainMenu = MainMenu;
        loader.GamePlaySceneName = GamePlay;
        return loader;
    }

    /// <summary>A page of level buttons whose animator shows or hides it.</summary>
    static Transform Page(string name, GameObject parent)
    {
        // Each page gets its own Animator with a show state and a hide state.
        var animator = Add<Animator>(Obj(name, parent));
        animator.AddState("ShowLevelPanel", 0);
        animator.AddState("HideLevelPanel", 0);
        return animator.transform;
    }

    static void Shop(GameObject gear)
    {
        // The shop component lives on the gear panel itself, so the panel's children double as its
        // fields.
        var shop = Add<Item_Selecter>(gear);
        shop.IteBuyInfo_Text = Label("info", gear, false);
        // This relies on GearPanel being built with its coin label; otherwise Find returns null
        // and GetComponent throws.
        shop.CurrentCoins_Text = gear.transform.Find("Uper panel/coins/coins text").GetComponent<Text>();
        shop.BuyButton = Obj("Buy", gear);
        shop.SelectButton = Obj("Select", gear, false);
        shop.GeneralBuyPanel = Obj("BuyPanel", gear, false);
        shop.BuyPanelinfoTxt = Label("question", shop.GeneralBuyPanel);
        shop.BuyPanelPriceTxt = Label("price", shop.GeneralBuyPanel);

        var body = Obj("Character", gear);
        Add<RotateObj>(body).rot = body.transform;
        // Each body part is a Renderer on its own child of Character; only the helmet starts
        // hidden.
        Renderer Part(string name, bool active = true) => Add<Renderer>(Obj(name, body, active));
        shop.HelmetMaterial = Part("Helmet", false);
        shop.MaskMaterial = Part("Mask");
        shop.SylinderMaterial = Part("Sylinder");
        shop.TubeMaterial = Part("Tube");
        shop.JacketMaterial = Part("Jacket");
        shop.DefalutShoes = Obj("DefaultShoes", body);

        // Four items a category; slot 0 is never sold.
        (GameObject, Buyable_Items[], Text[]) Category(string kind)
        {
            var panel = Obj(kind + "Panel", gear);
            // Prices come from 250 * i: 0, 250, 500 and 750. Each item's model is a hidden child
            // of Character named kind plus index, for example "Mask2".
            var items = Enumerable.Range(0, 4).Select(i => new Buyable_Items
            {
                Item_Name = kind + i,
                Price = 250 * i,
                Texture = new Texture { name = kind + " texture " + i },
                Item = Obj(kind + i, body, false)
            }).ToArray();
            // Price labels price0 to price3 sit under the category's panel, one per item, in the
            // same order as the items.
            return (panel, items, Enumerable.Range(0, 4).Select(i => Label("price" + i, panel)).ToArray());
        }
        (shop.HelmetPanel, shop.HelmetItems, shop.HelmetPricesTxt) = Category("Helmet");
        (shop.MaskPanel, shop.MaskItems, shop.MaskPricesTxt) = Category("Mask");
        (shop.SylinderPanel, shop.SylinderItems, shop.SylinderPricesTxt) = Category("Sylinder");
        (shop.TubePanel, shop.TubeItems, shop.TubePricesTxt) = Category("Tube");
        (shop.JacketPanel, shop.JacketItems, shop.JacketPricesTxt) = Category("Jacket");
        (shop.ShoesPanel, shop.ShoesItems, shop.ShoesPricesTxt) = Category("Shoes");

        // Shoes 1 and 2 share one pair of models and differ by texture; shoes 3 have their own.
        shop.ShoesMaterial = Part("SharedShoeLeft", false);
        // The shared shoe parts are created only after the shoe category exists, because the loop
        // below overwrites that category's items.
        shop.ShoesMaterial2 = Part("SharedShoeRight", false);
        // Indices 0 to 2 drop the models Category made for them and take the shared left and right
        // parts instead; those earlier objects stay as hidden, unreferenced children of Character.
        for (int i = 0; i < 3; i++)
        {
            shop.ShoesItems[i].Item = shop.ShoesMaterial.gameObject;
            shop.ShoesItems[i].ItemShoes2 = shop.ShoesMaterial2.gameObject;
        }
        // Item 3 keeps the "Shoes3" model from Category as its Item and gets a separate right
        // shoe.
        shop.ShoesItems[3].ItemShoes2 = Obj("Shoes3Right", body, false);
    }

    static void BuildGamePlay()
    {
        Sounds();
        var canvas = Obj("Canvas");
        // Unlike in the menu, the gameplay loader is active from the start.
        Loader(Obj("SceneLoader", canvas));
        var controls = Obj("Controls", canvas);
        // Onload and gameHandler both receive this same Controls object, so either of them can
        // hide or show every attack button.
        foreach (var name in new[] { "Push", "Kick", "Punch", "Attack" }) Add<Button>(Obj(name, controls));
        // A hidden root that keeps the ragdoll and the broken mirror out of view until they are
        // used.
        var prefabs = Obj("Prefabs", null, false);

        var player = Obj("Player");
        player.tag = "Player";
        Add<BoxCollider>(player);
        var animator = Add<Animator>(player);
        // Every attack state gets its own Animatorhandler, which raises GameManager.isclicekd and
        // so blocks further attacks while the state plays.
        foreach (var attack in new[] { "push", "kick", "punch", "attack" }) animator.AddState(attack, 0.6f, new Animatorhandler());
        var controller = Add<CustomPlayerComtroller>(player);
        controller.Player = Obj("Model", player);
        BoxCollider Limb(string name)
        {
            var limb = Obj(name, controller.Player);
            Add<TriggerManager>(limb);
            return Add<BoxCollider>(limb);
        }
        // The order of these colliders matters: index 2, the bat, is the only one tagged
        // "baseball".
        controller.colliders = new[] { Limb("Hand"), Limb("Foot"), Limb("Bat") };
        controller.colliders[2].tag = "baseball";
        controller.WaterBubble = Obj("WaterBubble", player, false);
        controller.playerPrefab = Obj("RagdollPlayer", prefabs);
        Obj("Hips", controller.playerPrefab);
        Add<Detector>(player).PlaySound = true;

        var camera = Obj("PlayerCamera");
        Add<vThirdPersonCamera>(camera).currentTarget = player.transform;
        var follow = Add<CameraFollowRotate>(camera);
        follow.player = player;
        follow.offset = new Vector3(0, 2, -5);

        // The finish sits 40 units ahead on z, and its Onload receives the controls, the ragdoll
        // controls and the water.
        var finish = At(Obj("Finish"), 0, 0, 40);
        Add<BoxCollider>(finish);
        var onload = Add<Onload>(finish);
        onload.Levelcom = Obj("LevelComplete", canvas, false);
        onload.controlForStunt = controls;
        onload.controlForRagDoll = Obj("RagdollControls", canvas, false);

        var handlerObject = Obj("GameHandler");
        var handler = Add<gameHandler>(handlerObject);
        var timer = Add<TimerHandling>(handlerObject);
        timer.Totalime = 90;
        timer.m_text = Label("Timer", canvas);
        handler.FailPanel = Obj("LevelFail", canvas, false);
        handler.GamePlayControles = controls;
        // There is one hidden root per level, and gameHandler.Start shows only the current one.
        // The opponent count cycles through (n - 1) % 3 + 1: levels 1, 2, 3 and 4 get 1, 2, 3 and
        // 1. Opponent k stands at (2k, 0, 5k); for k = 2 that is (4, 0, 10).
        handler.Levels = Enumerable.Range(1, GameManager.Instance.TotalLevelNumber).Select(n =>
        {
            var level = Obj("Level" + n, null, false);
            for (int k = 1; k <= (n - 1) % 3 + 1; k++) Opponent(At(Obj("Opponent" + n + "." + k, level), 2 * k, 0, 5 * k), player, finish, camera);
            return level;
        }).ToArray();

        var mirror = At(Obj("Mirror"), -3, 0, 3);
        mirror.tag = "mirror";
        Add<BoxCollider>(mirror);
        // The broken copy sits at the mirror's position under the hidden Prefabs root; its shards
        // lie at x = -3.5, -3 and -2.5, at height 1.
        var broken = At(Obj("BrokenMirror", prefabs), -3, 0, 3);
        for (int i = 0; i < 3; i++)
        {
            var shard = At(Obj("Shard" + i, broken), -3 + i * 0.5f - 0.5f, 1, 3);
            Add<BoxCollider>(shard);
            Add<Rigidbody>(shard);
        }
        Add<BrokeAbleObject>(mirror).BrokeObject = broken;

        // Three waypoints at z = 10, 20 and 30, each tagged and spun about the up axis.
        for (int i = 1; i <= 3; i++)
        {
            var point = At(Obj("WayPoint" + i), 0, 0, 10 * i);
            point.tag = "wayPoint";
            Add<BoxCollider>(point);
            Add<rotaTion>(point).RotaeAxis = Vector3.up;
        }
        // The fail zone lies 10 units below the course, halfway to the finish on z.
        Add<TriggeGeneric>(Add<BoxCollider>(At(Obj("FailZone"), 0, -10, 20)).gameObject);

        var water = Obj("Water");
        // The wave values are written to the renderer's shared material before the water
        // components are added.
        var material = Add<Renderer>(water).sharedMaterial;
        material.SetVector("WaveSpeed", new Vector4(2.5f, 1, -1, 0.5f));
        material.SetFloat("_WaveScale", 0.5f);
        Add<WaterBasic>(water);
        Add<GerstnerDisplace>(water);
        onload.waterZone = new[] { water };

        var lights = Obj("RedGreen", canvas);
        var redGreen = Add<RedGreenManager>(lights);
        redGreen.red = Add<Button>(Obj("Red", lights));
        redGreen.green = Add<Button>(Obj("Green", lights));
    }

    /// <summary>An opponent with its ragdoll, sound, score label and the camera that orbits it.</summary>
    static void Opponent(GameObject o, GameObject player, GameObject finish, GameObject camera)
    {
        o.tag = "opponent";
        Add<BoxCollider>(o);
        // The opponent has two colliders; Host.Touch uses only the first enabled one.
        Add<BoxCollider>(o);
        Add<Rigidbody>(o);
        var spine = Obj("Spine", o);
        Add<BoxCollider>(spine);
        Add<Rigidbody>(spine);
        var stunt = Add<CharacterStuntManager>(o);
        stunt.GetComponent<Animator>().AddState("hit", 0.5f);
        stunt.Player = player.transform;
        stunt.Destination = finish.transform;
        stunt.CharactorSound = Add<AudioSource>(o);
        stunt.DialougueClip = Clip("dialogue");
        stunt.FlyClipClip = Clip("fly");
        stunt.forward = stunt.up = true;
        stunt.PlayerCamera = camera;
        // This relies on At having positioned the opponent before Opponent was called: an opponent
        // at (4, 0, 10) gets a camera at (4, 2, 6).
        stunt.HumanCamera = At(Obj("HumanCamera", o, false), o.transform.position.x, 2, o.transform.position.z - 4);
        var orbit = Add<CamRotate>(stunt.HumanCamera);
        orbit.RotateObject = true;
        orbit.RotateAroundObject = o;
        orbit.RotateAxis = Vector3.up;
        orbit.speed = 30;
        stunt.useAnimatedCamera = stunt.DoOffPlayerControles = stunt.isUseOnTriggerStay = stunt.disableAfterEffect = true;
        // The score label starts hidden; ShowScoreEffect activates it and writes the score into
        // it.
        Add<ScoreEffect>(o).ScoreText = Label("Score", o, false);
    }
}
