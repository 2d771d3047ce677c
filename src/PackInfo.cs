using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pack of the menu: its name and its puzzles in menu order.
/// </summary>
[System.Serializable]
public class PackInfo
{
    public string name;
    public List<GameInfo> gameInfos = new List<GameInfo>();
}

/// <summary>
/// One puzzle of a pack, with its date and description texts.
/// </summary>
[System.Serializable]
public class GameInfo
{
    public string name;
    public TextAsset date;
    public TextAsset description;
}
