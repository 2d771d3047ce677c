using UnityEngine;

/// <summary>
/// Places the cube on its fixed goal spot facing -90 degrees around y.
/// </summary>
public class CatAndMouseWinState : MonoBehaviour
{
	public GameObject cube;

	private Vector3 destination;
	private Vector3 rotation;

	// Start is called before the first frame update
	void Start()
	{
		destination = new Vector3(-4.42f, 0.8f, 0.23f);
		rotation = new Vector3(0, -90f, 0);
	}

	public void RunWinState()
	{
		cube.transform.position = destination;
		cube.transform.eulerAngles = rotation;
	}
}
