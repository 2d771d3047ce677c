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

        // Shown first each frame so a match below hides it only for the current goal.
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
            foreach (int i in otherArrowDisappear)
            {
                
                if (currGoal != i)
                {
                    otherArrow.SetActive(true);
                }
            }
        }
    }
}
