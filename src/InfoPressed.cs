using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The universal UI's info button: shows and hides the loaded puzzle's instructions.
/// </summary>
public class InfoPressed : MonoBehaviour
{
    public GameObject target;
    public Button infoButton;

    void Start()
    {
        infoButton.onClick.AddListener(Activate);
    }

    /// <summary>
    /// Called by UI_Activator after each puzzle scene loads, since the instructions belong to that scene.
    /// </summary>
    public void UpdateTarget()
    {
        target = GameObject.Find("Instructions");
        if (target)
        {
            target.SetActive(false);
        }
    }

    public void Activate()
    {
        target.SetActive(!target.activeSelf);
    }
}
