/*
 * Shows the date and description for the goal index in OpenGames.mainMenuGoal, polling it each
 * frame and redrawing only when it changes. Goal 0 is drawn at start, and text assets are picked
 * from arrays indexed by goal.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class GetInfo : MonoBehaviour {

	public TextAsset[] descriptions;
	public TextAsset[] dates;
	public GameObject infoText, infoDate, infoScreen;
	private int prevGoal, currGoal;

	// Use this for initialization
	void Start () {
		Debug.Log ("On");
		ChangeDesc (0);
	}
	
	// Update is called once per frame
	void Update () {
		currGoal = OpenGames.mainMenuGoal;
		// prevGoal starts at 0, which matches the text drawn in Start, so no redraw happens until
		// the goal changes.
		if (currGoal != prevGoal) {
			ChangeDesc (currGoal);
		}
		prevGoal = currGoal;
	}
		
	void ChangeDesc(int goal){
		infoDate.GetComponent<Text> ().text = dates [goal].text;
		infoText.GetComponent<Text> ().text = descriptions [goal].text;
		// Height becomes the preferred text height but no less than 1000; for example, 600 gives
		// 1000 and 1500 gives 1500.
		infoText.GetComponent<RectTransform> ().sizeDelta = new Vector2 (infoText.GetComponent<RectTransform> ().sizeDelta.x, 
			infoText.GetComponent<Text> ().preferredHeight > 1000f ? infoText.GetComponent<Text> ().preferredHeight : 1000f);
		// Sets y to minus half the height just set; for example, a height of 1000 gives -500.
		infoText.GetComponent<RectTransform> ().transform.position = new Vector3(infoText.GetComponent<RectTransform>().transform.position.x, 
			(-1f * infoText.GetComponent<RectTransform>().sizeDelta.y) / 2f, 0f);
	}
}
