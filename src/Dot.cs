/*
 * Shows dotOn or dotOff on this object's Image; the Image is fetched in Start, so On and Off
 * depend on Start having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dot : MonoBehaviour {

    public Sprite dotOn;
    public Sprite dotOff;
    public int index;

    private Image dot;

	// Use this for initialization
	void Start () {
        dot = this.GetComponent<Image>();
	}
	
    public void On()
    {
        dot.sprite = dotOn;
    }

    public void Off()
    {
        dot.sprite = dotOff;
    }
}
