using UnityEngine;
using UnityEngine.UI;
public class GetInfo_BackUp : MonoBehaviour {
    
    public TextAsset[] descriptions;
    public TextAsset[] dates;
    public GameObject infoText;
    public GameObject infoDate;
    public GameObject infoScreen;
    private int prevGoal;
    private int currGoal;
    public MenuInfo menu;
	// Use this for initialization
	void Start () {
        Debug.Log("On");
        ChangeDesc(0);
		
	}
	
	// Update is called once per frame
	void Update () {
        currGoal = OpenGames.mainMenuGoal;
        if (currGoal != prevGoal)
        {
            ChangeDesc(currGoal);
        }
        prevGoal = currGoal;
	}
    void ChangeDesc(int goal)
    {
        int count = 0;
        for (int i = 0; i < menu.packs.Count; i++)
        {
           
            for (int j = 0; j < menu.packs[i].gameInfos.Count; j++)
            {
                // Pack titles count too, as in the dropdown list: title 0, its puzzles 1 to n, the
                // next title n + 1. A title's goal matches no puzzle and leaves the text unchanged.
                count += 1;
                if (count == goal)
                {
                    infoDate.GetComponent<Text>().text = menu.packs[i].gameInfos[j].date.text;
                    infoText.GetComponent<Text>().text = menu.packs[i].gameInfos[j].description.text;
                }
            }
            count += 1;
        }
        // Height grows with text length: 1.88 per character plus 320, for example 100 characters
        // gives 508.
        infoText.GetComponent<RectTransform>().sizeDelta = new Vector2(383, 1.88f * infoText.GetComponent<Text>().text.Length + 320);
        // Moves the box down by half its height so its top stays in place as it grows.
        infoText.GetComponent<RectTransform>().transform.position = new Vector3(infoText.GetComponent<RectTransform>().transform.position.x, -infoText.GetComponent<RectTransform>().sizeDelta.y / 2, 0);
    }
}
