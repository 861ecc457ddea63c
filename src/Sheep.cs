/*
 * A sheep that runs at constant xSpeed on its root rigidbody, while its child ragdoll bodies stay
 * kinematic with their capsule colliders off. A downward raycast every 0.1 s sets Grounded, and
 * landing resets the jump count. SetForce makes upward jumps up to maxJumps or an unlimited
 * downward push. KillSheep raises Die first, then hands the motion to the ragdoll, closes the eyes
 * and plays the zzz particles.
 */
using UnityEngine;

public class Sheep : MonoBehaviour
{
	public GameObject Goal;
	public GameObject eyeclosed1;
	public GameObject eye1;
	public GameObject eye2;
	public ParticleSystem zzz;

	public float xSpeed;

	public delegate void SheepEventHandler(Sheep aSheep);

	public event SheepEventHandler Die;

	public bool isAlive { get; private set; }

	private Component[] rigidbodies;
	private Component[] colliders;
	private Animator sheepAnimator;
	private Collider SheepColliderMain;

	/// <summary>
	/// With 2, a sheep gets one jump plus one double jump before it must land again.
	/// </summary>
	public int maxJumps = 2;
	private int jumps;

	private bool grounded;

	private bool sheepActive = true;
	
	public bool Grounded
	{
		get { return grounded; }
		private set
		{
			// Acts only on a change; the animator flag follows the new value.
			if (grounded != value)
			{
				if (value)
				{
					jumps = 0;
				}
				grounded = value;
				sheepAnimator.SetBool("grounded", grounded);
			}
		}
	}

	void Start()
	{
		// The sphere is the main living collider; it is switched off on death so the ragdoll
		// capsules take over.
		SheepColliderMain = gameObject.GetComponent<SphereCollider>();

		sheepAnimator = gameObject.GetComponent<Animator>();
		rigidbodies = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in rigidbodies)
		{
			rb.isKinematic = true;
		}
		colliders = GetComponentsInChildren<CapsuleCollider>();
		foreach (CapsuleCollider c in colliders)
		{
			c.enabled = false;
		}

		gameObject.rigidbody.isKinematic = false;

		isAlive = true;
		InvokeRepeating("GroundCheck", .1f, .1f);
	}

	public void UpdateSheep()
	{
		// Keeps the vertical velocity and forces z to 0, so the sheep stays on the play plane.
		if (sheepActive)
			gameObject.rigidbody.velocity = new Vector3(xSpeed, gameObject.rigidbody.velocity.y, 0);
	}

	#region Ground-Collider

	public void GroundCheck()
	{
		if (!sheepActive || (!isAlive)) return;
		// Casts 1.8 units down. Hits on this sheep's parts or on any other sheep do not count, so
		// a sheep standing on another sheep is not grounded.
		var hits = Physics.RaycastAll(transform.position, -Vector3.up, 1.8f);
		for (int i = hits.Length - 1; i >= 0; i--)
		{
			var sheep = hits[i].collider.GetComponent<Sheep>(); //Sheep Null
			var parentSheep = hits[i].collider.GetComponentInParent<Sheep>(); //ist ein Child von Sheep vorhanden
			
			if(sheep == null && parentSheep == null)
			{
				Grounded = true;
				return;
			}
		}
		Grounded = false;
	}

	#endregion
	public void Pause(bool setPause)
	{
		// Unpausing only re-enables the animator.
		if (setPause)
		{
			gameObject.rigidbody.Sleep();
		}
		sheepAnimator.enabled = !setPause;
	}

	public void SetForce(float forceY)
	{
		// Replaces vertical velocity rather than adding to it. The second jump plays the double
		// animation, and a third is ignored until Grounded resets jumps.
		if (forceY > 0 && jumps < maxJumps)
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, forceY, 0);
			jumps++;
			if (jumps > 1) sheepAnimator.Play("double");
		}
		else if (forceY < 0 && sheepAnimator != null)
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, forceY, 0);
			sheepAnimator.SetTrigger("pushdown");
		}
	}

	public void KillSheep(bool delete = false)
	{
		// A second call does nothing, so Die fires once per sheep.
		if (!isAlive) return;
		isAlive = false;
		// Die is raised before the ragdoll switch, so GameController has moved the sheep to
		// deadSheeps by the time SheepKilled runs.
		OnDie();

		if (delete) Destroy(gameObject);
		else
		{
			// The velocity is read before the root turns kinematic so the limbs carry on with the
			// sheep's motion.
			Vector3 velocity = gameObject.rigidbody.velocity;
			gameObject.rigidbody.isKinematic = true;
			this.sheepAnimator.enabled = false;
			foreach (Rigidbody rb in rigidbodies)
			{
				rb.isKinematic = false;
				rb.velocity = velocity;
			}
			foreach (CapsuleCollider c in colliders)
			{
				c.enabled = true;
			}

			gameObject.rigidbody.isKinematic = true;
			SheepColliderMain.enabled = false;

			// Stops UpdateSheep and GroundCheck from acting on the dead sheep.
			sheepActive = false;

			eyeclosed1.renderer.enabled = true;
			eye1.renderer.enabled = false;
			eye2.renderer.enabled = false;
			zzz.Play();
		}
	}

	private void OnDie()
	{
		if (Die != null)
			Die(this);
	}
}
