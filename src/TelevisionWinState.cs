using UnityEngine;

public class TelevisionWinState : MonoBehaviour
{
    private GameObject[] pieces;
    private GameObject goalPiece;
    // Start is called before the first frame update
    void Start()
    {
        pieces = GameObject.FindGameObjectsWithTag("Ball");
    }

    // Decided to hardcode what piece goes where because it will make this easier and be faster
    // We would have to account for all 6 rotations we set, so this will just be accurate
    public void RunWinState()
    {
        // goalPiece is a field that isn't cleared per piece, so an unlisted type reuses the
        // previous piece's goal.
        foreach(GameObject go in pieces)
        {
            // Each type maps to the object named "<type> Goal", looked up by name for every piece.
            switch (go.GetComponent<BallType>().type)
            {
                case "SE":
                    {
                        goalPiece = GameObject.Find("SE Goal");
                        break;
                    }
                case "S":
                    {
                        goalPiece = GameObject.Find("S Goal");
                        break;
                    }
                case "SW":
                    {
                        goalPiece = GameObject.Find("SW Goal");
                        break;
                    }
                case "NE":
                    {
                        goalPiece = GameObject.Find("NE Goal");
                        break;
                    }
                case "N":
                    {
                        goalPiece = GameObject.Find("N Goal");
                        break;
                    }
                case "NW":
                    {
                        goalPiece = GameObject.Find("NW Goal");
                        break;
                    }
            }
            // Only x and z come from the goal; y is fixed at 0.5 and rotation is cleared.
            go.transform.position = new Vector3(goalPiece.transform.position.x, 0.5f, goalPiece.transform.position.z);
            go.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }
}
