/// <summary>
/// GUI placement choices: Middle, Bottom, and a second bottom variant.
/// </summary>
public enum PositionGUI
{
	Middle,
	Bottom,
	Bottom02
}
