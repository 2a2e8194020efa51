/// <summary>
/// Fade states, covering in, out, both, and variants tied to collisions.
/// </summary>
public enum FadeInOutStatus
{
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
}
