// Stand-ins for the asset-store scripts the game names: DragonBones' WorldClock and the
// PyroParticles scripts as types only, EffectSettings with its Target, and FadeInOutShaderColor,
// whose fade ends one second after it starts.
using UnityEngine;

namespace DragonBones
{
	public class WorldClock
	{
	}
}

namespace DigitalRuby.PyroParticles
{
	public class FireProjectileScript : MonoBehaviour
	{
	}

	public class MeteorSwarmScript : MonoBehaviour
	{
	}
}

public class EffectSettings : MonoBehaviour
{
	public GameObject Target;
}

public class FadeInOutShaderColor : MonoBehaviour
{
	public bool fadeOutComplited;

	private float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= 1f)
			fadeOutComplited = true;
	}
}
