/*
 * Trigger that reports each live sheep entering it as saved through GameController.SheepSave.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
	private void OnTriggerEnter(Collider aCollider)
	{
		var sheep = aCollider.GetComponent<Sheep>();
		if (sheep != null && sheep.isAlive)
		{
			GameController.Instance.SheepSave(sheep);
		}
	}
}
