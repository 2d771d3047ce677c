using UnityEngine;

/// <summary>
/// Hides this arrow whenever the current goal index is listed in disappearOn.
/// </summary>
public class ArrowEnds : MonoBehaviour
{

    public int[] disappearOn;
    public bool isReturnButton;
    int currGoal;
    public int[] otherArrowDisappear;

    public GameObject otherArrow;

    // Update is called once per frame
    void Update()
    {
        // Return buttons follow OpenGames.goal, others follow OpenGames.mainMenuGoal.
        if (isReturnButton)
        { currGoal = OpenGames.goal; }
        else
        { currGoal = OpenGames.mainMenuGoal; }

        // Shown first each frame so a match below hides it only for the current goal. Once hidden
        // it no longer runs; the arrow that names it as otherArrow shows it again.
        gameObject.SetActive(true);
        foreach (int i in disappearOn)
        {
            if (currGoal == i)
            {
                gameObject.SetActive(false);
            }
        }

        if (otherArrow != null)
        {
            // The other arrow is shown only when the goal is none of those it disappears on.
            if (System.Array.IndexOf(otherArrowDisappear, currGoal) < 0)
            {
                otherArrow.SetActive(true);
            }
        }
    }
}
