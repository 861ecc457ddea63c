using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one ObstacleSet per string in blocks. SetActiveSet resets every tracked obstacle to state
/// 0 and lets the new set take animators from tracked obstacles with the same x and prefab. It then
/// spawns objects for the rest and adds them to the tracked list, so later sets can reuse them.
/// Objects are never destroyed here.
/// </summary>
public class ObstacleController
{
	public List<ObstacleSet> sets;
	public string[] blocks;

	#region Initialize

	public ObstacleController(string[] content)
	{
		Split(content);
	}

	private void Split(string[] data)
	{
		sets = new List<ObstacleSet>();
		for (int i = 0; i < data.Length; i++) sets.Add(new ObstacleSet(data[i]));		
	}
	#endregion

	#region Handle set

	private ObstacleSet currSet;
	public List<Obstacle> objects;

	public void SetActiveSet(ObstacleSet set)
	{
		Spawn(set);
	}

	private void Spawn(ObstacleSet set)
	{
		if (objects == null) objects = new List<Obstacle>();
		
		Clear();
		// The reset runs before animators are handed over, so a reused obstacle is then driven
		// straight to its new state by Spawn.
		set.CompareElements(objects);

		var spawned = set.Spawn();
		// Only newly spawned entries are added, so each object is tracked once.
		objects.AddRange(spawned);

		currSet = set;
	}

	public void Clear()
	{
		if (objects == null) return;
		for (int i = objects.Count - 1; i >= 0; i--) 
			objects[i].Clear();
	}

	#endregion
}
