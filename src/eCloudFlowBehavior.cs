/// <summary>
/// Cloud flow choices: alternate left and right, or all flow one way.
/// </summary>
public enum eCloudFlowBehavior
{
	SwitchLeftRight,
	FlowTheSameWay
}
