/*
 * Runs the tutorial: it spawns a sheep with no horizontal speed at spawnPos, makes each touch play
 * a jump sound and push that sheep by the touch's vertical delta, and spawns a replacement when a
 * sheep dies. All spawned sheep are kept in a list so TutorialOver can destroy them and
 * unsubscribe from touch input.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialScript : MonoBehaviour {

  public GameObject prefab;
  public Transform spawnPos;

  List<Sheep> sheeps;
  Sheep sheep;

  public void TutorialStart() {
    InputController.Instance.Touch += Jump;
    Spawn();

  }

  void Spawn() {
    if (sheeps == null) {
      sheeps = new List<Sheep>();
    }
    GameObject obj = Instantiate(prefab, spawnPos.position, spawnPos.rotation) as GameObject;
    // sheep always refers to the newest spawn, so touches move it and not the earlier ones.
    sheep = obj.GetComponent<Sheep>();
    sheep.xSpeed = 0f;
    sheep.Die += Sheep_Die;
    sheeps.Add(sheep);
  }

  void Sheep_Die(Sheep aSheep) {
    Spawn();
  }

  public void TutorialOver() {
    for (int i = sheeps.Count - 1; i >= 0; i--) {
      Destroy(sheeps[i].gameObject);
    }
    InputController.Instance.Touch -= Jump;
  }

  void Jump(float deltaY) {
    AudioManager.Instance.PlaySound(AudioManager.Instance.jumps);
    sheep.SetForce(deltaY);
  }

}
