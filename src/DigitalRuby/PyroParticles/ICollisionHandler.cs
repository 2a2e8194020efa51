/*
 * Contract for objects that react to a GameObject hitting something via Unity Collision data.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	public interface ICollisionHandler
	{
		void HandleCollision(GameObject obj, Collision c);
	}
}
