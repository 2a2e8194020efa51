/*
 * Fade-out scopes, numbered 0 for None up to 4 for All.
 */
namespace DragonBones
{
	public enum AnimationFadeOutMode
	{
		None,
		SameLayer,
		SameGroup,
		SameLayerAndGroup,
		All
	}
}
