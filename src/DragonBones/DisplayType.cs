/*
 * Display kinds, with None at -1 and Image starting at 0.
 */
namespace DragonBones
{
	public enum DisplayType
	{
		None = -1,
		Image,
		Armature,
		Mesh,
		BoundingBox
	}
}
