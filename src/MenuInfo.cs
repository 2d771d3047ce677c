using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The packs of puzzles listed in the game menu, an asset handed in by the scene.
/// </summary>
public class MenuInfo : ScriptableObject
{
    public List<PackInfo> packs = new List<PackInfo>();
}
