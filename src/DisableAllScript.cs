/*
 * Collects this object and all of its descendants, including inactive ones, in Start, so that
 * DisableAll can later deactivate every one of them.
 */
using UnityEngine;

public class DisableAllScript : MonoBehaviour {

    private GameObject[] pictures;


    void Start()
    {
        // The array includes this object's own transform, so DisableAll also deactivates this
        // object.
        Transform[] components = GetComponentsInChildren<Transform>(true);

        pictures = new GameObject[components.Length];

        int i = 0;
        foreach( Transform component in components )
        {
            pictures[i] = component.gameObject;
            i++;
        }
    }

    void Update()
    {
        
    }

    public void DisableAll()
    {
        foreach(GameObject picture in pictures )
        {
            if(picture.activeSelf)
            {
                picture.SetActive(false);
            }
        }
    }

}
