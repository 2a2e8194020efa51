// Stand-in for Unity's physics: a Rigidbody moves by its velocity and gravity each fixed step,
// and entering an enabled BoxCollider's bounds sends OnCollisionEnter to its MonoBehaviours once.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;

		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return new Bounds(transform.position + Vector3.Scale(center, transform.lossyScale), Vector3.Scale(size, transform.lossyScale)); }
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collider collider;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public float mass = 1f;

		public bool useGravity = true;

		/// <summary>Velocity away from the centre: the force over one fixed step.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 dir = (transform.position - explosionPosition).normalized;
			if (dir == Vector3.zero)
				dir = new Vector3(0f, 1f, 0f);
			velocity += dir * (explosionForce * Time.fixedDeltaTime / mass);
		}
	}
}
