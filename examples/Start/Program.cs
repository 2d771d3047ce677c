// Starts the game: plays the engine's part for the title scene, taps the title button once and
// prints the scene that this reaches. Records stay under persistentDataPath between runs, so the
// first start reaches CreditsAndInfo and a later one CompleteGameMenu. An optional argument names
// the folder to keep them in.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        if (args.Length > 0) Application.persistentDataPath = args[0];
        Button titleButton = null;
        Engine.SceneBuilder = scene =>
        {
            if (scene != "OMGTitle") return;
            new GameObject("GameControl").AddComponent<GameControl>();
            new GameObject("IAPManager").AddComponent<IAPManager>();
            var universalUI = new GameObject("UniversalUI");
            universalUI.AddComponent<OpenGames>();
            universalUI.AddComponent<UI_Activator>();
            universalUI.AddComponent<UICheck>();
            new GameObject("Layout").transform.SetParent(universalUI.transform);
            new GameObject("Layout (Flipped)").transform.SetParent(universalUI.transform);
            new GameObject("SceneControl").AddComponent<OpenGames>();
            var title = new GameObject("TitleButton");
            titleButton = title.AddComponent<Button>();
            var checkCredits = title.AddComponent<TitleButton>();
            titleButton.onClick.AddListener(checkCredits.CheckCreditsRead);
        };
        SceneManager.LoadScene("OMGTitle");
        Engine.Run(1);
        titleButton.onClick.Invoke();
        Engine.Run(1);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
    }
}
