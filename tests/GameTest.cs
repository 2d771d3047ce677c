using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game keeps statics, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine, the game's statics as they were at start-up and an
/// empty records folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> startStatics = typeof(GameControl).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "tiltmaze-tests", Guid.NewGuid().ToString());

    protected GameTest()
    {
        Engine.Reset();
        foreach (var pair in startStatics) pair.Key.SetValue(null, pair.Value);
        OpenGames.loadScreenFlip.Clear();
        Application.persistentDataPath = dataPath;
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }

    /// <summary>Loads the scene, building its objects with build, as the engine does for a scene.</summary>
    protected static void Load(string scene, Action build)
    {
        Engine.SceneBuilder = name => { if (name == scene) build(); };
        SceneManager.LoadScene(scene);
    }

    protected static GameObject Make(string name, GameObject parent = null, string tag = null, Vector3? at = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (tag != null) g.tag = tag;
        if (at.HasValue) g.transform.position = at.Value;
        return g;
    }

    /// <summary>A piece with a body and a sphere collider, as the puzzles' balls are.</summary>
    protected static GameObject Ball(string name, Vector3 at, string tag = "Ball", float radius = 0.5f)
    {
        var g = Make(name, null, tag, at);
        g.AddComponent<Rigidbody>();
        g.AddComponent<SphereCollider>().radius = radius;
        return g;
    }

    /// <summary>A small piece that gravity does not pull, of the given BallType where one is named.</summary>
    protected static GameObject Piece(string name, Vector3 at, string type = null, string tag = "Ball")
    {
        var piece = Ball(name, at, tag, 0.2f);
        piece.GetComponent<Rigidbody>().useGravity = false;
        if (type != null) piece.AddComponent<BallType>().type = type;
        return piece;
    }

    protected static GameObject Trigger(string name, Vector3 at, Vector3 size)
    {
        var g = Make(name, null, null, at);
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = true;
        return g;
    }

    /// <summary>
    /// GameControl and the universal UI as the title scene holds them. Each layout child has the
    /// victory screen as child 5, hidden, with the results text as its child 2.
    /// </summary>
    protected static GameObject Persistent()
    {
        Make("GameControl").AddComponent<GameControl>();
        var ui = Make("UniversalUI");
        ui.AddComponent<OpenGames>();
        ui.AddComponent<UI_Activator>();
        ui.AddComponent<UICheck>();
        for (int layout = 0; layout < 2; layout++)
        {
            var child = Make("Layout" + layout, ui);
            for (int i = 0; i < 5; i++) Make("Part" + i, child);
            var victory = Make("VictoryScreen", child);
            victory.SetActive(false);
            Make("Title", victory);
            Make("Time", victory);
            var info = Make("InfoText", victory);
            info.AddComponent<Text>();
            info.AddComponent<GetPuzzleNameScript>();
        }
        ui.AddComponent<InfoPressed>().infoButton = Make("InfoButton", ui.transform.GetChild(0).GetChild(0).gameObject).AddComponent<Button>();
        return ui;
    }

    /// <summary>The results text on the victory screen of the layout that the puzzle scene shows.</summary>
    protected static Text ResultsText(int layout = 0) =>
        GameObject.Find("UniversalUI").transform.GetChild(layout).GetChild(5).GetChild(2).GetComponent<Text>();

    protected static bool VictoryShown(int layout = 0) =>
        GameObject.Find("UniversalUI").transform.GetChild(layout).GetChild(5).gameObject.activeSelf;

    protected static void Frames(int count, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    /// <summary>Writes records as a GameControl of an earlier run would have saved them.</summary>
    protected static void SaveRecords(Action<GameControl> set)
    {
        var control = new GameObject("Earlier").AddComponent<GameControl>();
        control.Reset();
        set(control);
        control.Save();
        Engine.Reset();
        GameControl.control = null;
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 1e-3f) =>
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, was {actual}");
}
