/*
 * Moves the scene's named rigidbodies to fixed coordinates, one per colour name.
 */
using UnityEngine;

public class PinURingitWinState : MonoBehaviour
{
    private Rigidbody[] rbs;
    // Start is called before the first frame update
    void Start()
    {
        // This collects every Rigidbody in the scene at Start, whatever its tag, so objects added
        // later are not seen.
        rbs = FindObjectsOfType<Rigidbody>();
    }
    public void RunWinState()
    {
        foreach (Rigidbody rb in rbs)
        {
            // The GameObject name is matched exactly against five colour names. Any body with
            // another name is left untouched, and only the position is changed.
            switch (rb.gameObject.name)
            {
                case "Red":
                    {
                        rb.transform.position = new Vector3(7.61f, -1.72f, 6.45f);
                        break;
                    }
                case "Yellow":
                    {
                        rb.transform.position = new Vector3(-0.59f, -1.43f, -0.4f);
                        break;
                    }
                case "Green":
                    {
                        rb.transform.position = new Vector3(-8.39f, -1.43f, -8.42f);
                        break;
                    }
                case "Blue":
                    {
                        rb.transform.position = new Vector3(-8.68f, -1.72f, 6.99f);
                        break;
                    }
                case "Wine":
                    {
                        rb.transform.position = new Vector3(8.15f, -1.72f, -8.17f);
                        break;
                    }
            }
        }
    }
}
