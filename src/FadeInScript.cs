using UnityEngine;

/// <summary>
/// Fades in every child CanvasRenderer from transparent each time this object is enabled.
/// </summary>
public class FadeInScript : MonoBehaviour {

    //this list of things is only {text, level name, more info link, Y, N}; 5 things that can show up that are in the prefab new victory screen
    private CanvasRenderer[] victoryUIElements;
    private float[] alphaValues;
    private float speed;

    void OnEnable() {
        // Children are found in hierarchy order, so element 0 fades at 1.0 per second, 1 to 4 at
        // 0.5, the rest at 0.1.
        victoryUIElements = GetComponentsInChildren<CanvasRenderer>();

        foreach(CanvasRenderer ob in victoryUIElements)
        {
            ob.SetAlpha(0);
        }

        // New array starts all alphas at 0, matching the SetAlpha(0) above.
        alphaValues = new float[victoryUIElements.Length];
    }

    void Update()
    {
        for(int i = 0; i < alphaValues.Length; i++)
        {
            if(alphaValues[i] < 1 )
            {
                switch(i)
                {
                    case 0: //changeable text
                        speed = 1.0f;
                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        speed = 0.5f;
                        break;
                    default:
                        speed = 0.1f;
                        break;
                }

                //change the victory ui transparency to match
                if (victoryUIElements[i].GetAlpha() <= 1)
                {
                    
                    // The last step can overshoot, e.g. 0.98 plus 0.05 gives 1.03; alpha is not
                    // clamped to 1.
                    alphaValues[i] += speed * Time.deltaTime;
                    victoryUIElements[i].SetAlpha(alphaValues[i]);
                }
            }
        }
    }
}
