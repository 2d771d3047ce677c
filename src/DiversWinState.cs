/*
 * WinState looks up the Ball-tagged objects at call time, with no caching in Start, and acts only
 * when exactly four are found, placing each by search index at a fixed point at height -1.72 and
 * making it kinematic so physics no longer moves it.
 */
using UnityEngine;

public class DiversWinState : MonoBehaviour
{
    private GameObject[] objs;

    public void WinState()
    {
        objs = GameObject.FindGameObjectsWithTag("Ball");

        // Any other count leaves every ball where it is.
        if (objs.Length == 4)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        objs[i].transform.position = new Vector3(-0.49f, -1.72f, -7.72f);
                        break;
                    
                    case 1:
                        objs[i].transform.position = new Vector3(-7.16f, -1.72f, 0.69f);
                        break;
                    
                    case 2:
                        objs[i].transform.position = new Vector3(-0.69f, -1.72f, 9f);
                        break;
                    
                    case 3:
                        objs[i].transform.position = new Vector3(6.2f, -1.72f, 0.59f);
                        break;

                    default:
                        break;
                }
                objs[i].GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }
}
