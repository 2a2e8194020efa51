/*
 * Contract for objects advanced by elapsed time and tied to a WorldClock.
 */
namespace DragonBones
{
	public interface IAnimateble
	{
		void AdvanceTime(float passedTime);

		WorldClock clock { get; set; }
	}
}
