/*
 * Ends a two-stage goal puzzle and shows the victory screen. Start gathers every GoalCollider in
 * the scene and sorts each into stage one or stage two by its GoalStage value. Update first waits
 * until every stage-one goal is occupied, and only after that checks the stage-two goals. When all
 * stage-two goals are filled, it records the elapsed time on the victory screen's info text, shows
 * that screen and disables itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiscussGoalCheck : MonoBehaviour
{
    private GoalCollider[] goals;
    public bool stageMet;
    public bool win;
    private List<GoalCollider> stage1 = new List<GoalCollider>();
    private List<GoalCollider> stage2 = new List<GoalCollider>();
    private GameObject victoryScreen;
    private GameObject infoText;
    private float startTime;
    private GameObject universalUI;
    void Start()
    {
        goals = FindObjectsOfType<GoalCollider>();
        win = false;
        
        foreach(GoalCollider go in goals)
        {
            // Every GoalCollider must have a GoalStage. A stage of exactly 0 means stage one, and
            // any other value, fractional ones included, means stage two.
            if(go.gameObject.GetComponent<GoalStage>().stage == 0)
            {
                stage1.Add(go);
            }
            else
            {
                stage2.Add(go);
            }
        }
        startTime = Time.time;
        universalUI = GameObject.Find("UniversalUI");
    }

    // Update is called once per frame
    void Update()
    {
        if (!win)
        {
            if (!stageMet)
            {
                // Assume the stage is met, then clear the flag for any unoccupied goal. With an
                // empty stage1 this passes on the first frame. Nothing here resets stageMet, so
                // once it is true only stage two is checked.
                stageMet = true;
                foreach (GoalCollider go in stage1)
                {
                    if (!go.isInGoal)
                    {
                        stageMet = false;
                    }
                }
            }
            else
            {
                win = true;
                foreach (GoalCollider go in stage2)
                {
                    if (!go.isInGoal)
                    {
                        win = false;
                    }
                }
                if(win == true)
                {
                    float endTime = Time.time - startTime;
                    // The victory screen is reached by fixed child indices under UniversalUI, so
                    // reordering those children breaks this lookup.
                    victoryScreen = universalUI.transform.GetChild(0).GetChild(5).gameObject;
                    infoText = victoryScreen.transform.GetChild(2).gameObject;
                    infoText.GetComponent<GetPuzzleNameScript>().record = endTime;
                    victoryScreen.SetActive(true);
                    // Disabling the component stops Update, so the time is recorded and the screen
                    // shown only once.
                    this.enabled = false;
                }
            }
        }
    }
}
