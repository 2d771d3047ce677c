/*
 * Moves each Ball-tagged tile to a fixed spot chosen by its BallType colour.
 */
using UnityEngine;

public class SlipperySlabsWinState : MonoBehaviour
{
    private GameObject[] tiles;

    // Start is called before the first frame update
    void Start()
    {
        tiles = GameObject.FindGameObjectsWithTag("Ball");
    }

    public void RunWinState()
    {
        for (int i = 0; i < tiles.Length; i++)
        {
            // The four spots form a grid using two x values and two z values at the same height.
            // Tiles of the same type stack on one point, and any unlisted type stays put.
            switch (tiles[i].GetComponent<BallType>().type)
            {
                case "Green":
                    {
                        tiles[i].transform.position = new Vector3(1.87f, 0.28f, 1.24f);
                        break;
                    }
                case "Black":
                    {
                        tiles[i].transform.position = new Vector3(1.87f, 0.28f, -1.21f);
                        break;
                    }
                case "Blue":
                    {
                        tiles[i].transform.position = new Vector3(-1.25f, 0.28f, 1.24f);
                        break;
                    }
                case "Red":
                    {
                        tiles[i].transform.position = new Vector3(-1.25f, 0.28f, -1.21f);
                        break;
                    }
            }
        }
    }
}
