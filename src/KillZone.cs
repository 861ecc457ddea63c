/*
 * Kills each live sheep that touches it by collision or trigger. KillSheep runs first, so Die lets
 * GameController move the sheep, and then SheepKilled counts the death.
 */
using UnityEngine;

public class KillZone : MonoBehaviour
{

	private void OnCollisionEnter(Collision aCollision)
	{
		OnTriggerEnter(aCollision.collider);
	}

	private void OnTriggerEnter(Collider aCollider)
	{
		var sheep = aCollider.GetComponent<Sheep>();
		if (sheep != null && sheep.isAlive)
		{
			sheep.KillSheep();
			GameController.Instance.SheepKilled();
		}
	}
}
