/*
 * On the first press, marks the credits as read, saves, and opens the credits scene. Every later
 * press opens the game menu instead.
 */
using UnityEngine;

public class TitleButton : MonoBehaviour {

    public void CheckCreditsRead () {
		if (GameControl.control.readCredits == false) {
			GameControl.control.readCredits = true;
			GameControl.control.Save ();
			var og = FindObjectOfType<OpenGames>();
			og.SwitchScenes ("CreditsAndInfo");
		} else {
			var og = FindObjectOfType<OpenGames>();
			og.SwitchScenes ("CompleteGameMenu");
		}
	}
}
