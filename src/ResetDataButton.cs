/*
 * Hides itself unless GameControl.control.readCredits is true; otherwise it locates a GameControl
 * and forwards Reset presses to it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ResetDataButton : MonoBehaviour
{

	public GameControl control;

	void Start ()
	{

		if (!GameControl.control.readCredits) {
			gameObject.SetActive (false);
		} else {
			control = FindObjectOfType<GameControl> ();
		}


	}



	public void Reset ()
	{
		control.Reset ();

	}




// Update is called once per frame
	void Update ()
    {



    }
}
