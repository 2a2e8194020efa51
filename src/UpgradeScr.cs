using UnityEngine;

/// <summary>
/// The upgrade screen. (Skeleton: filled by the upgrade work.)
/// </summary>
public class UpgradeScr : mScreen
{
	public static UpgradeScr me;

	public static SkillInfo[] skill = new SkillInfo[3];

	public static DefInfo[] listDefInfo = new DefInfo[4];

	public static string namePLayer = string.Empty;

	public MySpriteRender sprBgSkill_LV;

	public MySpriteRender sprBgSkill_Detail;

	public static UpgradeScr gI()
	{
		if (me == null)
			me = new UpgradeScr();
		return me;
	}

	public static void loadDataRMS()
	{
	}

	public void start()
	{
	}
}
