using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuLoading : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
       // BackButton
       GameObject BackButton = GameObject.Find("Main Menu Back");
        // Expects an object named "Main Menu Back" with a Button in its children in every scene
        // that uses this.
        BackButton.GetComponentInChildren<Button>().onClick.AddListener(() =>
        {
            LoadLevel();

        });
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void LoadLevel()
    {
        SceneManager.LoadSceneAsync("MainMenu");
    }
}
