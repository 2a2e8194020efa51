/*
 * Internal tween kinds: None 0, Once 1, Always 2.
 */
namespace DragonBones
{
	internal enum TweenType
	{
		None,
		Once = 1,
		Always = 2
	}
}
