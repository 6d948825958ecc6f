// The start: does the engine's part for the game's scripts. It builds the scene that the scripts
// look up by name and tag, as the engine would load it, then runs frames and reads typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Asset paths that BuildScene registers as empty AudioClips, each named by its own path, so a
    /// script that loads one of these paths gets a clip instead of null; the strings are used only
    /// as keys.
    /// </summary>
    private static readonly string[] sounds = {
        "Sounds/8BIT_RETRO_Beep_Glide_Up_Fast_mono",
        "Sounds/8BIT_RETRO_Jump_Glide_Up_Dual_Tone_2_mono",
        "Sounds/増田俊郎 - “笼のなか”",
        "Sounds/宗次郎 - いつも何度でも",
        "Sounds/宗次郎,白鳥英美子 - もののけ姫",
        "Sounds/川井憲次 - 孤独な巡礼",
        "Sounds/折戸伸治 - 潮鳴り"
    };

    /// <summary>
    /// Reading stops at end of input, at the line quit, or once a script has called
    /// Application.Quit; the quit flag is checked first, so no further line is read after a command
    /// that quit.
    /// </summary>
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        BuildScene();
        Engine.Frame();
        Console.WriteLine("Commands: click PATH, set PATH VALUE, touch [X Y [X Y]], frames N, show, quit");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line.Trim(), Console.Out);
        }
        if (Application.quitRequested)
        {
            Console.WriteLine("Application.Quit asked for: the game ends.");
        }
    }

    /// <summary>
    /// The scene as the engine would load it, with blank placeholders under the paths that the
    /// scripts load. The panels that the game shows later start hidden.
    /// </summary>
    public static void BuildScene()
    {
        // The ten level placeholders are inactive roots, so show skips them, tag lookups pass over
        // them, and a copy from Instantiate keeps activeSelf false, because Copy carries it over.
        for (int level = 1; level <= 10; level++)
        {
            Resources.Register("Prefeb/GameScense" + level, Add(null, "GameScense" + level, false));
        }
        foreach (string path in sounds)
        {
            Resources.Register(path, new AudioClip { name = path });
        }

        GameObject canvas = Add(null, "Canvas");
        canvas.AddComponent<UIManager>();
        Panel<StartGame>(canvas, "GameStart", true, "StartButton", "GameInstructions");
        Panel<Gameover>(canvas, "GameOver", true, "AgainButton");
        // The checkpoint buttons are named 1 to 10; the loop below finds each one again and gives
        // it an Image child, for example 3/Image under button 3.
        GameObject checkpoint = Panel<CheckPoint>(canvas, "CheckpointUI", true, Enumerable.Range(1, 10).Select(n => n.ToString()).ToArray());
        for (int n = 1; n <= 10; n++)
        {
            Add(checkpoint, n + "/Image");
        }
        Add(canvas, "UICamera").AddComponent<Camera>();
        Panel<CloseGame>(canvas, "CloseGame", false, "Closegame");
        Panel<ReturnSelectUI>(canvas, "ReturnSelectUI", false, "ReturnSelect");
        Panel<Instruction>(canvas, "InstructionUI", true, "Return");
        Panel<MusicUI>(canvas, "MusicUI", false, "MusicButton");
        // Return comes first, then song1 to song5; the first song path makes Backmusic, Scroll
        // View, Viewport and Content, and the later paths reuse them, so all five songs share one
        // Content.
        Panel<MusicMenuUI>(canvas, "MusicMenuUI", false, Enumerable.Range(1, 5).Select(n => "Backmusic/Scroll View/Viewport/Content/song" + n).Prepend("Return").ToArray());
        GameObject voice = Panel<VoiceChangeUI>(canvas, "VoiceChangeUI", false, "Return");
        // VoiceChangeUI's script was added a line earlier, but the panel is hidden, so its Awake
        // cannot run before both sliders exist, each at 0.5.
        Add(voice, "Box/BGMUC/BackgroudMusic").AddComponent<Slider>().value = 0.5f;
        Add(voice, "Box/Soundm/SoundEffect").AddComponent<Slider>().value = 0.5f;
        Panel<VoiceUI>(canvas, "VoiceUI", false, "TurnVoice");
        Panel<WinUI>(canvas, "WinUI", false, "Return");

        GameObject manager = Add(null, "ScenseManager");
        GameObject turnCenter = Add(manager, "TurnCenter", false);
        turnCenter.AddComponent<CameraTurnOrder>();
        GameObject mainCamera = Add(turnCenter, "Main Camera");
        // Because TurnCenter starts hidden, FindGameObjectWithTag gives null for this tag until
        // TurnCenter is shown.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 0, -40);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraFiled>();
        Add(manager, "Light", false);
        Add(manager, "MainScense", false);
        GameObject moveButton = Add(manager, "MoveButton", false);
        foreach (string name in new[] { "Up", "Down", "Forward", "Back", "Left", "Right" })
        {
            GameObject button = Add(moveButton, name);
            button.AddComponent<Button>();
            button.AddComponent<ButtonMove>();
        }
        // ScenseManager goes on last, so its Awake runs at once on the active manager after all
        // four children exist; behaviours on the hidden children wake only when those children are
        // shown.
        manager.AddComponent<ScenseManager>();

        GameObject sound = Add(null, "SoundManager");
        sound.AddComponent<AudioSource>();
        Add(sound, "ChildPlayer").AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        Add(null, "EventSystem").AddComponent<EventSystem>();

        GameObject skybox = Add(null, "Skybox");
        Dropdown dropdown = skybox.AddComponent<Dropdown>();
        SkyboxChanger changer = skybox.AddComponent<SkyboxChanger>();
        changer.Skyboxes = Enumerable.Range(1, 3).Select(n => new Material { name = "Skybox" + n }).ToArray();
        // The listener drops the index it is passed and calls ChangeSkybox with no argument.
        dropdown.onValueChanged.Add(value => changer.ChangeSkybox());
    }

    /// <summary>
    /// Runs one typed command; each but show runs one frame, or N.
    /// </summary>
    public static void Command(string line, TextWriter output)
    {
        // rest is everything after the first space, with inner spaces kept, so a path holding
        // Scroll View still works. With no space, IndexOf gives -1 and rest is the whole line. An
        // empty line falls to the unknown-command branch.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(line.IndexOf(' ') + 1);
        try
        {
            Run(words, rest, output);
        }
        catch (Exception e)
        {
            // As the engine logs what a script throws, and goes on.
            output.WriteLine(e);
        }
    }

    private static void Run(string[] words, string rest, TextWriter output)
    {
        switch (words.FirstOrDefault())
        {
            case "click":
                Click(rest, output);
                break;
            case "set":
                // The path is rest up to its last space, and the value is the last word. With no
                // space in rest, Substring gets -1 and throws, so Command prints the exception and
                // no frame runs.
                GameObject control = Active(rest.Substring(0, rest.LastIndexOf(' ')), output);
                if (control != null)
                {
                    float value = float.Parse(words.Last(), CultureInfo.InvariantCulture);
                    // A Slider takes the value as it is; any other control is treated as a
                    // Dropdown, and the value is cut toward zero, so 2.7 selects 2. A frame runs
                    // whether or not the control was found.
                    if (control.GetComponent<Slider>() != null)
                    {
                        control.GetComponent<Slider>().value = value;
                    }
                    else
                    {
                        control.GetComponent<Dropdown>().value = (int)value;
                    }
                }
                Engine.Frame();
                break;
            case "touch":
                // Numbers pair up in order as points. An odd last number is dropped, so touch 10
                // 20 30 holds the single point (10, 20), and touch alone passes an empty array.
                float[] numbers = words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray();
                Input.Hold(Enumerable.Range(0, numbers.Length / 2).Select(i => new Vector2(numbers[2 * i], numbers[2 * i + 1])).ToArray());
                Engine.Frame();
                break;
            case "frames":
                Engine.Frames(int.Parse(words[1]));
                break;
            case "show":
                foreach (GameObject root in Engine.roots.ToList())
                {
                    Show(root, 0, output);
                }
                output.WriteLine("skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
                if (Application.levelRequested != null)
                {
                    output.WriteLine("scene asked for: " + Application.levelRequested);
                }
                break;
            default:
                output.WriteLine("unknown command: " + string.Join(' ', words));
                break;
        }
    }

    /// <summary>
    /// Presses a button with the pointer over it, as a finger on the screen would, for one frame.
    /// </summary>
    private static void Click(string path, TextWriter output)
    {
        // Selection and pointer state stay set through the frame, so scripts that run in it see
        // the button selected. The finally block runs the frame and clears that state even when
        // onClick throws or nothing is shown at the path; the exception then reaches Command.
        GameObject button = Active(path, output);
        try
        {
            if (button != null)
            {
                EventSystem.current.currentSelectedGameObject = button;
                EventSystem.current.pointerOverGameObject = true;
                button.GetComponent<Button>().onClick.Invoke();
            }
        }
        finally
        {
            Engine.Frame();
            EventSystem.current.currentSelectedGameObject = null;
            EventSystem.current.pointerOverGameObject = false;
        }
    }

    /// <summary>
    /// An object that is missing, or hidden itself or by an ancestor, counts as absent, so commands
    /// touch only what is on screen.
    /// </summary>
    private static GameObject Active(string path, TextWriter output)
    {
        GameObject found = Engine.Find(path);
        if (found == null || !found.activeInHierarchy)
        {
            output.WriteLine("nothing shown at " + path);
            return null;
        }
        return found;
    }

    private static void Show(GameObject obj, int depth, TextWriter output)
    {
        // An inactive object ends the walk for its whole subtree; because the walk starts at the
        // roots, this matches activeInHierarchy.
        if (!obj.activeSelf)
        {
            return;
        }
        string text = new string(' ', 2 * depth) + obj.name;
        Camera camera = obj.GetComponent<Camera>();
        if (camera != null)
        {
            text += $"  field of view {camera.fieldOfView:F1}, rotation {obj.transform.eulerAngles}";
        }
        AudioSource source = obj.GetComponent<AudioSource>();
        if (source != null)
        {
            text += $"  clip {source.clip?.name ?? "none"}{(source.isPlaying ? " playing" : "")}, volume {source.volume:F2}, last sound {source.lastOneShot?.name ?? "none"}";
        }
        if (obj.GetComponent<Slider>() != null)
        {
            text += $"  value {obj.GetComponent<Slider>().value:F2}";
        }
        if (obj.GetComponent<Dropdown>() != null)
        {
            text += $"  value {obj.GetComponent<Dropdown>().value}";
        }
        if (obj.tag == "Header" || obj.tag == "Body")
        {
            text += $"  {obj.tag} at {obj.transform.position}";
        }
        output.WriteLine(text);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Show(obj.transform.GetChild(i).gameObject, depth + 1, output);
        }
    }

    /// <summary>
    /// An object at a path of names below parent, made where it is not there yet.
    /// </summary>
    private static GameObject Add(GameObject parent, string path, bool active = true)
    {
        // Each name is looked up among the current object's children and made if absent, so shared
        // prefixes are reused. With no parent, the first name always makes a new root, even if a
        // root with that name already exists.
        foreach (string name in path.Split('/'))
        {
            Transform found = parent == null ? null : parent.transform.Find(name);
            if (found == null)
            {
                var made = new GameObject(name);
                made.transform.parent = parent == null ? null : parent.transform;
                found = made.transform;
            }
            parent = found.gameObject;
        }
        // Only the last object gets the flag: objects made on the way stay active, and existing
        // ones keep their own flag. SetActive also wakes behaviours already on the object.
        parent.SetActive(active);
        return parent;
    }

    /// <summary>
    /// T is added after the buttons, so on a shown panel its Awake runs once every button exists;
    /// on a hidden panel, Awake waits until the panel is shown.
    /// </summary>
    private static GameObject Panel<T>(GameObject canvas, string name, bool shown, params string[] buttons) where T : Component, new()
    {
        GameObject panel = Add(canvas, name, shown);
        foreach (string button in buttons)
        {
            Add(panel, button).AddComponent<Button>();
        }
        panel.AddComponent<T>();
        return panel;
    }
}
