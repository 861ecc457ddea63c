/*
 * Removes sheep that enter this object by trigger or collision: a living sheep gets
 * KillSheep(true), and a dead one's object is destroyed.
 */
using UnityEngine;

public class DeleteZone : MonoBehaviour {

    public bool kill = true;
    
    void OnCollisionEnter(Collision aCollision){

        OnTriggerEnter(aCollision.collider);
        
    }

    void OnTriggerEnter(Collider aCollider)
    {
        Sheep sheep = aCollider.GetComponent<Sheep>();
        // The parent lookup lets hits on a sheep's child colliders count.
        if (sheep == null)
            sheep = aCollider.GetComponentInParent<Sheep>();

        if (sheep != null)
        {
            if (sheep.isAlive)
            {
                sheep.KillSheep(true);
            }
            else
            {
                Destroy(sheep.gameObject);
            }
        }
    }
}
