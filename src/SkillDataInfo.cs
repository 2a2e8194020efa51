/// <summary>
/// A plain per-skill tuning record; SkillInfo reads dame, eff_Dame and up_eff_Dame from
/// DataGame.listSkillData.
/// </summary>
public class SkillDataInfo
{
	public int dame;

	public int dameUpLV;

	public sbyte max_Kc_UnlooK_Skill;

	public sbyte MAX_UP_KC_UNLOOK_SKILL;

	public sbyte eff_Dame;

	public sbyte up_eff_Dame;

	public int vang_Update_Lv;

	public int up_Vang_Update_Lv;

	public sbyte vang_Update_Nhanh;

	public int per_No;

	public int timeUpdate;

	public int timeUpdate_Up;
}
