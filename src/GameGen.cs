using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GameGen : MonoBehaviour
{
    public GameObject boardPrefab;
    public GameObject ballPrefab;
    public GameObject pillPrefab;
    public GameObject holePrefab;
    public Dropdown objectSelector;
    public Dropdown objectNumber;
    public Dropdown backgroundSelector;
    public GameObject MainUI;
    public GameObject BackButton;
    public GameObject SaveMenu;
    public GameObject LoadMenu;
    public UnityEngine.EventSystems.EventSystem eventSystem;
    public GameObject pillButton;
    public GameObject ballButton;

    
    public InputField inputField;
    private enum PossibleObjects
    {
        Balls,
        Pills,
        Cyls,
        Hole
    }
    private PossibleObjects objectToSpawn;

    private int numberObjectsToSpawn;
    private enum PossibleBoards
    {
        Square,
        Rect,
        Circle
    }
    //Data
    private List<SaveData> createdObjects;
    private List<GameObject> tempObjects;
    private List<string> backgroundImages;
    private SaveDataContainer gameData = new SaveDataContainer();
    //Input
    private bool shouldPlace;
    private bool objectDrag;
    private GameObject selectedObject;
    private Vector3 tapPos;
    private GameObject playerSpawnedObject;
    private string playerSpawnedName;
    public GameObject fileSelector;
    public GameObject loadButton;
    //Misc
    GameObject parentObject;
    private int layerMask;
    // Use this for initialization
    void Start()
    {

        // Layer 20 holds the parent object and boards, so cursor raycasts skip it and only hit
        // spawned pieces, never the board itself.
        layerMask = ~(1 << 20);
        if (!Directory.Exists(Application.persistentDataPath + "/Saves/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/Saves/");
        }
        // Every spawned piece is parented here; CreateBackground finds it by this name, so the
        // name must stay unique in the scene.
        parentObject = new GameObject();
        parentObject.name = "parentObject";
        parentObject.tag = "created";
        parentObject.layer = 20;
        createdObjects = new List<SaveData>();
        tempObjects = new List<GameObject>();
        backgroundImages = new List<string>();
        BackButton.SetActive(true);
        SaveMenu.SetActive(false);
        LoadMenu.SetActive(false);
        loadButton.GetComponent<Button>().onClick.AddListener(() =>
        {
            // Loads whichever file name is currently shown in the dropdown; the name has no path
            // or extension, LoadGame adds both.
            LoadGame(fileSelector.GetComponent<Dropdown>().options[fileSelector.GetComponent<Dropdown>().value].text);

        });
        //Adding event listeners to the object spawner and the number of objects to spawner.
        objectSelector.onValueChanged.AddListener(ObjectSelectorChange);
        objectNumber.onValueChanged.AddListener(ObjectNumberChange);
        GetBackgroundImages();
    }
    // Update is called once per frame
    void Update()
    {
        // Depth 8000 matches the camera height set when a game is created or loaded, so the point
        // lands near the board plane.
        tapPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 8000));

        Ray cursorRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (Physics.Raycast(cursorRay, out hitInfo, Mathf.Infinity, layerMask))
        {

            if (Input.GetMouseButtonDown(0) && !objectDrag)
            {
                Debug.Log("1: " + tapPos);
                selectedObject = hitInfo.collider.gameObject;
                // Clicks on a hole's child mesh or trigger are redirected to the hole root so the
                // whole hole moves.
                if (selectedObject.name == "HoleMesh" || selectedObject.name == "Trigger")
                {
                    selectedObject = selectedObject.transform.parent.gameObject;
                }
                // Gravity is off while dragging so the piece follows the cursor instead of
                // falling; it is turned back on at release.
                if (selectedObject.GetComponent<Rigidbody>())
                {
                    selectedObject.GetComponent<Rigidbody>().useGravity = false;

                }
                objectDrag = true;

            }
        }
        //if the screen is being tapped and an object has been loaded, move the object to the touched location
        if (selectedObject && Input.GetMouseButtonUp(0))
        {
            if (selectedObject.GetComponent<Rigidbody>())
            {

                selectedObject.GetComponent<Rigidbody>().useGravity = true;

            }
            else
            {
                // Pieces without a Rigidbody, such as holes, cannot fall, so they are dropped
                // straight to a fixed height instead.
                selectedObject.transform.position = new Vector3(selectedObject.transform.position.x, -1112, selectedObject.transform.position.z);
            }
            selectedObject.transform.parent = parentObject.transform;
            // tempObjects and createdObjects stand in the same order, so a piece already placed
            // keeps its entry and kind and only moves; a new piece is saved as the last spawned kind.
            int index = tempObjects.IndexOf(selectedObject);
            if (index >= 0)
            {
                createdObjects[index].position = new VectorStruct(selectedObject.transform.position);
            }
            else
            {
                tempObjects.Add(selectedObject);
                createdObjects.Add(new SaveData(playerSpawnedName, new VectorStruct(selectedObject.transform.position)));
            }
            objectDrag = false;
            selectedObject = null;
            shouldPlace = false;
        }
        else if (selectedObject)
        {
            // While held, the piece is pinned to y 0 and follows the cursor in x and z only.
            selectedObject.transform.position = new Vector3(tapPos.x, 0, tapPos.z);
        }
        // The file list is cleared and rebuilt from disk every frame, so new saves appear without
        // a refresh.
        fileSelector.GetComponent<Dropdown>().options.Clear();
        //Updates the file selectors as new files are added.
        foreach (string file in Directory.GetFiles(Application.persistentDataPath + "/Saves/"))
        {
            string levelName = file;
            // Keeps only the part after "/Saves/" and drops ".json", so "Saves/level1.json"
            // becomes "level1".
            levelName = levelName.Substring(levelName.IndexOf("/Saves/", 0));
            levelName = levelName.Replace("/Saves/", string.Empty);
            levelName = levelName.Replace(".json", string.Empty);
            fileSelector.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(levelName));
        }
        //Bool for selecting and spawning an object on the map. Supports touch based and mouse based controls.
        if (shouldPlace)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!objectDrag)
                {
                    Debug.Log("1: " + tapPos);
                    // An all-zero quaternion is not a valid rotation.
                    selectedObject = Instantiate(playerSpawnedObject, tapPos, new Quaternion(0, 0, 0, 0));
                    if (selectedObject.GetComponent<Rigidbody>())
                    {
                        selectedObject.GetComponent<Rigidbody>().useGravity = false;
                    }
                    objectDrag = true;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // This branch does not add to createdObjects, so a piece placed this way is not
                // saved.
                objectDrag = false;
                if (selectedObject.GetComponent<Rigidbody>())
                {
                    selectedObject.GetComponent<Rigidbody>().useGravity = true;
                }
                selectedObject.transform.parent = parentObject.transform;
                selectedObject.tag = "created";
                tempObjects.Add(selectedObject);
                selectedObject = null;
                shouldPlace = false;
            }
            else if (selectedObject)
            {
                selectedObject.transform.position = new Vector3(tapPos.x, 0, tapPos.z);
            }
        }
    }
    /// <summary>
    /// Called form a button controller
    /// Spawns a selected object on top of the board. Disables gravity while the object is being positioned.
    /// </summary>
    /// <param name="objectToSpawn">Object to spawn</param>
    public void SpawnNewObject(string objectToSpawn)
    {
        Debug.Log(objectToSpawn);
        shouldPlace = true;
        switch (objectToSpawn)
        {
            case "spawnBall":
                playerSpawnedObject = ballPrefab;
                playerSpawnedName = "Ball";
                break;
            case "spawnPill":
                playerSpawnedObject = pillPrefab;
                playerSpawnedName = "Pill";
                break;
            case "spawnHole":
                playerSpawnedObject = holePrefab;
                playerSpawnedName = "Hole";
                break;
            default:
            break;
        }
    }
    /// <summary>
    /// Sets the selected objects value.
    /// </summary>
    private void ObjectSelectorChange(int position)
    {
        // The dropdown index maps directly onto PossibleObjects, so the option order must match
        // the enum order.
        objectToSpawn = (PossibleObjects)position;
    }
    private void ObjectNumberChange(int position)
    {
        // The dropdown index is used directly as the count, so index 0 spawns nothing.
        numberObjectsToSpawn = position;
    }
    /// <summary>
    /// Creates a new empty game with a new board.
    /// Shrinks the camera and populates the new board with the selected values.
    /// </summary>
    public void CreateGame()
    {
        GameObject board = Instantiate(boardPrefab);
        board.transform.parent = parentObject.transform;
        board.layer = 20;
        board.GetComponent<GyroRotate>().gravityScale = 100;
        createdObjects.Add(new SaveData("Board",new VectorStruct(board.transform.position)));
        tempObjects.Add(board);
        switch (objectToSpawn)
        {
            case PossibleObjects.Balls:
                // The board is scaled by 1000 to match the world units used by the 8000 camera
                // height and the 200-unit spacing.
                board.transform.localScale *= 1000;
                InstantObjects(ballPrefab, "Ball");
                Camera.main.transform.position = new Vector3(0, 8000, 0);
                break;
            case PossibleObjects.Pills:
                board.transform.localScale *= 1000;
                InstantObjects(pillPrefab, "Pill");
                Camera.main.transform.position = new Vector3(0, 8000, 0);
                break;
            case PossibleObjects.Hole:
                board.transform.localScale *= 1000;
                InstantObjects(holePrefab, "Hole");
                Camera.main.transform.position = new Vector3(0, 8000, 0);
                break;
            default:
                break;

        }

        MainUI.SetActive(false);
        BackButton.SetActive(true);
        // This must run after the board is parented, because CreateBackground reads the first
        // child of parentObject.
        CreateBackground();
    }
    /// <summary>
    /// Gets the level name before saving the level.
    /// </summary>
    public void GetGameName()
    {
        MainUI.SetActive(false);
        BackButton.SetActive(false);
        SaveMenu.SetActive(true);
        Debug.Log(inputField.text);
    }
    /// <summary>
    /// Backs button used for the either the level loaded screen or level saved screen.
    /// Destroys the active level.
    /// </summary>
    public void Back()
    {
        // Clears the level on leaving; tempObjects is already empty by the second loop, so only
        // createdObjects is reset there.
        shouldPlace = false;
        foreach (GameObject game in tempObjects)
        {
            Destroy(game);
        }
        tempObjects.Clear();
        if (createdObjects.Count > 0)
        {
            foreach (GameObject game in tempObjects)
            {
                Destroy(game);
            }
            createdObjects.Clear();
        }
        MainUI.SetActive(true);
        BackButton.SetActive(false);
        SaveMenu.SetActive(false);
        LoadMenu.SetActive(false);
    }
    /// <summary>
    /// Spawns the specified object around the board
    /// </summary>
    private void InstantObjects(GameObject objToSpawn, string id)
    {
        GameObject obj;
        for (int i = 0; i < numberObjectsToSpawn; i++)
        {
            // Pieces are laid along a diagonal 200 units apart, for example i = 3 gives (600, 0,
            // 600).
            obj = Instantiate(objToSpawn, new Vector3(200 * i, 0, 200 * i), new Quaternion(0, 0, 0, 0));
            obj.transform.parent = parentObject.transform;
            obj.tag = "created";
            createdObjects.Add(new SaveData(id, new VectorStruct(obj.transform.position)));
            tempObjects.Add(obj);
        }
    }
    /// <summary>
    /// Saves the current level as a .json file to the Application.persistentDataPath + "/Saves/inputField.name + ".json"";
    /// </summary>
    public void SaveGame()
    {
        
        Debug.Log(inputField.text);
        Directory.CreateDirectory(Application.persistentDataPath + "/Saves");
        string path = string.Empty;
        // Only the file name part of the typed text is used, so the file stays in Saves; an empty
        // field saves as ".json".
        path = Application.persistentDataPath + "/Saves/" + Path.GetFileName(inputField.text) + ".json";
        gameData.saveDataValues = createdObjects;
        DataManager.dInstance.SaveData(path,gameData);
    }
    /// <summary>
    /// Switches to the load screen.
    /// </summary>
    public void ChooseGameLoad()
    {
        foreach (GameObject game in tempObjects)
        {
            Destroy(game);
        }
        gameData.saveDataValues = null;
        tempObjects.Clear();
        LoadMenu.SetActive(true);
        MainUI.SetActive(false);
        BackButton.SetActive(false);
        SaveMenu.SetActive(false);

    }
    /// <summary>
    /// Called from the dropdown menu in the LoadMenu.
    /// Loads the selected level and spawns all of the stored values.
    /// </summary>
    /// <param name="fileName">the name of the level to load</param>
    public void LoadGame(string fileName)
    {
        LoadMenu.SetActive(false);
        MainUI.SetActive(false);
        BackButton.SetActive(true);
        SaveMenu.SetActive(false);
        Debug.Log(fileName);
        string path = Application.persistentDataPath + "/Saves/" + fileName + ".json";
        // The board from the file is skipped; a fresh board is always made here, and loaded pieces
        // are placed at their saved positions.
        gameData = DataManager.dInstance.LoadData(path);
        // Unlike CreateGame, this board is not parented under parentObject.
        GameObject board = Instantiate(boardPrefab);
        board.layer = 20;
        board.GetComponent<GyroRotate>().gravityScale = 100;
        tempObjects.Add(board);
        // Entries are kept in step with tempObjects, so a later save keeps the loaded pieces.
        createdObjects = new List<SaveData>();
        createdObjects.Add(new SaveData("Board", new VectorStruct(board.transform.position)));
        board.transform.localScale *= 1000;
        GameObject obj;

        for (int i = 0; i < gameData.saveDataValues.Count; i++)
        {

            switch (gameData.saveDataValues[i].ID)
            {
                case "Board":
                    break;
                case "Ball":
                    obj = Instantiate(ballPrefab, new Vector3(gameData.saveDataValues[i].position.x, gameData.saveDataValues[i].position.y, gameData.saveDataValues[i].position.z), new Quaternion(0, 0, 0, 0));
                    obj.transform.parent = parentObject.transform;
                    obj.tag = "created";
                    Camera.main.transform.position = new Vector3(0, 8000, 0);
                    tempObjects.Add(obj);
                    createdObjects.Add(gameData.saveDataValues[i]);
                    break;
                case "Pill":
                    obj = Instantiate(pillPrefab, new Vector3(gameData.saveDataValues[i].position.x, gameData.saveDataValues[i].position.y, gameData.saveDataValues[i].position.z), new Quaternion(0, 0, 0, 0));
                    obj.transform.parent = parentObject.transform;
                    obj.tag = "created";
                    tempObjects.Add(obj);
                    createdObjects.Add(gameData.saveDataValues[i]);
                    Camera.main.transform.position = new Vector3(0, 8000, 0);
                    break;
                case "Hole":
                    obj = Instantiate(holePrefab, new Vector3(gameData.saveDataValues[i].position.x, gameData.saveDataValues[i].position.y, gameData.saveDataValues[i].position.z), new Quaternion(0, 0, 0, 0));
                    obj.transform.parent = parentObject.transform;
                    obj.tag = "created";
                    tempObjects.Add(obj);
                    createdObjects.Add(gameData.saveDataValues[i]);
                    Camera.main.transform.position = new Vector3(0, 8000, 0);
                    break;
                default:
                    break;
            }
        }
    }
    private void GetBackgroundImages()
    {
        // This reads a project folder path relative to the working directory, which exists in the
        // editor and not in a built player, where none is listed; the names are later loaded
        // through Resources.
        DirectoryInfo dir = new DirectoryInfo("Assets/Resources/BackgroundImages");
        FileInfo[] info = dir.Exists ? dir.GetFiles("*.*") : new FileInfo[0];
        foreach (FileInfo f in info)
        {
            // Unity writes a .meta file beside each asset; these are skipped so only images become
            // options.
            if (f.Extension != ".meta")
            {
                backgroundImages.Add(f.Name);
            }


        }

        backgroundSelector.AddOptions(backgroundImages);

    }
    private void CreateBackground()
    {
        if (backgroundImages.Count == 0)
        {
            return;
        }
        int selectedValue = backgroundSelector.value;
        // The dropdown index matches the list order because the options were added from this same
        // list.
        string textureToUse = backgroundImages[selectedValue];
        textureToUse = Path.GetFileNameWithoutExtension(textureToUse);
        textureToUse = "BackgroundImages/" + textureToUse;
        Texture texture = Resources.Load(textureToUse) as Texture;
        // Expects the board as the first child of parentObject and its sixth child as the surface
        // to texture.
        Transform child = GameObject.Find("parentObject").transform.GetChild(0).transform.GetChild(5);
        child.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", texture);
    }
}
