/*
 * Event kinds; Frame is 10, Sound follows as 11, None is -1.
 */
namespace DragonBones
{
	public enum EventType
	{
		None = -1,
		Frame = 10,
		Sound
	}
}
