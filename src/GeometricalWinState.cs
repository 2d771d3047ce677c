/*
 * Start sorts the Goal-tagged objects into five fields by their GoalCollider type, and RunWinState
 * moves each Ball-tagged shape to the goal matching its BallType type, at height 0.6 with the
 * goal's x and z and a fixed turn about y. Shapes and goals with other types are skipped.
 */
using UnityEngine;

public class GeometricalWinState : MonoBehaviour
{
    GameObject[] shapes;
    GameObject[] goals;
    /// <summary>
    /// One goal per shape type; if two goals share a type, the one found last wins, and a type with
    /// no goal stays null.
    /// </summary>
    GameObject cGoal, triGoal, squareGoal, starGoal, hexGoal;

    // Start is called before the first frame update
    void Start()
    {
        shapes = GameObject.FindGameObjectsWithTag("Ball");
        goals = GameObject.FindGameObjectsWithTag("Goal");

        foreach (GameObject goal in goals)
        {
            // Every Goal-tagged object must carry a GoalCollider.
            switch (goal.GetComponent<GoalCollider>().type)
            {
                case "Circle":
                    cGoal = goal;
                    break;
                case "Triangle":
                    triGoal = goal;
                    break;
                case "Star":
                    starGoal = goal;
                    break;
                case "Square":
                    squareGoal = goal;
                    break;
                case "Hexagon":
                    hexGoal = goal;
                    break;
            }
        }
    }

    public void RunWinState()
    {
        foreach (GameObject shape in shapes)
        {
            switch (shape.GetComponent<BallType>().type)
            {
                case "Circle":
                    shape.transform.position = new Vector3(cGoal.transform.position.x, 0.6f, cGoal.transform.position.z);
                    shape.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    break;
                case "Triangle":
                    shape.transform.position = new Vector3(triGoal.transform.position.x, 0.6f, triGoal.transform.position.z);
                    // Triangles turn 90 degrees about y and hexagons 30; circles and squares keep
                    // zero rotation.
                    shape.transform.eulerAngles = new Vector3(0f, 90f, 0f);
                    break;
                // The star's parent is moved and turned instead of the star, so the whole parent
                // with its children follows; the star must have a parent.
                case "Star":
                    // Special case for Star
                    shape.transform.parent.position = new Vector3(starGoal.transform.position.x, 0.6f, starGoal.transform.position.z);
                    shape.transform.parent.eulerAngles = new Vector3(0f, 30f, 0f);
                    break;
                case "Square":
                    shape.transform.position = new Vector3(squareGoal.transform.position.x, 0.6f, squareGoal.transform.position.z);
                    shape.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    break;
                case "Hexagon":
                    shape.transform.position = new Vector3(hexGoal.transform.position.x, 0.6f, hexGoal.transform.position.z);
                    shape.transform.eulerAngles = new Vector3(0f, 30f, 0f);
                    break;
            }
        }
    }
}
