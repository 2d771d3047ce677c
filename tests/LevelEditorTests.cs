using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEditorTests : GameTest
{
    /// <summary>
    /// Every piece has a 50-radius sphere collider, so balls, pills and holes all count in
    /// FindObjectsOfType&lt;SphereCollider&gt;. Only balls and pills get a Rigidbody.
    /// </summary>
    static GameObject Prefab(string name, bool withBody) => Engine.Prefab(() =>
    {
        var piece = new GameObject(name);
        if (withBody) piece.AddComponent<Rigidbody>();
        piece.AddComponent<SphereCollider>().radius = 50;
        return piece;
    });

    /// <summary>Puts the pointer over the board point world, as the editor's camera looks down on it.</summary>
    static void Point(Vector3 world) => Input.mousePosition = new Vector3(world.x + Screen.width / 2f, world.z + Screen.height / 2f, 0);

    static void Click(Vector3 world, bool down)
    {
        Point(world);
        if (down) Input.MouseDown(0); else Input.MouseUp(0);
        Frames(1);
    }

    /// <summary>
    /// Press at from, one frame with the pointer at to, then release at to: three frames in all.
    /// </summary>
    static void Drag(Vector3 from, Vector3 to)
    {
        Click(from, down: true);
        Point(to);
        Frames(1);
        Click(to, down: false);
    }

    /// <summary>
    /// The board prefab has six children, and the sixth holds the MeshRenderer that CreateGame's
    /// background texture is checked on. The final frame lets the editor start before it is
    /// returned.
    /// </summary>
    static GameGen Editor()
    {
        GameGen editor = null;
        Load("LevelEditor", () =>
        {
            var camera = Make("Camera", null, "MainCamera", new Vector3(0, 10, 0));
            camera.AddComponent<Camera>();
            camera.transform.eulerAngles = new Vector3(90, 0, 0);
            Make("DataManager").AddComponent<DataManager>();
            editor = Make("Editor").AddComponent<GameGen>();
            editor.boardPrefab = Engine.Prefab(() =>
            {
                var board = new GameObject("Board");
                board.AddComponent<GyroRotate>();
                for (int i = 0; i < 6; i++) new GameObject("Part" + i).transform.SetParent(board.transform);
                board.transform.GetChild(5).gameObject.AddComponent<MeshRenderer>();
                return board;
            });
            editor.ballPrefab = Prefab("Ball", true);
            editor.pillPrefab = Prefab("Pill", true);
            editor.holePrefab = Prefab("Hole", false);
            editor.objectSelector = Make("Objects").AddComponent<Dropdown>();
            editor.objectNumber = Make("Number").AddComponent<Dropdown>();
            editor.backgroundSelector = Make("Backgrounds").AddComponent<Dropdown>();
            (editor.MainUI, editor.BackButton, editor.SaveMenu, editor.LoadMenu) = (Make("MainUI"), Make("Back"), Make("Save"), Make("LoadMenu"));
            editor.inputField = Make("Name").AddComponent<InputField>();
            editor.fileSelector = Make("Files");
            editor.fileSelector.AddComponent<Dropdown>();
            editor.loadButton = Make("Load");
            editor.loadButton.AddComponent<Button>();
        });
        Frames(1);
        return editor;
    }

    /// <summary>
    /// The name is entered after GetGameName, and SaveGame must write level1.json. After a frame
    /// the file dropdown lists only level1. Back must remove every piece before the level is loaded
    /// again.
    /// </summary>
    static void SaveAndReload(GameGen editor)
    {
        editor.GetGameName();
        editor.inputField.text = "level1";
        editor.SaveGame();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Saves", "level1.json")));
        Frames(1);
        Assert.Equal("level1", editor.fileSelector.GetComponent<Dropdown>().options.Single().text);
        editor.Back();
        Frames(1);
        Assert.Empty(Object.FindObjectsOfType<SphereCollider>());
        editor.ChooseGameLoad();
        editor.loadButton.GetComponent<Button>().onClick.Invoke();
        Frames(1);
    }

    /// <summary>The level holds a pill at (-300, 0, 700) and a ball at each of the other places.</summary>
    static void AssertLevel(params (float x, float z)[] balls)
    {
        // The total must equal the balls plus one pill. Single fails if no piece, or more than
        // one, lies within 0.01 of a spot.
        var pieces = Object.FindObjectsOfType<SphereCollider>();
        Assert.Equal(balls.Length + 1, pieces.Length);
        string At(float x, float z) => pieces.Single(c => Vector3.Distance(c.transform.position, new Vector3(x, 0, z)) < 0.01f).name;
        Assert.StartsWith("Pill", At(-300, 700));
        foreach (var (x, z) in balls) Assert.StartsWith("Ball", At(x, z));
    }

    [Fact]
    public void ALevelIsCreatedEditedSavedAndLoadedBack()
    {
        var editor = Editor();
        Assert.Equal("Blank.png", editor.backgroundSelector.options.Single().text);
        // Three objects are asked for, and CreateGame is expected to place them at x 0, 200 and
        // 400, matching z.
        editor.objectSelector.value = 1;
        editor.objectSelector.value = 0;
        editor.objectNumber.value = 3;

        editor.CreateGame();
        var board = GameObject.Find("parentObject").transform.GetChild(0);
        Assert.Equal(1000, board.localScale.x);
        Assert.Equal(100, board.GetComponent<GyroRotate>().gravityScale);
        Assert.NotNull(board.GetChild(5).GetComponent<MeshRenderer>().material.GetTexture("_MainTex"));
        Assert.Equal(new Vector3(0, 8000, 0), Camera.main.transform.position);
        Assert.Equal(new[] { 0f, 200f, 400f }, Object.FindObjectsOfType<SphereCollider>().Select(c => c.transform.position.x));

        // A fourth ball is dragged to (1200, -600). The pill is dropped where it is clicked, and
        // the ball at (200, 200) is then moved, giving 3 + 1 + 1 = 5 pieces.
        editor.SpawnNewObject("spawnBall");
        Drag(new Vector3(1000, 0, -300), new Vector3(1200, 0, -600));
        editor.SpawnNewObject("spawnPill");
        Drag(new Vector3(-300, 0, 700), new Vector3(-300, 0, 700));
        // A ball already placed is moved after a pill was spawned: it stays one ball.
        Drag(new Vector3(200, 0, 200), new Vector3(-500, 0, 100));
        Assert.Equal(5, Object.FindObjectsOfType<SphereCollider>().Length);

        SaveAndReload(editor);
        AssertLevel((0, 0), (400, 400), (1200, -600), (-500, 100));

        // A loaded level that is edited and saved again keeps its pieces.
        Drag(new Vector3(400, 0, 400), new Vector3(800, 0, -200));
        SaveAndReload(editor);
        AssertLevel((0, 0), (800, -200), (1200, -600), (-500, 100));
    }

    [Fact]
    public void ABuiltPlayerWithoutTheProjectFolderListsNoBackgroundsAndStillCreatesAGame()
    {
        // The working directory is set to an empty temp folder, so no background files are found.
        // It is restored in finally because it is shared by the whole process.
        string workingFolder = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(dataPath);
        Directory.SetCurrentDirectory(dataPath);
        try
        {
            var editor = Editor();
            Assert.Empty(editor.backgroundSelector.options);
            editor.objectNumber.value = 2;
            editor.CreateGame();
            Assert.Equal(2, Object.FindObjectsOfType<SphereCollider>().Length);
            // Creating a game hides the main UI even when no background could be listed.
            Assert.False(editor.MainUI.activeSelf);
        }
        finally
        {
            Directory.SetCurrentDirectory(workingFolder);
        }
    }
}
