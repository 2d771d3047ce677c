using UnityEngine;

public class ToggleDropDown : MonoBehaviour {
    private bool active;

	// Use this for initialization
	void Start () {
        active = false;
	}
	
    /// <summary>
    /// Start sets the flag to false without hiding the object, so if it begins active the first
    /// call hides nothing.
    /// </summary>
    public void ToggleMenu()
    {
        active = !active;
        gameObject.SetActive(active);
    }
}
