/// <summary>
/// One level task: its MyT.TASK type, the gem count for types 11 to 16, and whether it is done.
/// </summary>
public class TaskInfo
{
	public sbyte type;

	public sbyte numberKC;

	public bool isDone;
}
