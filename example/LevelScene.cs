using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the level scene: builds the objects the scene holds, wires them to
/// GameControll's inspector fields, runs frames, and passes on button clicks, key presses and what
/// the level's other scripts set.
/// </summary>
public class LevelScene
{
    /// <summary>
    /// Frames run at 60 a second.
    /// </summary>
    public const float FrameLength = 1f / 60;

    public GameControll Game;

    /// <summary>
    /// Real seconds run since the scene was loaded.
    /// </summary>
    public float Elapsed;

    /// <summary>
    /// Set once another scene is asked for: those scenes are not part of this project, so the run ends.
    /// </summary>
    public bool Ended;

    /// <summary>
    /// Starts a run with the PlayerPrefs that the menus set before a level, each as KEY=VALUE, and
    /// loads the level scene.
    /// </summary>
    public static LevelScene Load(params string[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (string pref in prefs)
        {
            string[] parts = pref.Split('=');
            PlayerPrefs.SetInt(parts[0], int.Parse(parts[1]));
        }
        LevelScene scene = new LevelScene();
        scene.Build();
        return scene;
    }

    /// <summary>
    /// Loads the level scene afresh, as the engine does, and runs its first frame.
    /// </summary>
    void Build()
    {
        EngineLoop.Reset();
        Elapsed = 0;
        new GameObject("LevelManger").AddComponent<LevelManger>();
        GameObject control = new GameObject("GameControll");
        control.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
        Game = control.AddComponent<GameControll>();
        foreach (FieldInfo field in typeof(GameControll).GetFields())
        {
            GameObject blank = new GameObject(field.Name);
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(Game, blank);
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(Game, blank.AddComponent<Text>());
            }
            else if (field.FieldType == typeof(Canvas))
            {
                field.SetValue(Game, blank.AddComponent<Canvas>());
            }
        }
        Game.LevelToOpen = Blanks("LevelToOpen", 25);
        Game.LeveltextStatment = Blanks("LeveltextStatment", 25);
        Game.Player_Position = Blanks("Player_Position", 25);
        for (int i = 0; i < 25; i++)
        {
            Game.Player_Position[i].transform.position = new Vector3(10 * i, 0, 5);
        }
        Game.AnimalInfo = Blanks("AnimalInfo", 34);
        Game.TigerMaterial = Enumerable.Range(0, 3).Select(i => new Material { name = "TigerMaterial" + i }).ToArray();
        Game.skybox = Enumerable.Range(0, 11).Select(i => new Material { name = "skybox" + i }).ToArray();
        Game.sound_touch = new AudioClip { name = "sound_touch" };
        foreach (GameObject panel in new[] { Game.PanelSuccess, Game.PanelFail, Game.PanelPause, Game.QuestCanvas })
        {
            panel.AddComponent<Animator>();
        }
        Game.PanelPause.AddComponent<Animation>().clip = new AnimationClip { name = "PanelPause", length = 0.5f };
        Game.Di.AddComponent<Light>();
        Game.Tiger.AddComponent<SkinnedMeshRenderer>();
        Game.Player_On.AddComponent<HealthBarC>();
        Game.Player_On.AddComponent<AttackTriggerC>();
        Game.Player_On.AddComponent<PlayerAnimationC>();
        Game.Player_On.AddComponent<PlayerInputControllerC>();
        Run(1);
    }

    static GameObject[] Blanks(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject(name + "[" + i + "]")).ToArray();
    }

    /// <summary>
    /// Runs frames until they are done or another scene is asked for.
    /// </summary>
    void Run(int frames)
    {
        for (int i = 0; i < frames && Application.levelRequested == null; i++)
        {
            EngineLoop.Frame(FrameLength);
            Elapsed += FrameLength;
        }
    }

    /// <summary>
    /// One command: "wait S" runs S seconds of frames, "click NAME" is a button calling that
    /// public method of GameControll, "key NAME" holds that key for one frame, and "set FIELD VALUE"
    /// sets a public field of GameControll. Then a load of the scene that is loaded now builds it
    /// afresh, and a load of another scene ends the run.
    /// </summary>
    public void Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            Run((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength));
        }
        else if (words.Length == 2 && words[0] == "click" && typeof(GameControll).GetMethod(words[1], Type.EmptyTypes) != null)
        {
            typeof(GameControll).GetMethod(words[1], Type.EmptyTypes).Invoke(Game, null);
        }
        else if (words.Length == 2 && words[0] == "key" && Enum.IsDefined(typeof(KeyCode), words[1]))
        {
            EngineLoop.HoldKey(Enum.Parse<KeyCode>(words[1]));
            Run(1);
        }
        else if (words.Length == 3 && words[0] == "set" && typeof(GameControll).GetField(words[1]) != null)
        {
            FieldInfo field = typeof(GameControll).GetField(words[1]);
            field.SetValue(Game, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
        }
        else
        {
            Console.WriteLine("Not a command: " + command + " (wait S, click NAME, key NAME, set FIELD VALUE)");
        }
        if (Equals(Application.levelRequested, Application.loadedLevel))
        {
            Build();
        }
        else if (Application.levelRequested != null)
        {
            Ended = true;
        }
    }

    /// <summary>
    /// One line of the scene's state.
    /// </summary>
    public string State()
    {
        Behaviour[] player = { Game.Player_On.GetComponent<HealthBarC>(), Game.Player_On.GetComponent<AttackTriggerC>(),
            Game.Player_On.GetComponent<PlayerAnimationC>(), Game.Player_On.GetComponent<PlayerInputControllerC>() };
        string texts = string.Join(" ", typeof(GameControll).GetFields()
            .Where(f => f.FieldType == typeof(Text) && f.Name != "Timetxt")
            .Select(f => (Text)f.GetValue(Game))
            .Where(t => t.text != null)
            .Select(t => t.name + "=" + t.text));
        string slots = string.Join(" ", Game.LevelToOpen.Concat(Game.LeveltextStatment).Concat(Game.AnimalInfo)
            .Where(o => o.activeSelf));
        return string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00} scale={1} timer={2} | goals={3} success={4} fail={5} pause={6} Cfpp={7} | player: {8} | {9} | skybox={10} tiger={11} at {12} | animators: success={13} fail={14} pause={15} quest={16} | on: {17}",
            Elapsed, Time.timeScale, Game.Timetxt.text, OnOff(Game.StartCanvas.enabled), OnOff(Game.SuccessWind.enabled),
            OnOff(Game.FailWind.enabled), OnOff(Game.PauseWind.enabled), OnOff(Game.Cfpp.activeSelf),
            string.Join(" ", player.Select(c => c.GetType().Name + "=" + OnOff(c.enabled))), texts, RenderSettings.skybox,
            Game.Tiger.GetComponent<SkinnedMeshRenderer>().material, Game.Player_On.transform.position,
            Game.PanelSuccess.GetComponent<Animator>().currentState, Game.PanelFail.GetComponent<Animator>().currentState,
            Game.PanelPause.GetComponent<Animator>().currentState, Game.QuestCanvas.GetComponent<Animator>().currentState, slots);
    }

    static string OnOff(bool on)
    {
        return on ? "on" : "off";
    }
}
