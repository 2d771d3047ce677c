using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Each name must match a scene object with a Button child, or this call fails at startup.
        GameObject AeroRacerButton =  GameObject.Find("AeroRacer");
        GameObject BlackoutButton = GameObject.Find("Blackout");
        GameObject PigsInClover = GameObject.Find("PigsInClover");
        GameObject SlipperySlabs = GameObject.Find("SlipperySlabs");
        GameObject Niagara = GameObject.Find("Niagara");
        GameObject Rainbow = GameObject.Find ("Rainbow Puzzle");
        AeroRacerButton.GetComponentInChildren<Button>().onClick.AddListener(() => {
            LoadLevel("Aerorace");

        });
        BlackoutButton.GetComponentInChildren<Button>().onClick.AddListener(() => {
            LoadLevel("Blackout");

        });

        PigsInClover.GetComponentInChildren<Button>().onClick.AddListener(() => {
            LoadLevel("PigsInClover");

        });

        SlipperySlabs.GetComponentInChildren<Button>().onClick.AddListener(() => {
            LoadLevel("SlipperySlabs");

        });
        Niagara.GetComponentInChildren<Button>().onClick.AddListener(() => {
            // The button name and the scene name differ here and for AeroRacer and Rainbow, so each
            // scene name must match the build settings.
            LoadLevel("NiagaraPuzzle");

        });
        Rainbow.GetComponentInChildren<Button>().onClick.AddListener(() => {
            LoadLevel("RainbowPuzzle");
        });


    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void LoadLevel(string level)
    {
        Debug.Log("Loading level 1");
        // The load is asynchronous, so the current scene keeps running until the new one is ready.
        SceneManager.LoadSceneAsync(level);
    }
    
}
