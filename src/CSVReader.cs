using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills title, year and info texts from a tab-separated sheet, one row per panel index.
/// </summary>
public class CSVReader : MonoBehaviour {

    public TextAsset spreadsheet;
    private string[] fullFile;

    private string[] panelValues;

    private string[][] panelCollection;

    public Text[] titleCollection;
    public Text[] yearCollection;
    public Text[] infoCollection;

    string[] splitFile = new string[] { "\r\n", "\r", "\n" };//split line by line
    char[] splitLine = new char[] { '\t' }; //split in between tabs
    // Use this for initialization
    void Start () {
        // Each of the three line endings is a separator, and StringSplitOptions.None keeps empty
        // lines, so every row needs its own panel index.
        fullFile = spreadsheet.text.Split(splitFile, System.StringSplitOptions.None);

        for (int i = 0; i < fullFile.Length; i++)
        {
            panelValues = fullFile[i].Split(splitLine, System.StringSplitOptions.None);

            for (int j = 0; j < panelValues.Length; j++)
            {
                if (j == 0)//this is the panel title
                {
                    titleCollection[i].text = panelValues[j];
                }
                else if (j == 1)//this is the panel year
                {
                    yearCollection[i].text = panelValues[j];
                }
                else if (string.IsNullOrEmpty(infoCollection[i].text)) //this is the panel answer string
                {
                    infoCollection[i].text = panelValues[j];
                }
                else //otherwise it is more info text, a second paragraph
                {
                    // Two newlines separate paragraphs, e.g. "a" then "b" gives "a\n\nb".
                    infoCollection[i].text += "\n\n" + panelValues[j];
                }
            }
        }
    }

    public void OpenMoreInfo()
    {
        Application.OpenURL("www.google.com");
    }
}
