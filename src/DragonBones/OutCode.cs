/*
 * Internal codes whose non-zero values are powers of two and combine as flags.
 */
namespace DragonBones
{
	internal enum OutCode
	{
		InSide,
		Left,
		Right = 2,
		Top = 4,
		Bottom = 8
	}
}
