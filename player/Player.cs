// Does the Unity player's part on the console: builds the scenes as their serialized fields describe them,
// passes typed taps, drags and keys to the scripts, runs the frames and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Solitaire;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    static readonly string[] Buttons = "play mute start next prev diagonal stats pegs exit undo abandon normal easy close".Split(' ');
    static readonly List<(string command, GameObject target, Action tap)> taps = new List<(string, GameObject, Action)>();
    static AudioMixer mixer;
    static Transform pegHolder;
    static Image[] boardMarkers;

    public static void Main()
    {
        Start();
        Console.WriteLine("----\n" + Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Do(line.Trim());
            Console.WriteLine("----\n" + Screen());
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        PlayerPrefs.path = "playerprefs.json";
        SceneManager.builders["Menu Scene"] = BuildMenu;
        SceneManager.builders["Game Scene"] = BuildGame;
        SceneManager.LoadScene("Menu Scene");
        PlayerLoop.Run(0.1f);
    }

    static bool BoardLive => pegHolder != null && pegHolder.gameObject.activeInHierarchy;

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int[] cells = words.Skip(1).Select(w => int.TryParse(w, out int n) && n >= 0 && n < 9 ? n : -1).ToArray();
        bool drag = words.Length == 5 && words[0] == "drag" && !cells.Contains(-1);
        Action tap = taps.FirstOrDefault(t => t.command == line && t.target.activeInHierarchy).tap;
        float seconds = 0.1f;
        if (tap != null)
            tap();
        else if (line == "esc")
            Input.ReleaseKey(KeyCode.Escape);
        else if (drag && BoardLive)
            Drag(PegBoard.instance.pegs[cells[0], cells[1]], PegBoard.instance.pegs[cells[2], cells[3]]);
        else if (Buttons.Contains(line) || taps.Any(t => t.command == line) || drag)
            Console.WriteLine(line + ": not on screen");
        else if (!(words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
            Console.WriteLine("Commands: " + string.Join(", ", Buttons) + ", peg N (1 to 6), drag X1 Y1 X2 Y2, esc, wait S");
        PlayerLoop.Run(seconds);
    }

    // As Unity's event system delivers a drag: down on the peg, the pointer over the target, up on the first peg.
    static void Drag(Peg from, Peg to)
    {
        from.OnPointerDown(new PointerEventData());
        PlayerLoop.Run(0);
        Input.mousePosition = to.transform.position;
        to.OnPointerEnter(new PointerEventData());
        PlayerLoop.Run(0);
        from.OnPointerUp(new PointerEventData());
    }

    public static string Screen()
    {
        var lines = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.transform.localScale.x != 0).Select(t => t.name + ": " + t.text)
            .Concat(UnityEngine.Object.FindObjectsOfType<Toggle>().Select(t => t.name + ": " + (t.isOn ? "on" : "off"))).ToList();
        if (UnityEngine.Object.FindObjectsOfType<MuteToggle>().Any() && mixer.GetFloat("masterVolume", out float volume))
            lines.Add("Master volume: " + volume);
        if (BoardLive && PegBoard.instance.pegs != null)
            lines.Add(Board());
        return string.Join("\n", lines);
    }

    // The board as 9 rows: no hole ' ', empty '.', under a legal-move marker '*', else the peg sprite's first letter.
    public static string Board()
    {
        var marked = boardMarkers.Where(m => m.gameObject.activeInHierarchy).Select(m => m.transform.position).ToList();
        return string.Join("\n", Enumerable.Range(0, 9).Select(y => new string(Enumerable.Range(0, 9).Select(x => PegBoard.instance.pegs[x, y]).Select(peg =>
            !peg.image.enabled ? ' ' : marked.Contains(peg.transform.position) ? '*' : peg.image.sprite == PegBoard.emptyImage ? '.' : peg.image.sprite.name[0]).ToArray())));
    }

    static void BuildMenu()
    {
        Transform canvas = Make("Menu Canvas", null).transform;
        Add<Music>("Music", null);
        mixer = new AudioMixer();
        MuteToggle mute = Add<MuteToggle>("Mute", canvas);
        Set(mute, "masterMixer", mixer);
        Toggle("mute", mute.gameObject, mute.ToggleValueChanged);
        Menu menu = Add<Menu>("Play", canvas);
        Button("play", menu.gameObject, menu.Play);
    }

    // The PegBoard comes first: Update runs in creation order, and on Escape it must see an open window before the window closes.
    static void BuildGame()
    {
        Sprite[] pegSprites = "Orange Red Cyan Magenta Yellow Blue".Split(' ').Select(name => new Sprite { name = name }).ToArray();
        string[] codes = { "FFAA12FF", "FF0000FF", "00F4FFFF", "F103FFFF", "DDFF0DFF", "4AA8F7FF" };
        Sprite empty = new Sprite { name = "Empty" };
        Transform canvas = Make("Canvas", null).transform;
        PegBoard board = Add<PegBoard>("Peg Board", canvas);
        Transform prefabs = Make("Prefabs", canvas, false).transform;
        GameObject pegPrefab = Add<Image>("Peg", prefabs).gameObject;
        pegPrefab.AddComponent<Peg>();
        GridLayoutGroup grid = Add<GridLayoutGroup>("Peg Holder", canvas);
        grid.cellSize = new Vector2(100, 100);
        grid.constraintCount = 9;
        pegHolder = grid.transform;
        Peg tweenPeg = Add<Image>("Tween Peg", canvas).gameObject.AddComponent<Peg>();
        LegalMoveMarkers markers = Markers("Legal Move Markers", canvas);
        boardMarkers = markers.markers;
        Text noMoreMoves = Label("No More Moves", canvas, "No More Moves");
        noMoreMoves.transform.localPosition = new Vector3(0, 565, 0);
        Transform notActive = Make("Game Not Active", canvas).transform;
        Transform active = Make("Game Active", canvas).transform;
        board.particle = Add<ParticleSystem>("Particle", canvas);
        Set(board, "nameText", Label("Layout Name", canvas), "pegPrefab", pegPrefab, "pegHolder", pegHolder, "tweenPeg", tweenPeg,
            "fingerPeg", Add<Image>("Finger Peg", canvas, false).transform, "legalMoveMarkersHolder", markers, "noMoreMoves", noMoreMoves,
            "result", Label("Result", canvas), "newHiScore", Label("New High Score", canvas, "New High Score!", false),
            "TapToStartButton", Button("start", Make("Tap To Start", notActive), board.StartGame),
            "gameNotActive", notActive.gameObject, "gameActive", active.gameObject,
            "backGround", Add<Image>("Background", canvas), "backGrounds", new[] { new Sprite { name = "Background 1" }, new Sprite { name = "Background 2" } },
            "_pegSprite", pegSprites[0], "_emptyImage", empty);
        Button("next", Make("Next", notActive), board.NextLayout);
        Button("prev", Make("Prev", notActive), board.PrevLayout);
        Toggle("diagonal", Make("Diagonal", notActive), board.AllowDiagonalToggleValueChanged);
        Button("stats", Make("Stats", notActive), board.ShowStatsWindow);
        Button("pegs", Make("Pegs", notActive), board.ShowPegChooserWindow);
        Button("exit", Make("Exit", notActive), board.ExitGame);
        Button("undo", Make("Undo", active), board.Undo);
        Button("abandon", Make("Abandon", active), board.AbandonCurrentGame);

        StatsWindow stats = Add<StatsWindow>("Stats Window", canvas, false);
        StatEntry entry = Add<StatEntry>("Stat Entry", prefabs);
        foreach (string field in new[] { "Name", "Started", "Completed", "Best" })
            Set(entry, field.ToLower() + "Text", Label(field, entry.transform, "0"));
        Set(stats, "normalStatEntryGrid", Make("Normal Grid", stats.transform).transform, "easyStatEntryGrid", Make("Easy Grid", stats.transform, false).transform, "statEntryPrefab", entry);
        Button("normal", Make("Normal", stats.transform), stats.ShowNormalScores);
        Button("easy", Make("Easy", stats.transform), stats.ShowEasyScores);
        Button("close", Make("Close", stats.transform), stats.Close);
        Set(board, "statsWindow", stats.gameObject);

        PegChooserWindow chooser = Add<PegChooserWindow>("Peg Chooser", null, false);
        Set(chooser, "pegSprites", pegSprites);
        for (int i = 0; i < pegSprites.Length; i++)
        {
            Image image = Add<Image>(pegSprites[i].name, chooser.transform);
            image.sprite = pegSprites[i];
            PegChooserButton button = image.gameObject.AddComponent<PegChooserButton>();
            ColorUtility.TryParseHtmlString("#" + codes[i], out Color colour);
            Set(button, "particleColour", colour);
            taps.Add(("peg " + (i + 1), button.gameObject, () => button.OnPointerClick(new PointerEventData())));
        }
        Set(board, "pegChooserWindow", chooser.gameObject);

        Tutorial tutorial = Add<Tutorial>("Tutorial", canvas, false);
        Transform t = tutorial.transform;
        Set(tutorial, "instructions", Label("Instructions", t), "fingerPeg", Make("Tutorial Finger Peg", t), "legalMoveMarkers", Markers("Tutorial Markers", t).gameObject,
            "slidePeg", Make("Slide Peg", t), "emptyPeg", Make("Empty Peg", t).transform, "selectPegImage", Add<Image>("Select Peg", t),
            "emptySprite", empty, "pegSprite", pegSprites[0], "particle", Add<ParticleSystem>("Tutorial Particle", t), "removePeg", Add<Image>("Remove Peg", t));
        Button("close", Make("Close", t), tutorial.Close);
        Set(board, "tutorial", tutorial.gameObject);
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.SetParent(parent, false);
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "", bool active = true)
    {
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    static LegalMoveMarkers Markers(string name, Transform parent)
    {
        LegalMoveMarkers holder = Add<LegalMoveMarkers>(name, parent);
        holder.markers = Enumerable.Range(0, 8).Select(i => Add<Image>("Marker", holder.transform, false)).ToArray();
        return holder;
    }

    static Button Button(string command, GameObject target, Action onClick)
    {
        Button button = target.AddComponent<Button>();
        button.onClick = onClick;
        taps.Add((command, target, () => button.onClick()));
        return button;
    }

    static void Toggle(string command, GameObject target, Action<bool> onValueChanged)
    {
        Toggle toggle = target.AddComponent<Toggle>();
        toggle.onValueChanged = onValueChanged;
        taps.Add((command, target, () => toggle.isOn = !toggle.isOn));
    }

    // Sets serialized fields as a scene does: name, value, name, value...
    static void Set(object target, params object[] fieldsAndValues)
    {
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
            target.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fieldsAndValues[i + 1]);
    }
}
