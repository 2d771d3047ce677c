/*
 * Hides the object named Instructions at start, then shows or hides it on each button click.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnableDisableInfo : MonoBehaviour {

	public GameObject target;
	public Button infoButton;

	// Use this for initialization
	void Start () {
		// This replaces any target set in the inspector, and Find only locates active objects.
		target = GameObject.Find ("Instructions");
		target.SetActive (false);
		infoButton.onClick.AddListener (Activate);
	}
	
	public void Activate(){
		target.SetActive (!target.activeSelf);
	}
}
