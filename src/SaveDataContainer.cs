using System.Collections.Generic;

/// <summary>
/// The pieces of a saved level, as written to and read from its JSON file.
/// </summary>
[System.Serializable]
public class SaveDataContainer
{
    public List<SaveData> saveDataValues;
}
