/*
 * Gives the object a random orientation once at start, with each axis angle drawn between 0 and
 * 360 degrees.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RandomRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.transform.eulerAngles = new Vector3(UnityEngine.Random.value * 360, UnityEngine.Random.value * 360, UnityEngine.Random.value * 360);
	}
}
