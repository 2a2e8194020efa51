/*
 * Armature kinds, with None at -1 and Armature starting at 0.
 */
namespace DragonBones
{
	public enum ArmatureType
	{
		None = -1,
		Armature,
		MovieClip,
		Stage
	}
}
