/*
 * Parses comma-separated entries into Obstacle objects, so A:1:2,B:0:5/1.5 makes two. When
 * activated, it takes animators from spawned obstacles with the same x position and prefab. It
 * instantiates prefabs from Resources for the rest and sets every entry to its own animator state.
 * The set keeps its animators, so activating it again spawns nothing new.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObstacleSet
{
	public Obstacle[] objects;

	#region Initialize

	public ObstacleSet(string data)
	{
		HandleData(data);
	}

	public void HandleData(string data)
	{
		var entries = data.Split(',');
		objects = new Obstacle[entries.Length];

		for (int i = 0; i < entries.Length; i++)
		{
			objects[i] = new Obstacle();
			objects[i].HandleData(entries[i]);
		}
	}
	#endregion

	#region Handle set

	/// <summary>
	/// Matching uses exact float equality on x. Scanning j downward means the lowest matching index
	/// is assigned last and wins. Entries with no match keep any animator they already had.
	/// </summary>
	public void CompareElements(List<Obstacle> otherObjects)
	{
		for (int i = objects.Length - 1; i >= 0; i--)
		{
			for (int j = otherObjects.Count - 1; j >= 0; j--)
			{
				if (objects[i].positionX == otherObjects[j].positionX && objects[i].prefab == otherObjects[j].prefab)
				{
					objects[i].animator = otherObjects[j].animator;
				}
			}
		}
	}

	public void Clear()
	{
		for (int i = objects.Length - 1; i >= 0; i--)
		{
			objects[i].SetState(0);
		}
	}

	public List<Obstacle> Spawn()
	{
		List<Obstacle> spawnedObjects = new List<Obstacle>();

		for (int i = objects.Length - 1; i >= 0; i--)
		{
			// Only entries still without an animator are instantiated, and only those are returned
			// as new.
			if (objects[i].animator == null)
			{
				objects[i].animator = SpawnObstacle(objects[i]);
				spawnedObjects.Add(objects[i]);
			}

			objects[i].animator.SetInteger("state", objects[i].state);
		}

		return spawnedObjects;
	}

	Animator SpawnObstacle(Obstacle obst)
	{
		// Loads Resources/Prefabs/ plus the prefab name; the prefab must carry an ObstacleObj with
		// its animator.
		var newObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + obst.prefab)) as GameObject;

		var yPos = 0f;
		// float.MinValue marks an entry that gave no y.
		if (obst.positionY != float.MinValue) yPos = obst.positionY;

		// Positions are offsets from the Stage object.
		var pos = Stage.Instance.transform.position + new Vector3(obst.positionX, yPos, 0);
		newObject.transform.position = pos;

		var animObj = newObject.GetComponent<ObstacleObj>();
		animObj.callback = obst.DestroyMe;
	
		return animObj.animator;
	}

	#endregion
}
