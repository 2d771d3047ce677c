/// <summary>
/// One piece of a saved level: what it is and where it stands.
/// </summary>
[System.Serializable]
public class SaveData
{
    public string ID;
    public VectorStruct position;

    public SaveData(string ID, VectorStruct position)
    {
        this.ID = ID;
        this.position = position;
    }
}
