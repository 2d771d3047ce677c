/*
 * Keeps a single DataManager, where any later instance destroys its own object, and reads or
 * writes a SaveDataContainer as JSON text in a file.
 */
using UnityEngine;
using System.IO;


public class DataManager : MonoBehaviour {
	public static DataManager dInstance;
    [HideInInspector]
    public SaveDataContainer gameData;

    void Awake()
    {
        if (dInstance == null)
        {
            dInstance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public SaveDataContainer LoadData(string fileName)
    {
        if (File.Exists(fileName))
        {
            var fileContents = File.ReadAllText(fileName);
            gameData = JsonUtility.FromJson<SaveDataContainer>(fileContents);
        }
        // If the file is missing, whatever gameData already held is returned unchanged.
        return gameData;
    }

    public void SaveData(string fileName, SaveDataContainer gameData)
    {
        // Serializes the argument, which hides the gameData field, so this method leaves that
        // field as it was.
        string data = JsonUtility.ToJson(gameData);
        File.WriteAllText(fileName, data);
    }
}
