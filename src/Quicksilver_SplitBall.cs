/*
 * Balls split into two smaller copies on a fast wall hit and absorb smaller balls they hit fast,
 * while Update keeps each size within maxSize and labels it. OnCollisionEnter only sets broke on a
 * wall hit. LateUpdate then spawns the two clones and destroys this object, and each clone's Start
 * clears broke again. BallType reads Whole at exactly maxSize and Part below it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Quicksilver_SplitBall : MonoBehaviour
{
    private bool broke;
    private GameObject childOne;
    private GameObject childTwo;
    public float maxSize = .6f;
    public float limit = 700f;
    public float minBreakSpeed = 50;
    // Start is called before the first frame update
    void Start()
    {
        broke = false;
    }

    // Update is called once per frame
    void Update()
    {
        // A lone remaining ball is restored to full size. A merge past the cap, such as .4 plus .4
        // giving .8, is cut back to maxSize.
        if (GameObject.FindGameObjectsWithTag("Ball").Length == 1 || transform.localScale.x > maxSize)
        {
            transform.localScale = new Vector3(maxSize, maxSize, maxSize);
        }
        // Exact equality works because the clamp above writes maxSize itself.
        if (transform.localScale.x == maxSize)
        {
            GetComponent<BallType>().type = "Whole";
        }
        else
        {
            GetComponent<BallType>().type = "Part";
        }
    }

    private void LateUpdate()
    {
        if (broke)
        {
            childOne = Instantiate(gameObject, transform.position, Quaternion.identity);
            // This clone keeps two thirds of the parent's scale, so a .6 parent gives .4 here and
            // .2 for the second clone.
            childOne.transform.localScale *= 2;
            childOne.transform.localScale /= 3;
            // The second clone is placed at double the parent's y, so a parent at y 1.5 spawns it
            // at y 3.
            childTwo = Instantiate(gameObject, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y * 2f, gameObject.transform.position.z), Quaternion.identity);
            childTwo.transform.localScale *= 1;
            childTwo.transform.localScale /= 3;
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision obj)
    {
        Debug.Log(Physics.gravity.magnitude);
        if(gameObject.GetComponent<Rigidbody>().velocity.magnitude >= minBreakSpeed)
        {
            if (obj.gameObject.tag == "Wall")
            {

                // With maxSize .6 only balls wider than .4 split, so neither piece of a full ball
                // splits again.
                if (gameObject.transform.localScale.x > maxSize * 2 / 3)
                {
                    broke = true;
                }
            }
            else if (obj.gameObject.tag == "Ball")
            {
                // Only the strictly larger ball absorbs, so equal balls never merge. A .4 taking a
                // .2 reaches .6 and turns Whole.
                if (gameObject.transform.localScale.magnitude > obj.transform.localScale.magnitude)
                {
                    gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + obj.transform.localScale.x,
                    gameObject.transform.localScale.y + obj.transform.localScale.y, gameObject.transform.localScale.z + obj.transform.localScale.z);
                    Destroy(obj.gameObject);
                }
            }
        }
        // Above this gravity strength slower balls merge on contact too; a fast one has merged above.
        else if(Physics.gravity.magnitude > limit)
        {
            if (obj.gameObject.tag == "Ball")
            {
                if (gameObject.transform.localScale.magnitude > obj.transform.localScale.magnitude)
                {
                    gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + obj.transform.localScale.x,
                    gameObject.transform.localScale.y + obj.transform.localScale.y, gameObject.transform.localScale.z + obj.transform.localScale.z);
                    Destroy(obj.gameObject);
                }
            }
        }
    }
}
