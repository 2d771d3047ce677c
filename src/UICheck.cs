/*
 * Keeps one persistent UI object across scene loads and renames it. A duplicate unhooks its own
 * UI_Activator from scene-load events before it destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UICheck : MonoBehaviour {

	public static UICheck singletonUI;

	// Use this for initialization
	void Awake () {
		if (singletonUI != null && singletonUI != this) {
			// Without this, the destroyed duplicate's handler would stay subscribed and keep
			// running on every later load.
			SceneManager.sceneLoaded -= gameObject.GetComponent<UI_Activator>().ActiveCheck;
			Destroy (gameObject);
		} else {
            singletonUI = this;
            DontDestroyOnLoad(gameObject);
            gameObject.name = "UniversalUI";
        }
	}
	
}
