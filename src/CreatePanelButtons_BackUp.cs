/*
 * Builds a button list from the menu's packs, one title button per pack followed by one per game,
 * and stores them in buttonCollection in that order so a list index doubles as a goal number. Game
 * buttons pass their index to the scene's SwipeScriptNEW. OnGoalChange greys out the current
 * goal's button and re-enables the previous one, so it needs the array that Start creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class CreatePanelButtons_BackUp : MonoBehaviour {
    public GameObject panelChild;
    private GameObject[] buttonCollection;
    private SwipeScriptNEW swipeScriptAccess;
    public GameObject dropdownPrefab;
    public GameObject dropdownPackTitlePrefab;
    public MenuInfo menu;
    private int gameListSize;
    private int count = 0;
	// Use this for initialization
	void Start () {
        // The array gets one slot per pack plus one per game. Packs with 2 and 3 games give 7
        // slots: title 0, games 1 and 2, title 3, games 4 to 6.
        for (int i = 0; i < menu.packs.Count; i++)
        {
            gameListSize += 1;
            for (int j = 0; j < menu.packs[i].gameInfos.Count; j++)
            {
                gameListSize += 1;
            }
        }
        PanelScript[] panels = new PanelScript[gameListSize];
        buttonCollection = new GameObject[gameListSize];

        swipeScriptAccess = FindObjectOfType<SwipeScriptNEW>();
        for (int i = 0; i < menu.packs.Count;i++)
        {
            GameObject packTitleButton = Instantiate(dropdownPackTitlePrefab, panelChild.transform);
            packTitleButton.GetComponentInChildren<Text>().text = menu.packs[i].name;
            buttonCollection[count] = packTitleButton;
            count++;
            for (int j = 0; j < menu.packs[i].gameInfos.Count; j++)
            {

                GameObject gameButton = Instantiate(dropdownPrefab, panelChild.transform);
                gameButton.GetComponentInChildren<Text>().text = menu.packs[i].gameInfos[j].name;
                // count is copied so that each listener keeps its own index, not the value count
                // holds once the loops end.
                int goalIndex = count;
                gameButton.GetComponentInChildren<Text>().GetComponent<Button>().onClick.AddListener(() => {
                    DropdownChangeGoal(goalIndex);
                });
                buttonCollection[count] = gameButton;
                count++;

            }
        }
        OnGoalChange(OpenGames.mainMenuGoal, OpenGames.mainMenuGoal);


    
    }
    public void DropdownChangeGoal(int goalValue)
    {
        swipeScriptAccess.ChangeGoal(goalValue);

    }
    public void OnGoalChange(int previousGoal, int newGoal)
    {
        // When both goals are equal, as in the call from Start, the second line wins and that
        // button stays disabled.
        buttonCollection[previousGoal].GetComponentInChildren<Text>().GetComponent<Button>().interactable = true;
        buttonCollection[newGoal].GetComponentInChildren<Text>().GetComponent<Button>().interactable = false;

    }
}
