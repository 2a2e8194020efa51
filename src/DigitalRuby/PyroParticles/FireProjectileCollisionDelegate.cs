/*
 * Callback type that receives a fire projectile script and a world position.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
	public delegate void FireProjectileCollisionDelegate(FireProjectileScript script, Vector3 pos);
}
