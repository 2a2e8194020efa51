/// <summary>
/// The player's record: gold, the attack and HP levels with their upgrade timers, the gold bonus,
/// the gems taken, then each skill's and armour's level and timer. UpgradeScr.loadDataRMS reads
/// it back in the same order.
/// </summary>
public class Data
{
	public static int gold;

	public static void saveData()
	{
		DataOutputStream dos = new DataOutputStream();
		dos.writeInt(Data.gold);
		dos.writeByte(DataGame.levelAttackNormal);
		dos.writeUTF(DataGame.timeStartUpdateNormal + string.Empty);
		dos.writeInt(DataGame.totalTimeUpdateNormal);
		dos.writeByte(DataGame.levelHP);
		dos.writeUTF(DataGame.timeStartUpdateHP + string.Empty);
		dos.writeInt(DataGame.totalTimeUpdateHP);
		dos.writeByte(DataGame.bonusGold);
		dos.writeInt(DataGame.allNumberKC);
		for (int i = 0; i < UpgradeScr.skill.Length; i++)
		{
			dos.writeInt(UpgradeScr.skill[i].level);
			dos.writeUTF(UpgradeScr.skill[i].timeStartUpdate + string.Empty);
			dos.writeInt(UpgradeScr.skill[i].totalTimeUpdate);
		}
		for (int i = 0; i < UpgradeScr.listDefInfo.Length; i++)
		{
			dos.writeByte(UpgradeScr.listDefInfo[i].level);
			dos.writeUTF(UpgradeScr.listDefInfo[i].timeStartUpdate + string.Empty);
			dos.writeInt(UpgradeScr.listDefInfo[i].totalTimeUpdate);
		}
		RMS.saveData("saveData", dos.toByteArray());
		dos.close();
	}
}
