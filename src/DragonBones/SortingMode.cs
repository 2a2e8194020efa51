/*
 * Sorting choices: by Z first (0), then by order (1).
 */
namespace DragonBones
{
	public enum SortingMode
	{
		SortByZ,
		SortByOrder
	}
}
