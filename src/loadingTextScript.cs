/*
 * Animates a "Loading" label and silences every AudioSource in the loaded scenes each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loadingTextScript : MonoBehaviour {

	private Text txt;
	private int counter;
	private AudioSource[] allAudioSources;

	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
		txt.text = "Loading...";
		counter = 0;
        // The source list is refreshed on every scene load, so sources in newly loaded scenes are
        // also stopped.
        SceneManager.sceneLoaded += OnSceneLoaded;
        UpdateAllSounds();
	}

    void OnSceneLoaded(Scene scene, LoadSceneMode lsm)
    {
        UpdateAllSounds();
    }

    void UpdateAllSounds()
    {
        allAudioSources = FindObjectsOfType<AudioSource> ();
    }
	
	// Update is called once per frame
	void Update () {
		counter++;
		// Counts frames, not time: one dot at 20, two at 40, and three at 60, which also resets
		// the cycle. The pace depends on the frame rate.
		if (counter == 20) {
			txt.text = "Loading.";
		}
		if (counter == 40) {
			txt.text = "Loading..";
		}
		if (counter == 60) {
			txt.text = "Loading...";
			counter = 0;
		}

		foreach (AudioSource source in allAudioSources) {
			// Unity's null check skips sources destroyed since the list was built.
			if (source && source.isPlaying)
				source.Stop ();
		}
	}
}
