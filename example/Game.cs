// The host's part: builds the game's three scenes in code, as Unity's scene files would, and feeds them a player's input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaldeNor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buttons is shared static state: each scene builder clears it and registers its own delegates, so
/// it only ever holds the current scene's buttons.
/// </summary>
public static class Game
{
    // The current scene's buttons, wired to the scripts' methods as Unity's buttons are.
    public static readonly Dictionary<string, Action> Buttons = new Dictionary<string, Action>();

    /// <summary>
    /// The builders are registered before loading because Engine.Load looks the name up in
    /// Engine.Scenes; the frame afterwards runs each Start method once, so the first Show already
    /// sees what Start set.
    /// </summary>
    public static void Start()
    {
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["Upgrades"] = Upgrades;
        Engine.Scenes["Ingame"] = Ingame;
        Engine.Load("Menu");
        Engine.Frame();
    }

    // Runs one command; false when it is unknown.
    public static bool Run(string line)
    {
        // RemoveEmptyEntries lets extra spaces pass; an empty or blank line gives no words, so the
        // switch sees "" and the method returns false.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 0;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "tap" when words.Length == 1:
                Engine.Frame("Fire1");
                return true;
            // A count that does not parse falls through to false; "wait 0" or a negative count
            // runs no frame yet still returns true.
            case "wait" when words.Length == 2 && int.TryParse(words[1], out frames):
                for (int i = 0; i < frames; i++)
                    Engine.Frame();
                return true;
            // Here words[1] is the key name that Input.GetKey sees on each of the frames, with no
            // button pressed; "hold q 30" keeps q down for 30 frames, half a second.
            case "hold" when words.Length == 3 && int.TryParse(words[2], out frames):
                for (int i = 0; i < frames; i++)
                    Engine.Frame(key: words[1]);
                return true;
            // Only names registered by the current scene's builder match. The frame after the
            // press is what applies a scene change, since SceneManager.LoadScene only marks it
            // pending until the frame ends.
            case "click" when words.Length == 2 && Buttons.TryGetValue(words[1], out var press):
                press();
                Engine.Frame();
                return true;
        }
        return false;
    }

    /// <summary>
    /// Lists, in creation order, every live object with a Text, TextMesh, RawImage or Renderer, one
    /// line per such component, so an object with two of them is listed twice.
    /// </summary>
    public static string Show()
    {
        var screen = new StringBuilder("scene " + Engine.SceneName + "\n");
        foreach (var gameObject in Engine.Objects)
        {
            var text = gameObject.GetComponent<Text>();
            var mesh = gameObject.GetComponent<TextMesh>();
            var image = gameObject.GetComponent<RawImage>();
            var material = gameObject.GetComponent<Renderer>()?.material;
            if (text != null)
                screen.AppendLine($"  {gameObject.name}: \"{text.text}\" size {text.fontSize}");
            if (mesh != null)
                screen.AppendLine($"  {gameObject.name}: \"{mesh.text}\" size {mesh.fontSize}");
            if (image != null)
                screen.AppendLine($"  {gameObject.name}: ({image.color.r}, {image.color.g}, {image.color.b})");
            if (material != null)
                screen.AppendLine($"  {gameObject.name}: _TopLine {material.GetFloat("_TopLine"):0.00}, _BottomLine {material.GetFloat("_BottomLine"):0.00}");
        }
        // Blocks are appended to Engine.Objects as they are spawned, so the last one found is the
        // newest; the Aim object it also reads is created by the same Ingame builder.
        var block = Engine.Objects.LastOrDefault(gameObject => gameObject.GetComponent<BlockEngine>() != null);
        if (block != null)
            screen.AppendLine($"  block z {block.transform.position.z:0.00}, aim z {Engine.Objects.First(gameObject => gameObject.name == "Aim").transform.position.z:0.00}");
        return screen.ToString();
    }

    /// <summary>
    /// The new object joins the live scene at once; called from a scene builder, Engine.loading
    /// defers its Awake until the whole scene exists.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static Text Label(string name, string text = "", int fontSize = 40)
    {
        var label = Add<Text>(name);
        label.text = text;
        label.fontSize = fontSize;
        return label;
    }

    // A note of FreeCoins, hidden at size 0 until a result shows it.
    static GameObject Note(string name, string text)
    {
        var note = Add<TextMesh>(name);
        note.text = text;
        return note.gameObject;
    }

    /// <summary>
    /// Clearing first keeps delegates bound to the previous scene's discarded components from
    /// staying clickable.
    /// </summary>
    static void Menu()
    {
        Buttons.Clear();
        var info = Add<Info>("Info");
        info.CoinText = Label("Coins");
        info.HighscoreText = Label("Highscore");
        var buttons = Add<ButtonFunctions>("Buttons");
        Add<Touchable>("Play");
        var freeCoins = Add<FreeCoins>("FreeCoins");
        freeCoins.TextSkip = Note("TextSkip", "Ad skipped: no coins");
        freeCoins.TextLoadFail = Note("TextLoadFail", "No ad available");
        var cheat = Add<Cheat>("Cheat");
        Buttons["play"] = () => buttons.ChangeScene("Ingame");
        Buttons["upgrades"] = () => buttons.ChangeScene("Upgrades");
        Buttons["freecoins"] = freeCoins.ShowRewardedAd;
        Buttons["cheat"] = cheat.Give10000;
    }

    static void Upgrades()
    {
        Buttons.Clear();
        var info = Add<InfoUpgradeMenu>("InfoUpgradeMenu");
        info.CoinText = Label("Coins");
        // The reciprocal of the stub's fixed Screen.height of 1920.
        info.TextToResultionRatio = 1f / 1920;
        // Each bar type has its own UpgradeKlick1, bound here to the instance Bar creates.
        Buttons["upgrade1"] = Bar<UpgradeBar>("Upgrade1").UpgradeKlick1;
        Buttons["upgrade2"] = Bar<UpgradeBar2>("Upgrade2").UpgradeKlick1;
        Buttons["upgrade3"] = Bar<UpgradeBar3>("Upgrade3").UpgradeKlick1;
        var buttons = Add<ButtonFunctions>("Buttons");
        Buttons["menu"] = () => buttons.ChangeScene("Menu");
    }

    // An upgrade bar of six steps costing 10, 20, ... 60 coins; its fields are set by name, as the inspector does.
    static T Bar<T>(string upgradeSave) where T : MonoBehaviour, new()
    {
        var bar = Add<T>(upgradeSave);
        // GetField finds public instance fields only; a name missing from T gives null and
        // SetValue then throws, as does a value of the wrong type.
        void Set(string field, object value) => typeof(T).GetField(field).SetValue(bar, value);
        Set("UpgradeSave", upgradeSave);
        Set("UpgradeTextObject", Label(upgradeSave + " offer").gameObject);
        Set("CostText", Label(upgradeSave + " cost"));
        for (int step = 1; step <= 6; step++)
        {
            Set("Step" + step, Add<RawImage>(upgradeSave + " step " + step).gameObject);
            // Costs follow 10 × step: step 1 costs 10, step 6 costs 60.
            Set("Step" + step + "Cost", 10 * step);
        }
        return bar;
    }

    /// <summary>
    /// Block and Floor are prefabs, kept out of Engine.Objects so they never update; SpawnEngine
    /// receives them and clones them with Instantiate.
    /// </summary>
    static void Ingame()
    {
        Buttons.Clear();
        var block = Engine.Prefab("Block");
        var blockEngine = block.AddComponent<BlockEngine>();
        blockEngine.SpeedMultiplier = 0.1f;
        blockEngine.MaximumMove = 1;
        blockEngine.MinimumMove = -1;
        blockEngine.MaximumBlocksInGame = 10;
        block.AddComponent<AudioSource>();
        var body = block.AddComponent<Rigidbody>();
        // Both flags are plain fields in the stub; the miss test checks that useGravity has turned
        // true after a failed drop.
        body.useGravity = false;
        body.isKinematic = true;
        var number = block.AddComponent<TextMesh>();
        number.fontSize = 30;
        // This points at the prefab's own TextMesh; Instantiate rewrites it to the clone's
        // TextMesh, so each block writes its number on itself.
        block.AddComponent<BlockText>().TextMesh = number;
        var floor = Engine.Prefab("Floor");
        floor.AddComponent<FloorEngine>().MaxFloors = 6;

        // The tag is how FindGameObjectWithTag finds the spawner, as the tests do.
        var spawn = new GameObject("Spawn") { tag = "spawn" }.AddComponent<SpawnEngine>();
        spawn.BlockPrefab = block;
        spawn.FloorPrefab = floor;
        spawn.BlockSpace = 0.5f;
        spawn.BlockPositionY = 1;
        spawn.BlockPositionZ = 1;
        spawn.FloorsAtStart = 3;
        spawn.BlocksPerCoin = 20;
        spawn.GamesPerAd = 3;
        spawn.SecondsAfterFail = 1;
        spawn.HighscoreText = Label("Highscore");
        spawn.BlucksText = Label("Blucks", "Blucks:0");
        spawn.CoinText = Label("Coins");
        // Font size 0 until the run ends; the miss test expects 100 then.
        spawn.GameOverText = Label("GameOver", "", 0);
        Add<CameraEngine>("Camera").CameraSpeed = 2;
        Add<BlockAim>("Aim");
        Label("Blocks").gameObject.AddComponent<gameover>();

        // The gradient bars: the material follows the two lines, which q, a, w and s move.
        var topLine = new GameObject("TopLine").transform;
        var bottomLine = new GameObject("BottomLine").transform;
        // The lines start one unit apart, at y 0.5 and -0.5.
        topLine.position = new Vector3(0, 0.5f, 0);
        bottomLine.position = new Vector3(0, -0.5f, 0);
        var bars = new GameObject("GradientBars");
        bars.AddComponent<Renderer>();
        var ranges = bars.AddComponent<UpdateBarRanges>();
        ranges.topLine = topLine;
        ranges.bottomLine = bottomLine;
        var controls = bars.AddComponent<gradient_DemoControls>();
        controls.topBar = topLine;
        controls.bottomBar = bottomLine;
    }
}
