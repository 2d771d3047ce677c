using UnityEngine;

public class LandscapeDisableScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Once hidden, the object stops updating, so it does not return when the device goes back
		// to portrait.
		if (Screen.orientation == ScreenOrientation.Landscape)
			gameObject.SetActive (false);
	}
}
