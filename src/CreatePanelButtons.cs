using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one dropdown entry per panel, ordered by goalValue, and disables the entry for the
/// current goal.
/// </summary>
public class CreatePanelButtons : MonoBehaviour {

    //1. - gets the goal value index
    //2. - creates the dropdown prefab
    //3. - adds it to the list to swipe through text manually
    //4. - needs a dropdown value changed method to access the swipe script

    public GameObject panelChild;
    private GameObject[] buttonCollection;
    private SwipeScriptNEW swipeScriptAccess;

    public GameObject dropdownPrefab;
    public GameObject dropdownPackTitlePrefab;

    private PanelScript[] panelCollection;

    void Awake()
    {
        //gets all the panels into an array
        PanelScript[] panelCollection = new PanelScript[FindObjectsOfType<PanelScript>().Length];
        // goalValue values must be exactly 0..count-1 with no duplicates, or an index goes out of
        // range or a slot stays null.
        buttonCollection = new GameObject[panelCollection.Length];

        //places each panel at its goal value index
        foreach (PanelScript panel in FindObjectsOfType<PanelScript>())
        {
            int i = panel.goalValue;
            panelCollection[i] = panel;
        }

        swipeScriptAccess = FindObjectOfType<SwipeScriptNEW>();

        // Title panels get a prefab with no click listener, so they only label a pack.
        foreach (PanelScript panel in panelCollection)
        {
            if (panel.isTitlePanel)
            {
                //create the prefab, add the value
                GameObject newDropdown = Instantiate(dropdownPackTitlePrefab, panelChild.transform);
                newDropdown.GetComponentInChildren<Text>().text = panel.GetComponentInChildren<Text>().text;
                buttonCollection[panel.goalValue] = newDropdown;
            }
            else
            {
                //create the prefab, then add the onClick listener
                GameObject newDropdown = Instantiate(dropdownPrefab, panelChild.transform);
                newDropdown.GetComponentInChildren<Text>().text = panel.GetComponentInChildren<Text>().text;
                // The lambda captures the loop variable panel; in C# 5+ foreach gives each
                // iteration its own copy, so each button keeps its own goal.
                newDropdown.GetComponentInChildren<Text>().GetComponent<Button>().onClick.AddListener(() => { DropdownChangeGoal(panel.goalValue); });
                buttonCollection[panel.goalValue] = newDropdown;
            }
        }

        //keeps track of the current panel to disable it in the dropdown. must go after the dropdown instantiation
        OnGoalChange( OpenGames.mainMenuGoal, OpenGames.mainMenuGoal );
    }

    public void DropdownChangeGoal( int goalValue ) {

        swipeScriptAccess.ChangeGoal(goalValue);
    }

    /// <summary>
    /// Re-enables the previous goal's button before disabling the new one, so passing the same
    /// index leaves it disabled.
    /// </summary>
    public void OnGoalChange( int previousGoal, int newGoal ) {
        buttonCollection[previousGoal].GetComponentInChildren<Text>().GetComponent<Button>().interactable = true;
        buttonCollection[newGoal].GetComponentInChildren<Text>().GetComponent<Button>().interactable = false;
    }
}
