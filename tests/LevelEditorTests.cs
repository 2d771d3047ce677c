using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEditorTests : GameTest
{
    static GameObject Prefab(string name, bool withBody) => Engine.Prefab(() =>
    {
        var piece = new GameObject(name);
        if (withBody) piece.AddComponent<Rigidbody>();
        piece.AddComponent<SphereCollider>().radius = 50;
        return piece;
    });

    static void Click(Vector3 world, bool down)
    {
        Input.mousePosition = new Vector3(world.x + Screen.width / 2f, world.z + Screen.height / 2f, 0);
        if (down) Input.MouseDown(0); else Input.MouseUp(0);
        Frames(1);
    }

    [Fact]
    public void ALevelIsCreatedEditedSavedAndLoadedBack()
    {
        GameGen editor = null;
        Dropdown files = null;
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
            files = editor.fileSelector.AddComponent<Dropdown>();
            editor.loadButton = Make("Load");
            editor.loadButton.AddComponent<Button>();
        });
        Frames(1);
        Assert.Equal("Blank.png", editor.backgroundSelector.options.Single().text);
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

        editor.SpawnNewObject("spawnBall");
        Click(new Vector3(1000, 0, -300), down: true);
        Input.mousePosition = new Vector3(1200 + Screen.width / 2f, -600 + Screen.height / 2f, 0);
        Frames(1);
        Click(new Vector3(1200, 0, -600), down: false);
        Click(new Vector3(200, 0, 200), down: true);
        Input.mousePosition = new Vector3(-500 + Screen.width / 2f, 100 + Screen.height / 2f, 0);
        Frames(1);
        Click(new Vector3(-500, 0, 100), down: false);
        var placed = Object.FindObjectsOfType<SphereCollider>().Select(c => c.transform.position).ToList();
        Assert.Contains(placed, p => Vector3.Distance(p, new Vector3(1200, 0, -600)) < 0.01f);
        Assert.Contains(placed, p => Vector3.Distance(p, new Vector3(-500, 0, 100)) < 0.01f);

        editor.GetGameName();
        editor.inputField.text = "level1";
        editor.SaveGame();
        Assert.True(File.Exists(Path.Combine(dataPath, "Saves", "level1.json")));
        Frames(1);
        Assert.Equal("level1", files.options.Single().text);

        editor.Back();
        Frames(1);
        Assert.Empty(Object.FindObjectsOfType<SphereCollider>());
        Assert.True(editor.MainUI.activeSelf);

        editor.ChooseGameLoad();
        editor.loadButton.GetComponent<Button>().onClick.Invoke();
        Frames(1);
        var loaded = Object.FindObjectsOfType<SphereCollider>().Select(c => c.transform.position).ToList();
        Assert.Equal(5, loaded.Count);
        Assert.Contains(loaded, p => Vector3.Distance(p, new Vector3(400, 0, 400)) < 0.01f);
        Assert.Contains(loaded, p => Vector3.Distance(p, new Vector3(1200, 0, -600)) < 0.01f);
        Assert.Contains(loaded, p => Vector3.Distance(p, new Vector3(-500, 0, 100)) < 0.01f);
    }
}
