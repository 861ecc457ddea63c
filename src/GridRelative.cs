/*
 * On Start, makes grid cells square and sized as a fraction of the screen. It uses the height and
 * relativeSize.y for a horizontal start axis, otherwise the width and relativeSize.x.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridRelative : MonoBehaviour {
	public GridLayoutGroup grid;
	public Vector2 relativeSize;
	// Use this for initialization
	void Start () {
		float scrSize = 0f;
		float relScale = 0f;
		if (grid.startAxis == GridLayoutGroup.Axis.Horizontal)
		{
			scrSize = Screen.height;
			relScale = relativeSize.y;
		}
		else
		{
			scrSize = Screen.width;
			relScale = relativeSize.x;
		}

		float size = scrSize * relScale;
		grid.cellSize = new Vector2(size, size);
	}
}
