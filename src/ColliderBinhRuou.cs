using UnityEngine;

/// <summary>
/// Sits on GauEnemy's barrel; when the thrown barrel hits a collider, the action gets its position.
/// </summary>
public class ColliderBinhRuou : MonoBehaviour
{
	public IActionPos action;

	void OnCollisionEnter(Collision collision)
	{
		action.perform(transform.position);
	}
}
