/*
 * Places the named felt pieces and the mercury at fixed coordinates chosen by GameObject name.
 * Update is empty.
 */
using UnityEngine;

public class SpiderAndFlyWinState : MonoBehaviour
{
    private GameObject[] objs;
    // Start is called before the first frame update
    void Start()
    {
        objs = GameObject.FindGameObjectsWithTag("Ball");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void RunWinState()
    {
        foreach (GameObject go in objs)
        {
            // The name must match exactly. Mercury goes to the centre and the four felts to the
            // corners. Any Ball-tagged object with another name is not moved.
            switch (go.name)
            {
                case "RedFelt":
                    {
                        go.transform.position = new Vector3(5.28f, 0.42f, 4.94f);
                        break;
                    }
                case "BlueFelt":
                    {
                        go.transform.position = new Vector3(-5.03f, 0.42f, 4.85f);
                        break;
                    }
                case "BlackFelt":
                    {
                        go.transform.position = new Vector3(5.56f, 0.42f, -5.07f);
                        break;
                    }
                case "OrangeFelt":
                    {
                        go.transform.position = new Vector3(-4.83f, 0.42f, -5.52f);
                        break;
                    }
                case "Mercury":
                    {
                        go.transform.position = new Vector3(0, 0.42f, 0);
                        break;
                    }
            }
        }
    }
}
