/// <summary>
/// Single-method contract for running an action without arguments.
/// </summary>
public interface IAction
{
	void perform();
}
