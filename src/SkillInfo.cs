/*
 * A skill level, with damage and effect chance derived from its SkillDataInfo entry.
 */
using UnityEngine;

public class SkillInfo
{
	public const byte MAX = 10;

	public sbyte type;

	public string name;

	public int level;

	public int dame;

	public long timeStartUpdate = -1L;

	public int totalTimeUpdate;

	public int getDame()
	{
		float dame = DataGame.listSkillData[type].dame;
		// Compounds 40% for each level above 1, so a base of 100 at level 3 gives 196.
		for (int i = 0; i < level - 1; i++)
		{
			dame += dame * 0.4f;
		}
		return (int)dame;
	}

	public int getPercentEff()
	{
		return DataGame.listSkillData[type].eff_Dame + DataGame.listSkillData[type].up_eff_Dame * (level - 1);
	}
}
