using UnityEngine;

/// <summary>
/// Empty pattern for per-puzzle scripts, each exposing a public RunWinState.
/// </summary>
public class WinStateTemplate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void RunWinState()
    {

    }
}
