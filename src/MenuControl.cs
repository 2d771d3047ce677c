using UnityEngine;

using System.Collections.Generic;

public class MenuControl : MonoBehaviour
{
    // Reference to menu info, in inspector
    public MenuInfo menuInfo;

    // Current focus pack int
    [HideInInspector]
    public int focusIndex;


    // Last focus holder
    private static int lastFocusIndex;

    // List holding panels
    List<GameObject> gamePanels;

    void Awake()
    {
        // Set focus index
        focusIndex = 0;

        // Cycle through pack infos
        foreach (PackInfo pack in menuInfo.packs)
        {
        }
    }
    // Use this for initialization
    void Start()
    {   
    }

    void Update()
    {

    }
}
