using UnityEngine;

/// <summary>
/// Hides this button once pack 7 is purchased; it never shows itself again.
/// </summary>
public class BuyAllButtonDisappear : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.control.pack7Purchased == true)
        {
            gameObject.SetActive(false);
        }
    }
}
