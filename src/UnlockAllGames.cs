/*
 * Sets packs 2 through 6 all to purchased or all to not purchased on the shared GameControl, then
 * saves.
 */
using UnityEngine;

public class UnlockAllGames : MonoBehaviour
{
    public void Unlock()
    {
        GameControl.control.Pack2Purchased = true;
        GameControl.control.Pack3Purchased = true;
        GameControl.control.Pack4Purchased = true;
        GameControl.control.Pack5Purchased = true;
        GameControl.control.Pack6Purchased = true;
        // Save writes the flags, so the change lasts beyond this scene. Lock reverses it in the
        // same way.
        GameControl.control.Save();
    }
    public void Lock()
    {
        GameControl.control.Pack2Purchased = false;
        GameControl.control.Pack3Purchased = false;
        GameControl.control.Pack4Purchased = false;
        GameControl.control.Pack5Purchased = false;
        GameControl.control.Pack6Purchased = false;
        GameControl.control.Save();
    }
}
