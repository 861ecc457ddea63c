using UnityEngine;

/// <summary>
/// The offset grows by speed every frame, so the scroll rate depends on frame rate.
/// </summary>
public class cloudScroller : MonoBehaviour
{
	public Material clouds;
	public float speed;
	float timer;

 // Use this for initialization
	void Start()
	{
		timer = 0;
	}

 // Update is called once per frame
	void Update()
	{
		clouds.mainTextureOffset = new Vector2(timer + speed, 0);
		timer += speed;
	}
}
