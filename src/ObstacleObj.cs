/*
 * Holds a spawned obstacle's animator and a callback that DestroyMe runs when one is set.
 */
using UnityEngine;

public class ObstacleObj : MonoBehaviour {
	public Animator animator;
	public System.Action callback;

	public void DestroyMe()
	{
		if (callback != null) callback();
	}
}
