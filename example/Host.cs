// The host's part, as the Unity player and the scene would do it: sets up the objects that the
// scripts' fields name, with blank placeholder sprites, then plays from typed lines:
//   Space, UpArrow, ...             presses that key for one frame
//   BuildManager.def_button_up, AudioManager.rePlayMusic x, ...
//                                   calls that public method as a UI button's On Click entry does
//   wait S                          lets S seconds of frames pass
// After each line it prints the screen: the active objects whose Image or SpriteRenderer draws a
// sprite, as name=sprite (the name alone where the two are the same).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public static class Host
{
    public const string SceneName = "Game";
    /// <summary>
    /// Every frame lasts 1/64 s, so wait 1 runs 64 frames and wait 0.25 runs 16; 1/64 is exact in
    /// binary, so the engine's summed time reaches whole seconds without drift.
    /// </summary>
    public const float Step = 1f / 64;

    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null) Line(line);
    }

    public static void Begin()
    {
        Engine.AddScene(SceneName, Setup);
        Engine.LoadScene(SceneName);
        // One frame after the load runs each active behaviour's Start, so the first screen printed
        // already shows what Start sets up.
        Engine.Frame(Step);
        Console.WriteLine(Screen());
    }

    public static void Line(string line)
    {
        Console.WriteLine("> " + line);
        // The line splits into at most two words: the command, then the rest of the line kept
        // whole, so rePlayMusic x passes x. A blank line gives no words and ends as unknown.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string[] call = words.Length > 0 ? words[0].Split('.') : new string[0];
        // A dotted first word names a type in this assembly by its full name, and a method on it.
        // The target is that component on the earliest created object that has one.
        var type = call.Length == 2 ? typeof(Host).Assembly.GetType(call[0]) : null;
        var target = type == null ? null : Engine.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        // The time is parsed with the invariant culture so 0.25 reads the same everywhere. The
        // frame count is rounded, e.g. 0.25 / (1/64) = 16 frames, and a negative time runs none.
        if (words.Length == 2 && words[0] == "wait"
            && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < (int)Math.Round(seconds / Step); i++) Engine.Frame(Step);
        }
        else if (words.Length == 1 && Enum.TryParse(words[0], out KeyCode key))
        {
            Engine.Press(key);
            // The engine clears pressed keys at the end of a frame, so the key is down for exactly
            // this one frame.
            Engine.Frame(Step);
        }
        else if (target != null && type.GetMethod(call[1]) is MethodInfo method)
        {
            Engine.Call(target, method, words.Skip(1).ToArray<object>());
        }
        else
        {
            Console.WriteLine("unknown line: " + line);
        }
        Console.WriteLine(Screen());
    }

    public static string Screen()
    {
        var shown = Engine.Objects.Where(o => o.activeInHierarchy).Select(o =>
        {
            // An Image's sprite wins over a SpriteRenderer's. An object with a null sprite, such
            // as a tip before a stage sets it, prints nothing.
            var sprite = o.GetComponent<Image>()?.sprite ?? o.GetComponent<SpriteRenderer>()?.sprite;
            // For example, btn_Start prints as btn_Start, but time_0 drawing digit_9 prints as
            // time_0=digit_9.
            return sprite == null ? null : sprite.name == o.name ? o.name : o.name + "=" + sprite.name;
        });
        return "screen: " + string.Join(" ", shown.Where(s => s != null));
    }

    static void Setup()
    {
        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        // Both sources sit on the AudioManager's own object, so a scene load that takes that
        // object out of play stops them.
        audio.musicPlayer = audio.gameObject.AddComponent<AudioSource>();
        audio.SoundPlayer = audio.gameObject.AddComponent<AudioSource>();

        var build = new GameObject("BuildManager").AddComponent<BuildManager>();
        build.btn_Start = UI("btn_Start");
        build.imageTitle = UI("imageTitle");
        build.btn_up = UI("btn_up");
        build.btn_down = UI("btn_down");
        build.btn_left = UI("btn_left");
        build.btn_right = UI("btn_right");
        build.btn_tip_01 = UI("btn_tip_01");
        build.btn_tip_02 = UI("btn_tip_02");
        build.btn_tip_03 = UI("btn_tip_03");
        build.btn_tip_04 = UI("btn_tip_04");
        build.btn_tip_05 = UI("btn_tip_05");
        build.btn_tip_06 = UI("btn_tip_06");
        build.helpTip = UI("helpTip");
        build.nextTip = UI("nextTip");
        build.lastTip = UI("lastTip");
        build.gameOverTip1 = UI("gameOverTip1");
        build.gameOverTip2 = UI("gameOverTip2");
        build.TimeDown_3 = Inactive(UI("TimeDown_3"));
        build.TimeDown_2 = Inactive(UI("TimeDown_2"));
        build.TimeDown_1 = Inactive(UI("TimeDown_1"));
        build.TimeDown_Start = Inactive(UI("TimeDown_Start"));

        // Points and tips share the x positions -4, -2, 0, 2, 4 (2 * i - 4), with points at y 1
        // and tips at y -4. Tips have no sprite until a script gives them an arrow.
        build.buildPoints = Enumerable.Range(0, 5).Select(i => Place(new GameObject("buildPoint_" + i), 2 * i - 4, 1)).ToArray();
        build.tipButtom = Enumerable.Range(0, 5).Select(i => Place(World("tip_" + i, null), 2 * i - 4, -4)).ToArray();
        build.gunImages = Enumerable.Range(1, 6).Select(i => Inactive(UI("gun_" + i))).ToArray();
        // Keys and arrow sprites share the order up, down, left, right, so one index pairs a key
        // with the arrow a tip shows; the tests rely on the same order.
        build.directionKeys = new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow };
        build.tipButtomSprite = new[] { "up", "down", "left", "right" }.Select(d => Art("arrow_" + d)).ToArray();
        // Indices 0 to 9 are digits and index 10 is digit_dain.
        build.numberImages = Enumerable.Range(0, 10).Select(i => Art("digit_" + i)).Append(Art("digit_dain")).ToArray();
        build.numberImages2 = Enumerable.Range(0, 10).Select(i => Art("digit_Num_" + i)).ToArray();
        // Timer images start without a sprite and stay off the screen until a script sets one. The
        // score images hang under their result panel, so they show only while it does.
        build.TimeObj = Enumerable.Range(0, 5).Select(i => UI("time_" + i, null)).ToArray();
        build.TimeObj2 = Enumerable.Range(0, 2).Select(i => Child(UI("gameOverTip1_score_" + i, null), build.gameOverTip1)).ToArray();
        build.TimeObj3 = Enumerable.Range(0, 2).Select(i => Child(UI("gameOverTip2_score_" + i, null), build.gameOverTip2)).ToArray();

        // Each fruit prefab carries an Animator, a collider of radius 0.5 and FuitsManager. It is
        // kept inactive so its own Start, Update and contacts never run, while Instantiate puts
        // active copies into play.
        build.fuitPrefabs = new[] { "apple", "banana", "grape", "pear" }.Select(name =>
        {
            var fruit = World(name, Art(name));
            fruit.AddComponent<Animator>();
            fruit.AddComponent<Collider2D>().radius = 0.5f;
            fruit.AddComponent<FuitsManager>();
            return Inactive(fruit);
        }).ToArray();
        build.shoot = World("shoot", Art("shoot"));
        build.shoot.tag = "Shoot";
        build.shoot.AddComponent<Collider2D>().radius = 0.1f;
        build.shoot.AddComponent<shootDestroyManager>();
        Inactive(build.shoot);
        build.bulingObj = Inactive(World("buling", Art("buling")));
        build.bulingObj.AddComponent<BulingDestroyManager>();
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject UI(string name) => UI(name, Art(name));

    static GameObject UI(string name, Sprite sprite)
    {
        var obj = new GameObject(name);
        obj.AddComponent<Image>().sprite = sprite;
        return obj;
    }

    static GameObject World(string name, Sprite sprite)
    {
        var obj = new GameObject(name);
        obj.AddComponent<SpriteRenderer>().sprite = sprite;
        return obj;
    }

    static GameObject Place(GameObject obj, float x, float y)
    {
        obj.transform.position = new Vector3(x, y, 0f);
        return obj;
    }

    // Shown only while its parent is.
    static GameObject Child(GameObject obj, GameObject parent)
    {
        obj.transform.parent = parent.transform;
        return obj;
    }

    // Out of play until a script shows it; a prefab stays so, and Instantiate makes active copies of it.
    static GameObject Inactive(GameObject obj)
    {
        obj.SetActive(false);
        return obj;
    }
}
