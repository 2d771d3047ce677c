/*
 * SetPanelToZero sets the static OpenGames.goal to 0, and Start does nothing.
 */
using UnityEngine;

public class ResetPanel : MonoBehaviour {

    void Start () {

    }

	public void SetPanelToZero()
    {
        OpenGames.goal = 0;
    }
}
