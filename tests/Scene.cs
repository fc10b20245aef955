/*
 * Gives each test a fresh world. The constructor resets the engine, points persistent data at a
 * new temporary folder, records scene loads into loaded, and creates a camera and a SoundManager;
 * Dispose resets again and deletes the folder. The helpers build objects, scripts, prefabs and
 * canvases, and drive the mouse through frames, so tests read as clicks and drags with assertions
 * between them. Parallel runs are turned off because tests share static state such as
 * Application.persistentDataPath, Time.timeScale and GameData.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the engine's part for one test: a new game, a save folder of its own, the objects a scene
/// would hold, input and frames.
/// </summary>
public abstract class Scene : IDisposable
{
    /// <summary>
    /// Each Scene instance gets its own folder, so saved data does not carry over between tests.
    /// The "N" format gives 32 hex digits with no dashes.
    /// </summary>
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Keeps only the name of the latest scene reported by sceneLoaded. Tests set it to null to
    /// prove that a later load happened.
    /// </summary>
    protected string loaded;
    protected SoundManager sound;

    protected Scene()
    {
        Engine.Reset();
        Directory.CreateDirectory(dataPath);
        Application.persistentDataPath = dataPath;
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += name => loaded = name;
        Obj("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
        // The three AudioSources are assigned inside the set action, so the SoundManager already
        // has them when it wakes.
        sound = Script<SoundManager>("SoundManager", s =>
        {
            s.efxSource = s.gameObject.AddComponent<AudioSource>();
            s.efxSourceLong = s.gameObject.AddComponent<AudioSource>();
            s.musicSource = s.gameObject.AddComponent<AudioSource>();
        });
    }

    public void Dispose()
    {
        Engine.Reset();
        // Deleting recursively also removes anything the test saved into the folder.
        Directory.Delete(dataPath, true);
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A scene object with the script's fields set before it wakes, as the editor sets them.</summary>
    protected static T Script<T>(string name, Action<T> set = null, float x = 0, float y = 0, string tag = "Untagged") where T : Component
    {
        // Script objects always sit at z 0, whatever x and y are given.
        return Add(Obj(name, x, y, 0, tag), set);
    }

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        // The current active state is remembered so an inactive object stays inactive afterwards.
        bool active = go.activeSelf;
        // While the object is inactive, the component is added and its fields are set.
        // Reactivating then wakes it with those values, as the editor's serialized fields would.
        go.SetActive(false);
        T script = go.AddComponent<T>();
        set?.Invoke(script);
        go.SetActive(active);
        return script;
    }

    /// <summary>A prefab with a collider and a sprite, kept outside the scene.</summary>
    protected static GameObject Prefab(string name, string tag = "Untagged", bool collider = true)
    {
        GameObject go = Engine.Prefab(name);
        go.tag = tag;
        // The collider is optional, while the SpriteRenderer is always added.
        if (collider) go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    protected static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, bool collider = false)
    {
        GameObject go = Obj(name, x, y, 0, "Untagged", parent);
        go.AddComponent<SpriteRenderer>();
        if (collider) go.AddComponent<BoxCollider2D>();
        return go;
    }

    protected static Canvas CanvasOn(GameObject go, bool enabled = false)
    {
        // The canvas sits on a child named after the object plus "Canvas", which is where Shown
        // looks for it. It starts disabled unless asked otherwise.
        Canvas canvas = Obj(go.name + "Canvas", 0, 0, 0, "Untagged", go).AddComponent<Canvas>();
        canvas.enabled = enabled;
        return canvas;
    }

    /// <summary>A bowl above the scoop's place at x -6, for a scoop dragged into it.</summary>
    protected static void BowlAt(string name, float y)
    {
        // The bowl sits at x -6, straight above where the scoop tests place the scoop. Its
        // whoTouchMe matches the object name "scoop".
        GameObject bowl = Obj(name, -6, y);
        Add<BoxCollider2D>(bowl, c => c.isTrigger = true);
        Add<Bowl>(bowl, b => b.whoTouchMe = "scoop");
    }

    protected static void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    protected static void Seconds(float seconds) { Engine.Run(seconds); }

    protected static void Click(float x, float y)
    {
        // Press and release each get their own frame, so the code sees the button go down and come
        // up in separate frames.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.PressMouse();
        Frames();
        Input.ReleaseMouse();
        Frames();
    }

    /// <summary>Presses at one point, moves to another in steps and releases there.</summary>
    protected static void Drag(float fromX, float fromY, float toX, float toY, int steps = 5)
    {
        Input.mousePosition = new Vector3(fromX, fromY, 0);
        Input.PressMouse();
        Frames();
        for (int i = 1; i <= steps; i++)
        {
            // The position is interpolated linearly. For example, dragging from (-6, 0) to (-6, 3)
            // in 5 steps visits y = 0.6, 1.2, 1.8, 2.4 and 3.
            Input.mousePosition = new Vector3(fromX + (toX - fromX) * i / steps, fromY + (toY - fromY) * i / steps, 0);
            Frames();
        }
        // An extra frame at the target lets the code see the final position while the button is
        // still held.
        Frames();
        Input.ReleaseMouse();
        Frames();
    }

    protected static UI_Next Next()
    {
        UI_Next next = Script<UI_Next>("UI_Next", n => n.NextScene = "SpringRollFried");
        CanvasOn(next.gameObject);
        return next;
    }

    /// <summary>The round timer under its canvas, with the times-up board.</summary>
    protected static UI_CountDown CountDown(out UI_WinTimesUp timesUp)
    {
        // Index 0 is the only valid index into the one-sprite spr array set below.
        GameData.CurrentCharactorIndex = 0;
        UI_WinTimesUp board = Script<UI_WinTimesUp>("UI_WinTimesUp", w =>
        {
            w.spr = new[] { new Sprite("Frog") };
            w.imgCharactor = Obj("Charactor");
            w.imgCharactor.AddComponent<Image>();
            w.ReplaySceneName = "SpringRollKitchen";
        });
        CanvasOn(board.gameObject);
        timesUp = board;
        GameObject canvas = Obj("CountDownCanvas");
        canvas.AddComponent<Canvas>();
        // The timer is a child of its own canvas and gets ZoomInOut before UI_CountDown is added,
        // so both exist when the countdown wakes.
        GameObject timer = Obj("UI_CountDown", 0, 0, 0, "Untagged", canvas);
        timer.AddComponent<ZoomInOut>();
        return Add<UI_CountDown>(timer, c =>
        {
            c.maskImage = timer.AddComponent<Image>();
            c.characterImage = Obj("Character").AddComponent<Image>();
            // The four colours and four frog sprites give the countdown four stages, from green to
            // red.
            c.colors = new[] { new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0.5f, 0), Color.red };
            c.spritesFrog = Enumerable.Range(0, 4).Select(i => new Sprite("Frog" + i)).ToArray();
            c.ui_WinTimesUp = board.gameObject;
        });
    }

    /// <summary>
    /// GetComponentInChildren also checks the object itself, so it finds a canvas on the object or
    /// the one CanvasOn placed on its child.
    /// </summary>
    protected static bool Shown(Component ui) { return ui.GetComponentInChildren<Canvas>().enabled; }

    protected static void SeedSpringRoll()
    {
        new GameObject("DataBase").AddComponent<DataBaseSpringRoll>();
        // One frame lets DataBaseSpringRoll wake before the test reads or changes GameData.
        Frames();
    }
}
