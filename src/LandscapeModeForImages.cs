/*
 * Each frame, sets the object's x and y scale to landscapeWidth and landscapeHeight in landscape
 * orientation, and back to the scale recorded at Start in portrait, keeping z; other orientations
 * leave the scale unchanged.
 */
using UnityEngine;

public class LandscapeModeForImages : MonoBehaviour 
{
	public float landscapeWidth, landscapeHeight;
	private float originalWidth, originalHeight;


	// Use this for initialization
	void Start () 
	{
		originalWidth = transform.localScale.x;
		originalHeight = transform.localScale.y;
	}

	// Update is called once per frame
	void Update () 
	{
		if (Screen.orientation == ScreenOrientation.Landscape) 
		{
			transform.localScale = new Vector3 (landscapeWidth, landscapeHeight, transform.localScale.z);
		} 
		else if(Screen.orientation == ScreenOrientation.Portrait)
		{
			transform.localScale = new Vector3 (originalWidth, originalHeight, transform.localScale.z);
		}
	}
}
