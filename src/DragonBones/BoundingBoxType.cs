/*
 * Bounding box shapes, with None at -1 and Rectangle at 0.
 */
namespace DragonBones
{
	public enum BoundingBoxType
	{
		None = -1,
		Rectangle,
		Ellipse,
		Polygon
	}
}
