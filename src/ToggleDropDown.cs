using UnityEngine;

public class ToggleDropDown : MonoBehaviour {
    private bool active;

	// Use this for initialization
	void Start () {
        active = gameObject.activeSelf;
	}
	
    /// <summary>
    /// Each call flips whether the object is shown.
    /// </summary>
    public void ToggleMenu()
    {
        active = !active;
        gameObject.SetActive(active);
    }
}
