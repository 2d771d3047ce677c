/*
 * Fades in every CanvasRenderer under this object and steps a child Text through a countdown from
 * Start, then destroys the whole object four seconds later. Alphas begin at zero in Start, and
 * each frame Update applies the shared fadeValue to every renderer.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownScript : MonoBehaviour {

    CanvasRenderer[] uiElements;
    float fadeValue;
    public Text text;
    float startTime;
    GyroRotate gyroRotate;

	// Use this for initialization
	void Start () {
        startTime = Time.time;
        uiElements = GetComponentsInChildren<CanvasRenderer>();
        text = GetComponentInChildren<Text>();
        gyroRotate = FindObjectOfType<GyroRotate>();

        foreach (CanvasRenderer c in uiElements)
        {
            c.SetAlpha(0.0f);
        }
        fadeValue = 0.0f;
    }

    // Update is called once per frame
    void Update () {
        if (fadeValue < 1.0f)
        {
            // Adds 0.02 per frame, so the fade takes about 50 frames, and its duration depends on
            // the frame rate.
            fadeValue += 0.02f;
        }
        // The checks are not exclusive. After three seconds all three assignments run each frame
        // and the last one wins, so the text always shows the latest threshold passed.
        if (Time.time >= startTime + 1.0f)
        {
            text.text = "2";
        }
        if (Time.time >= startTime + 2.0f)
        {
            text.text = "1";
        }
        if (Time.time >= startTime + 3.0f)
        {
            text.text = "GO!";
        }
        if (Time.time >= startTime + 4.0f)
        {
            Destroy(gameObject);
        }

        foreach (CanvasRenderer c in uiElements)
        {
            c.SetAlpha(fadeValue);
        }
    }
}
