/*
 * Lays out the domino and seven large balls in a fixed arrangement by name. It also lifts the
 * domino goal out of the way for a moment while Update keeps easing that goal back to where it
 * started.
 */
using UnityEngine;

public class LuckySevenWinState : MonoBehaviour
{
    private GameObject[] objs;
    public GameObject dominoGoal;
    private Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {
        objs = GameObject.FindGameObjectsWithTag("Ball");
        // pos records the goal's starting position, which Update keeps returning it to.
        pos = dominoGoal.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // This moves the goal at most 300 units per second toward pos. After RunWinState lifts it
        // to y=100, it is back in about 100 / 300 ≈ 0.33 seconds.
        dominoGoal.transform.position =
            Vector3.MoveTowards(dominoGoal.transform.position, pos, 300 * Time.deltaTime);
    }
    public void RunWinState()
    {
        // The goal is moved away first, presumably so the pieces can be placed without it in the
        // way. The code only shows the move itself.
        dominoGoal.transform.position = new Vector3(0, 100, 0);
        foreach (GameObject go in objs)
        {
            // Every Ball-tagged object needs a Rigidbody. Its velocity is cleared before placement
            // so it does not carry motion into the new position.
            go.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            // Names are matched exactly. A Ball-tagged object with any other name only has its
            // velocity cleared.
            switch (go.name)
            {
                case "Domino":
                    {
                        go.transform.position = new Vector3(0, 0.25f, 0);
                        go.transform.eulerAngles = new Vector3(0, 0, 0);
                        break;
                    }
                case "Ball (Large) (1)":
                    {
                        go.transform.position = new Vector3(-0.64f, 0.695f, -0.82f);
                        break;
                    }
                case "Ball (Large) (2)":
                    {
                        go.transform.position = new Vector3(-0.70f, 0.695f, 0.74f);
                        break;
                    }
                case "Ball (Large) (3)":
                    {
                        go.transform.position = new Vector3(0.62f, 0.695f, 0.78f);
                        break;
                    }
                case "Ball (Large) (4)":
                    {
                        go.transform.position = new Vector3(0.02f, 0.695f, -1.82f);
                        break;
                    }
                case "Ball (Large) (5)":
                    {
                        go.transform.position = new Vector3(0.8f, 0.695f, -2.52f);
                        break;
                    }
                case "Ball (Large) (6)":
                    {
                        go.transform.position = new Vector3(-0.77f, 0.695f, 2.31f);
                        break;
                    }
                case "Ball (Large) (7)":
                    {
                        go.transform.position = new Vector3(0.77f, 0.695f, 2.26f);
                        break;
                    }
            }
        }
    }
}
