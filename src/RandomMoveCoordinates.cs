/// <summary>
/// Axis combinations for random movement, with None as the first value.
/// </summary>
public enum RandomMoveCoordinates
{
	None,
	XY,
	XZ,
	YZ,
	XYZ
}
