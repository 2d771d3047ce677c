using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RecordsTests : GameTest
{
    [Fact]
    public void RecordsSavedByOneGameControlAreReadByTheNextStart()
    {
        Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>());
        GameControl.control.Reset();
        GameControl.control.BestNiagaraTime = 42.5f;
        GameControl.control.readCredits = true;
        GameControl.control.pack3Purchased = true;
        GameControl.control.Save();

        Engine.Reset();
        Application.persistentDataPath = dataPath;
        GameControl.control = null;
        Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>());

        Assert.Equal(42.5f, GameControl.control.BestNiagaraTime);
        Assert.True(GameControl.control.readCredits);
        Assert.True(GameControl.control.pack3Purchased);
        Assert.Equal(3599.999f, GameControl.control.BestAmericanWayTime);
    }
}
