/*
 * Moves two red beans and two black beans, assigned in the inspector, to fixed positions and
 * rotations. Each array must hold at least two entries.
 */
using UnityEngine;

public class JuggleWinState : MonoBehaviour
{
    public GameObject[] redBeans;
    public GameObject[] blackBeans;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void RunWinState()
    {
        // All four placements are hard-coded world coordinates and Euler angles. They do not track
        // any goal object, so moving the scene layout means editing these values.
        redBeans[0].transform.position = new Vector3(-3.4f, 0.2f, 3.3f);
        redBeans[0].transform.eulerAngles = new Vector3(80, 58, 90);
        redBeans[1].transform.position = new Vector3(3.8f, 0.2f, -0.5f);
        redBeans[1].transform.eulerAngles = new Vector3(230, 140, 90);
        blackBeans[0].transform.position = new Vector3(-4f, 0.2f, -2.3f);
        blackBeans[0].transform.eulerAngles = new Vector3(212, 134, 90);
        blackBeans[1].transform.position = new Vector3(3, 0.2f, 4.5f);
        blackBeans[1].transform.eulerAngles = new Vector3(236, 67, 90);
    }
}
