using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passing true includes inactive children, so hidden texts get the font too.
/// </summary>
public class FontConverterScript : MonoBehaviour {

    //On start, it sets every text ui component into the font that is passed in the inspector

    private Text[] textElements;
    public Font font;

    void Start() {

        textElements = this.GetComponentsInChildren<Text>(true);

        foreach(Text child in textElements)
        {
            child.font = font;
            // Style is reset to Normal, so bold or italic set on a text is lost.
            child.fontStyle = FontStyle.Normal;
        }
    }

    void Update()
    {

    }
}
