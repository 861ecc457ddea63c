/*
 * Turns a press and release of the primary button into a vertical force for Touch subscribers. The
 * force is the release y minus the press y, times forceY divided once by screen height. Example:
 * 20, a 1000-pixel screen and a 250-pixel upward swipe give 5.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
	public static InputController Instance;
	private Vector3 mouseDown;
	public float forceY = 20;

	public event FloatEventHandler Touch;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		var pixelSize = 1f/Screen.height;
		forceY *= pixelSize;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mouseDown = Input.mousePosition;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			float force = (Input.mousePosition - mouseDown).y;
			force *= forceY;

			if (Touch != null) Touch(force);
		}
	}
}
