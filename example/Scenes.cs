// The two scenes, as the engine would load them: every object that the scripts are wired to or
// look up by name, with blank placeholders for art and sound (a clip named after its sound).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One kill target per level: entry i goes to both trigger zones of level i + 1, so level 1
    /// gets 5 and level 15 gets 40.
    /// </summary>
    static readonly int[] killTargets = { 5, 16, 10, 8, 15, 12, 15, 10, 10, 20, 36, 45, 50, 10, 40 };
    /// <summary>
    /// Each sound name becomes a Sound whose clip carries the same name, set into SoundManager
    /// below.
    /// </summary>
    static readonly string[] sounds = { "zombiesound", "Hello", "Oh", "FindWeapon", "comming", "whoComming", "FineWeapon",
        "Glad", "Right", "Survived", "Care", "Hardrive", "Said", "complete", "failed" };
    /// <summary>
    /// Objects added to every level: meshes with enabled renderers, helpers with disabled ones, and
    /// doors with a collider, an Animator and a door sound.
    /// </summary>
    static readonly string[] meshes = { "Plane3", "Plane33", "Plane4", "Plane44", "Plane5", "Plane55", "Plane7", "Plane77",
        "Plane8", "Plane88", "Plane13", "Plane1313", "Plane14", "Plane1414" };
    static readonly string[] helpers = { "Helper_Ab_2", "Helper_Ab_2 (2)", "Helper_Ab_7", "Helper_Ab_7 (1)", "Helper_Ab_7 (2)",
        "Helper_Aa_4 (1)", "Helper_Aa_4 (2)" };
    static readonly string[] doors = { "Big_Door_close", "Big_Door_close (1)", "Big_Door_close (2)", "Big_Door_close (3)",
        "Big_Door_close (5)", "Big_Door_close (9)", "Big_Door_close (10)", "Big_Door_close (11)", "Big_Door_close (13)" };

    public static void Register()
    {
        // The names must match what LoadScene is given; loading a name with no builder throws in
        // the frame that loads it.
        Engine.Register("Main_Menu", MainMenu);
        Engine.Register("SCI-FI-LIghts-Bake", Gameplay);
    }

    /// <summary>
    /// A new GameObject starts as a scene root; giving it a parent takes it out of the roots, and
    /// an inactive object is skipped by Find, Awake and Update.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, bool active = true)
    {
        return Add<Text>(name, parent, active);
    }

    static GameObject Button(string name, GameObject parent, bool active = true)
    {
        return Add<Button>(name, parent, active).gameObject;
    }

    static AudioSource Sound(string name, GameObject parent = null)
    {
        var source = Add<AudioSource>(name, parent);
        source.clip = new AudioClip { name = name };
        return source;
    }

    static void MainMenu()
    {
        // As the first root of the scene, Adds gets Awake before MainMenuController; when
        // Main_Menu is built again the kept Adds comes first, and this new one destroys itself in
        // Awake.
        Add<Adds>("Adds");
        var menu = Add<MainMenuController>("MainMenuController");
        menu.Canvas = Make("Canvas");
        menu.videoScreen = Make("VideoScreen", null, false);
        menu.musicBg = Sound("menu music").gameObject;
        menu.buttonClickSound = Sound("click").gameObject;
        menu.cashText = Label("Cash", menu.Canvas);
        menu.levelPanel = Make("LevelPanel", menu.Canvas, false);
        menu.allSelectedButton = new GameObject[15];
        menu.allLockedButton = new GameObject[15];
        // Index i holds the button and hidden lock of level i + 1, named Level 1 to Level 15 and
        // Lock 1 to Lock 15; each lock is a child of its button.
        for (int i = 0; i < 15; i++)
        {
            menu.allSelectedButton[i] = Button("Level " + (i + 1), menu.levelPanel);
            menu.allLockedButton[i] = Make("Lock " + (i + 1), menu.allSelectedButton[i], false);
        }
        menu.SettingPanel = Make("SettingPanel", menu.Canvas, false);
        // Index 0 is the on button and index 1 the off button.
        menu.soundButtons = new[] { Button("SoundOn", menu.SettingPanel), Button("SoundOff", menu.SettingPanel) };
        menu.musicButtons = new[] { Button("MusicOn", menu.SettingPanel), Button("MusicOff", menu.SettingPanel) };
        menu.loading = Make("Loading", menu.Canvas, false);
        menu.LoadingText = Label("LoadingText", menu.loading);
        menu.tipText = new[] { "Tip: aim for the head.", "Tip: reload before you turn a corner.", "Tip: grenades clear a wave.",
            "Tip: health kits heal you.", "Tip: buy better guns in the store.", "Tip: keep the nurses behind you.",
            "Tip: the lift takes you upstairs.", "Tip: watch a video for free coins." };
        menu.StorePanel = Make("StorePanel", menu.Canvas, false);
        menu.guns3D = Make("Guns3D", null, false);
        // Seventeen guns, one entry per gun in each array: buttons named 1 to 17, hidden property
        // panels, hidden models under Guns3D and prices rising by 300, so gun 1 costs 300 and gun
        // 17 costs 5100.
        menu.gunsButtons = Enumerable.Range(1, 17).Select(n => Button(n.ToString(), menu.StorePanel)).ToArray();
        menu.GunProperties = Enumerable.Range(1, 17).Select(n => Make("Gun " + n + " Properties", menu.StorePanel, false)).ToArray();
        menu.AllGuns = Enumerable.Range(1, 17).Select(n => Make("Gun " + n, menu.guns3D, false)).ToArray();
        menu.prices = Enumerable.Range(1, 17).Select(n => n * 300).ToArray();
        menu.lockIcon = Make("LockIcon", menu.StorePanel);
        menu.EquipedImage = Make("Equipped", menu.StorePanel, false);
        menu.buyBtn = Button("Buy", menu.StorePanel);
        menu.priceImage = Make("PriceImage", menu.StorePanel);
        menu.gunsPriceText = Label("Price", menu.priceImage);
        menu.notCashavailable = Label("NotEnoughCash", menu.Canvas, false);
        menu.notCashavailable.text = "Not enough cash";
    }

    static void Gameplay()
    {
        var canvas = Make("Canvas");
        var game = Add<Game_Manager>("Game_Manager");
        game.gameObject.AddComponent<AudioSource>();
        game.BGMusic = new AudioClip { name = "BGMusic" };
        game.SironMusic = new AudioClip { name = "SironMusic" };
        game.WarBG = new AudioClip { name = "WarBG" };
        game.Instruction_text = Label("Instruction_text", canvas);
        game.Instruction_text.gameObject.AddComponent<UITextTypeWriter>();
        // The HUD value and the player's hitPoints both start at 100.
        Add<HealthText>("Health Text", canvas).healthGui = 100;
        game.TPS_BTN = Button("TPS", canvas);
        // The third-person button starts shown and the first-person one hidden; UI_Manager gets
        // these same two objects below.
        game.FPS_BTN = Button("FPS", canvas, false);
        game.joystick = Make("Joystick", canvas);
        game.runBtn = Button("Run", canvas);
        game.skip = Button("Skip", canvas, false);
        game.LevelComplete = Make("LevelComplete", canvas, false);
        game.TotalKill = Label("TotalKill", game.LevelComplete);
        game.HeadShot = Label("HeadShot", game.LevelComplete);
        game.credit = Label("Credit", game.LevelComplete);
        game.LevelFailed = Make("LevelFailed", canvas, false);
        // Eighteen hidden help panels, Help 1 to Help 18, with index 0 for Help 1.
        game._userHelpPanel = Enumerable.Range(1, 18).Select(n => Make("Help " + n, canvas, false)).ToArray();
        game.level1Complete = Make("Level1Complete", canvas, false);
        var ui = Add<UI_Manager>("UI_Manager");
        ui.loading = Make("Loading", canvas, false);
        ui.pausPanel = Make("PausePanel", canvas, false);
        ui.TPS_BTN = game.TPS_BTN;
        ui.FPS_BTN = game.FPS_BTN;
        var soundManager = Add<SoundManager>("SoundManager");
        // sounds is a non-public instance field of SoundManager, so it is set by reflection; if no
        // such field exists GetField gives null and SetValue throws.
        typeof(SoundManager).GetField("sounds", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(soundManager, sounds.Select(name => new Sound { name = name, clip = new AudioClip { name = name } }).ToArray());
        // The Player tag lets FindWithTag find this object, and its BoxCollider is the Collider
        // that the enter command passes.
        game.Playerobj = Make("Player");
        game.Playerobj.tag = "Player";
        game.Playerobj.AddComponent<FPSPlayer>().hitPoints = 100;
        game.Playerobj.AddComponent<BoxCollider>();
        var camera = Add<CameraControl>("Main Camera", game.Playerobj).gameObject;
        camera.tag = "MainCamera";
        var pivot = Make("Weapon Pivot V Bob", camera);
        // The order matters: GetChild(4) below is Grenade, the fifth weapon made.
        foreach (var weapon in new[] { "Hammer", "Axe", "Rifle", "Pistol", "Grenade" })
            Add<WeaponBehavior>(weapon, pivot);
        game.GrenadeAmmo = pivot.transform.GetChild(4).gameObject;
        game.flashLight = Make("FlashLight", game.Playerobj);
        // Fifteen levels, index 0 for Level 1, each taken out of the scene as a prefab.
        game.Levels = Enumerable.Range(0, 15).Select(Level).ToArray();
    }

    static GameObject Level(int index)
    {
        var level = Make("Level " + (index + 1));
        // The start point lies at x = index times 10: Level 3 has its PlayerPOS at (20, 0, 5).
        Make("PlayerPOS", level).transform.position = new Vector3(index * 10, 0, 5);
        Make("Pickup_Health", level);
        var pistol = Make("Pickup_M1911(pick)", level);
        foreach (var part in new[] { "M1911", "M1911 Glow", "M1911 Arrow" })
            Make(part, pistol);
        foreach (var mesh in meshes)
            Add<MeshRenderer>(mesh, level);
        foreach (var helper in helpers)
            Add<MeshRenderer>(helper, level).enabled = false;
        foreach (var door in doors)
        {
            var go = Add<BoxCollider>(door, level).gameObject;
            go.AddComponent<Animator>();
            go.AddComponent<AudioSource>().clip = new AudioClip { name = "door" };
        }
        var spawner = Make("NPC Spawner", level);
        // Ten spawners, NPCSpawner 0 to NPCSpawner 9, disabled so they get no Start or Update
        // until enabled.
        for (int i = 0; i < 10; i++)
            Add<NPCSpawner>("NPCSpawner " + i, spawner).enabled = false;
        // Both trigger zones point at the same hidden Zombies object and get the same kill target.
        var zombies = Make("Zombies", level, false);
        foreach (var zone in new[] { "SpawnerZone", "ZOmbieDirectionChanger" })
        {
            var trigger = Add<spawneron>(zone, level);
            trigger.spawnerOn = zombies;
            trigger.TotalKillingZombie = killTargets[index];
        }
        // The lift's Animator starts disabled, with LiftTrigger as a child of Lift.
        var lift = Add<Animator>("Lift", level);
        lift.enabled = false;
        Add<liftup>("LiftTrigger", lift.gameObject);
        Add<pickupobject_Rotator>("Pickup_Grenade", level);
        // Prefab takes the level out of the roots, so nothing in it is found or updated until
        // Instantiate makes a copy, named Level n(Clone).
        return Engine.Prefab(level);
    }
}
