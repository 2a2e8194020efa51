/*
 * Action kinds, with None at -1 so Play is 0.
 */
namespace DragonBones
{
	public enum ActionType
	{
		None = -1,
		Play
	}
}
