/*
 * Subscribes to every scene load and shows this shared UI only in game scenes, picking one of its
 * first two children from the scene's entry in OpenGames.loadScreenFlip. On each load it also
 * hides a loading screen object found by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Activator : MonoBehaviour {

    private OpenGames og;
    private InfoPressed infoPressed;
	// Use this for initialization
	void Awake () {
		SceneManager.sceneLoaded += ActiveCheck;
        og = GetComponent<OpenGames>();
        og.InitializeOrientationDictionary();
	}

    public void ActiveCheck (Scene scene, LoadSceneMode loadSceneMode) {
		if (scene.name == "OMGTitle" || scene.name == "CreditsAndInfo" || scene.name == "CompleteGameMenu")
			gameObject.SetActive (false);
		else {
			gameObject.SetActive (true);
			// The dictionary lookup throws if the scene name is missing, so every game scene needs
			// an entry. Each such scene also needs an InfoPressed object.
			bool usesFirstLayout = OpenGames.loadScreenFlip [scene.name] == 0;
			transform.GetChild (0).gameObject.SetActive (usesFirstLayout);
			transform.GetChild (1).gameObject.SetActive (!usesFirstLayout);
            infoPressed = FindObjectOfType<InfoPressed>();
            infoPressed.UpdateTarget();
		}

        og = FindObjectOfType<OpenGames>();

        // GameObject.Find only returns active objects. The horizontal screen is hidden if found,
        // otherwise the vertical one.
        GameObject go = GameObject.Find("LoadingScreen_hort");
        if (go)
        {
            go.SetActive(false);
        } else
        {
            go = GameObject.Find("LoadingScreen_vert");
            if (go)
            {
                go.SetActive(false);
            }
        }
    }
}
