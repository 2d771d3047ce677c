/*
 * Indexes every Dot by its own index field, so the indices must be unique and run from 0 to count
 * minus one. ChangeDot then turns the current dot off and the chosen dot on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DotManager : MonoBehaviour {

    private int currentIndex;
    private Dot[] dotCollection;

    void Start()
    {
        dotCollection = new Dot[FindObjectsOfType<Dot>().Length];
        foreach (Dot dot in FindObjectsOfType<Dot>())
        {
            int i = dot.index;
            dotCollection[i] = dot;
        }
        //page 1 always initially
        currentIndex = 0;
    }

    public void ChangeDot(int i)
    {
        // An index at or past the number of dots is ignored, and the current dot stays lit.
        if (i < dotCollection.Length)
        {
            dotCollection[currentIndex].Off();
            currentIndex = i;
            dotCollection[currentIndex].On();
        }
    }
}
