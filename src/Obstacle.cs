/*
 * One obstacle entry parsed from text of the form prefab:state:x or prefab:state:x/y, plus the
 * Animator of its spawned object. Numbers are parsed with InvariantCulture, so a dot is the
 * decimal mark. For example, A:2:4.5/1 gives state 2, x 4.5 and y 1. Without a y, positionY keeps
 * float.MinValue, which ObstacleSet reads as height 0.
 */
using UnityEngine;
using System;

public class Obstacle
{
	public Animator animator;
	public string prefab;
	public float positionX;
	public float positionY = float.MinValue;
	public int state = 0;

	#region Get Data
	public void HandleData(string data)
	{
		var whole = data.Split(':');
		prefab = whole[0];
		state = int.Parse(whole[1]);

		var posStr = whole[2].Split('/');
		if (posStr.Length == 1)
		{
			positionX = float.Parse(whole[2], System.Globalization.CultureInfo.InvariantCulture);
		}
		else
		{
			positionX = float.Parse(posStr[0], System.Globalization.CultureInfo.InvariantCulture);
			positionY = float.Parse(posStr[1], System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	#endregion

	#region Animation


	/// <summary>
	/// Uses the argument, not the stored state field; it does nothing until an animator is
	/// assigned.
	/// </summary>
	public void SetState(int state)
	{
		if (animator != null) animator.SetInteger("state", state);
	}

	public void DestroyMe()
	{
	}

	public void Clear()
	{
		SetState(0);
	}
	#endregion
}
