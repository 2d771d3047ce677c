/*
 * Runs a four-panel carousel. A horizontal touch swipe, the arrow keys, moveLeft or moveRight
 * steps an index clamped to 0..3, and runSwitch then tells every panel's PanelScript to slide to
 * the centre, left or right. While a finger moves horizontally, the centred panel is also dragged
 * along with it. Only the panels listed in panelCollection take part.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
    private int goal;
    private float speed;
    private int min, max;

    
    //because panels don't appear in game mode they cannot collide, so they must be referenced in the script too able to switch scenes
    public GameObject PanelLogo;
    public GameObject Panel1;
    public GameObject Panel2;
    public GameObject Panel3;
    public GameObject Panel4;
    private GameObject[] panelCollection;
    public GameObject currentPanel;
    
    private void Start()
    {
        goal = 0;
        min = 0;
        max = 3;
        // Array order sets each panel's index, and a max of 3 matches these four entries.
        panelCollection = new[]{PanelLogo, Panel1, Panel2, Panel3};
        runSwitch();
    }

    private void Update()
    {
        var allow = true;
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                var deltaPos = Input.GetTouch(0).deltaPosition;
                Debug.Log(deltaPos.x);
                Debug.Log(deltaPos.y);
                // A touch that ends with more vertical than horizontal movement blocks stepping
                // for this frame.
                if(Mathf.Abs(deltaPos.x) < Mathf.Abs(deltaPos.y))
                {
                    allow = false;
                }
            }
        }
        
        if (allow && Input.touchCount > 0)
        {
           
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                var deltaPos = Input.GetTouch(0).deltaPosition;
                if (Mathf.Abs(deltaPos.x) > Mathf.Abs(deltaPos.y)){
                    // Drags the centred panel by the finger's movement this frame. PanelScript
                    // keeps moving it toward its target, and runSwitch sets a new target once the
                    // touch ends.
                    currentPanel.transform.Translate(deltaPos.x, 0.0f, 0.0f);
                }
            }
        }
        

        if (allow)
        {
            // && binds before ||, so this fires on an ended touch or on either arrow key press.
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetKeyDown(KeyCode.LeftArrow) 
                 || Input.GetKeyDown(KeyCode.RightArrow)))
            {
            
                // For key presses the delta stays zero, so only the key checks below decide the
                // step.
                var deltaPos = new Vector2();
                if (!(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)))
                {
                    deltaPos = Input.GetTouch(0).deltaPosition;
                }
                // A finger moving right more than 3 units in its last frame goes back one panel,
                // and moving left goes forward one.
                if (deltaPos.x > 3f || Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    goal--;

                }
                if (deltaPos.x < -3f || Input.GetKeyDown(KeyCode.RightArrow))
                {
                    goal++;
                }
            
                goal = Mathf.Clamp(goal, min, max);
                runSwitch();
            }
        }
    }

    public void moveRight()
    {
        goal++;
        goal = Mathf.Clamp(goal, min, max);
        runSwitch();
    }
    
    public void moveLeft()
    {
        goal--;
        goal = Mathf.Clamp(goal, min, max);
        runSwitch();
    }
    

    private void runSwitch()
    {
        var count = 0;
        foreach (var panel in panelCollection)
        {
            // Only the goal panel is activated, because PanelScript deactivates panels that reach
            // an x of ±2500.
            if (count == goal)
            {
                currentPanel = panelCollection[count];
                currentPanel.SetActive(true);
                currentPanel.GetComponent<PanelScript>().moveCenter();
            }
            else if (count < goal)
            {
                panelCollection[count].GetComponent<PanelScript>().moveLeft();

            }
            else if (count > goal)
            {
                panelCollection[count].GetComponent<PanelScript>().moveRight();

            }
            count++;
        }
        count = 0;
    }
    
}
