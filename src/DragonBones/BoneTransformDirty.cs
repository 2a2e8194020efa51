/*
 * Internal dirty levels for bone transforms: None, Self, or All.
 */
namespace DragonBones
{
	internal enum BoneTransformDirty
	{
		None,
		Self,
		All
	}
}
