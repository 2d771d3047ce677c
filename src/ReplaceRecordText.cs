/*
 * At Start, sets a label for one pack entry from partOfPack and the matching GameControl purchase
 * flag. A pack not yet bought shows its pack name at x 0 with child 0 hidden. A bought pack shows
 * "Best Time:" at x -110 with child 0 shown. The flags are read only here, so later changes to
 * them are not reflected by this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplaceRecordText : MonoBehaviour
{
    /// <summary>
    /// Chooses the case below, where 2 to 6 map to pack2Purchased through pack6Purchased.
    /// </summary>
    public int partOfPack;
    private Text text;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();

        // Any other value matches no case, leaving the label's scene text, child and position
        // untouched.
        switch (partOfPack)
        {
            case 2:
                // Both branches set the text, child 0's visibility and x, so either state fully
                // overwrites what the scene started with.
                if (!GameControl.control.pack2Purchased)
                {
                    text.text = "Meltdown Pack";
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    // Only x is chosen. y is read back from the current local position, and z is
                    // set to 0.
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.GetComponent<RectTransform>().localPosition.y, 0);
                }
                else
                {
                    text.text = "Best Time:";
                    // Purchased packs sit at x -110, 110 units left of the locked position, at the
                    // same y.
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(-110, transform.GetComponent<RectTransform>().localPosition.y, 0);
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
            // Cases 3 to 6 repeat case 2 step for step, differing only in the flag read and the
            // pack name shown.
            case 3:
                if (!GameControl.control.pack3Purchased)
                {
                    text.text = "Politics Pack";
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.GetComponent<RectTransform>().localPosition.y, 0);
                }
                else
                {
                    text.text = "Best Time:";
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(-110, transform.GetComponent<RectTransform>().localPosition.y, 0);
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
            case 4:
                if (!GameControl.control.pack4Purchased)
                {
                    text.text = "Hobbies Pack";
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.GetComponent<RectTransform>().localPosition.y, 0);
                }
                else
                {
                    text.text = "Best Time:";
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(-110, transform.GetComponent<RectTransform>().localPosition.y, 0);
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
            case 5:
                if (!GameControl.control.pack5Purchased)
                {
                    text.text = "Critters Pack";
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.GetComponent<RectTransform>().localPosition.y, 0);
                }
                else
                {
                    text.text = "Best Time:";
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(-110, transform.GetComponent<RectTransform>().localPosition.y, 0);
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
            case 6:
                if (!GameControl.control.pack6Purchased)
                {
                    text.text = "All Balls Pack";
                    gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(0, transform.GetComponent<RectTransform>().localPosition.y, 0);
                }
                else
                {
                    text.text = "Best Time:";
                    transform.GetComponent<RectTransform>().localPosition = new Vector3(-110, transform.GetComponent<RectTransform>().localPosition.y, 0);
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                break;
        }
    }
}
