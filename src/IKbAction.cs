/// <summary>
/// Single-method contract for running an action with a text string.
/// </summary>
public interface IKbAction
{
	void perform(string text);
}
