using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pinch to zoom and drag a UI image with two fingers. When the fingers lift, it eases back to its
/// starting scale and position.
/// </summary>
public class ImagePinchScript : MonoBehaviour
{
	private Vector3 startingPos;
	private Vector3 startingSize;
	private float previousDistance;
	private Vector3 startTouchPos;
	public float zoomSpeed = 0.07f;
	public float moveSpeed = 5f;
	public float snapSpeed = 5f;
	private bool moveToMiddle;
	private bool firstTouchdown;

	// Use this for initialization
	void Start ()
	{
		startingPos = transform.localPosition;
		startingSize = transform.localScale;
		moveToMiddle = false;
	}

	// Update is called once per frame
	void Update () 
	{
		// The button is re-enabled only once no finger is down and disabled while two or more are,
		// so a pinch never counts as a tap, even when its fingers lift one at a time.
		if (Input.touchCount == 0)
		{
			GetComponent<Button> ().interactable = true;
		}

		if (Input.touchCount >= 2)
		{
			GetComponent<Button> ().interactable = false;
		}
			
		//Initial touch for two fingers pinch
		if (Input.touchCount == 2 && (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (1).phase == TouchPhase.Began))
		{
			// The finger spacing is reset when either finger lands, so the first move does not
			// produce a jump in zoom, and the first move stores the fingers' midpoint again.
			previousDistance = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
			firstTouchdown = false;
		}

		//Moving/zooming for two fingers pinch
		else if (Input.touchCount == 2 && (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved)) 
		{
			// Zooming stops once the scale is 0.05 or less, which keeps the image from shrinking
			// to zero or flipping.
			if (transform.localScale.x > 0.05f)
			{
				GetComponent<Button> ().interactable = false;

				float distance = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
				// The fingers' midpoint of the frame before, kept in startTouchPos.
				Vector2 pinchPos = startTouchPos;

				if(firstTouchdown == false)
				{
					startTouchPos = new Vector2 (Mathf.Abs ((Input.GetTouch (0).position.x + Input.GetTouch (1).position.x)/2), Mathf.Abs ((Input.GetTouch (0).position.y + Input.GetTouch (1).position.y)/2));
					firstTouchdown = true;
					return;
				}

				Vector2 pinchCurrentPos = new Vector2 ((Input.GetTouch (0).position.x + Input.GetTouch (1).position.x)/2, (Input.GetTouch (0).position.y + Input.GetTouch (1).position.y)/2);

				// The image moves as far as the midpoint moved since the frame before.
				Vector2 dir = pinchCurrentPos - pinchPos;
				transform.position += (Vector3)dir;
				startTouchPos = pinchCurrentPos;

				// Fingers moving apart give a negative amount, which enlarges the image. The
				// change is scaled by frame time.
				float pinchAmount = (previousDistance - distance) * zoomSpeed * Time.deltaTime;
				// A shrink stops at 0.05, so it cannot pass zero and flip.
				pinchAmount = Mathf.Min (pinchAmount, transform.localScale.x - 0.05f);
				transform.localScale = new Vector3 (transform.localScale.x - pinchAmount, transform.localScale.y - pinchAmount, 1);
				previousDistance = distance;
			}
		}

		if (Input.touchCount == 0)
		{
			// Snapping back happens only with no touches at all. A single remaining finger leaves
			// the image as it is.
			if (transform.localScale.x < startingSize.x || transform.localScale.x > startingSize.x)
			{
				firstTouchdown = false;
				float distance = Mathf.Abs (Vector2.Distance (transform.localScale, startingSize));
	
				// The gap is clamped to at least 1, so the final approach does not slow to a
				// crawl.
				if (distance < 1) 
				{
					distance = 1;
				}
				var step = snapSpeed * Time.deltaTime * distance;
				transform.localScale = Vector3.MoveTowards (transform.localScale, startingSize, step);
				moveToMiddle = true;
			}
		}

		if (moveToMiddle == true) 
		{
			float distance = Vector2.Distance (transform.localScale, startingSize);
			if (distance < 1) 
			{
				distance = 1;
			}
			// The factor of 500 turns the step into local-position units, which are far larger
			// than scale units.
			var step = moveSpeed * Time.deltaTime * distance * 500;
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, startingPos, step);

			// Vector3 equality is approximate, so this ends once MoveTowards lands on the start
			// position.
			if(transform.localPosition == startingPos)
			{
				moveToMiddle = false;
			}

		}
	}

	/// <summary>
	/// Restores the layout so the image reappears unzoomed when enabled again.
	/// </summary>
	void OnDisable()
	{
		transform.localPosition = startingPos;
		transform.localScale = startingSize;
	}
}
