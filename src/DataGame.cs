/*
 * Holds game-wide static data: upgrade levels and the damage, HP, time and cost derived from them,
 * per-skill base values, and UpgradeScr's starting state filled by init, plus a play counter kept
 * in RMS storage. init fills the defaults and then calls UpgradeScr.loadDataRMS. loadCountPlayGame
 * restores the counter and refills it to MAX_PLAYE_GAME once 24 hours have passed since
 * timePLayGame. updatePlayCoint spends it one at a time, and each change is saved.
 */
using System.Linq;
using UnityEngine;

public class DataGame
{
    public static SkillDataInfo[] listSkillData = new SkillDataInfo[3];

    public static int vangUpdateDef = 1000;

    public static int up_AttackNormal = 15;

    public static int up_HP = 10;

    public static int up_DEF = 20;

    public static sbyte levelAttackNormal = 1;

    public static long timeStartUpdateNormal = -1L;

    public static int timeUpdateNormal = 180;

    public static int dameAttackNormal = 30;

    public static sbyte levelHP = 1;

    public static long timeStartUpdateHP = -1L;

    public static int timeUpdateHP = 180;

    public static int dameHP = 30;

    public static sbyte bonusGold = 1;

    public static int totalTimeUpdateNormal;

    public static int totalTimeUpdateHP;

    public static int allNumberKC;

    public const sbyte MAX_LEVEL = 20;

    public const sbyte LUU = 0;

    public const sbyte SET = 1;

    public const sbyte BANG = 2;

    public static int countPlayGame = 0;

    public static int MAX_PLAYE_GAME = 10;

    public static long timePLayGame;

    /// <summary>
    /// Compounds 15% per level above 1 and truncates: level 1 gives 20, level 2 gives 23, and level
    /// 3 gives 26 (from 26.45).
    /// </summary>
    public static int getDameAttackNormal()
    {
        float dame = 20f;
        for (int i = 0; i < DataGame.levelAttackNormal - 1; i++)
        {
            dame += dame * 0.15f;
        }
        return (int)dame;
    }

    /// <summary>
    /// Adds 60 times each level from 1 up to the current one, which is 120 + 30 x L x (L + 1):
    /// level 1 gives 180 and level 2 gives 300.
    /// </summary>
    public static int getTimeUpdateAttackNormal()
    {
        int time = 120;
        for (int i = 1; i < DataGame.levelAttackNormal + 1; i++)
        {
            time += 60 * i;
        }
        return time;
    }

    /// <summary>
    /// Same shape with 120 per step, 120 + 60 x L x (L + 1): level 1 costs 240 and level 2 costs
    /// 480.
    /// </summary>
    public static int getMoneyUpdateAttackNormal()
    {
        int coin = 120;
        for (int i = 1; i < DataGame.levelAttackNormal + 1; i++)
        {
            coin += 120 * i;
        }
        return coin;
    }

    /// <summary>
    /// Same formula as getTimeUpdateAttackNormal, but driven by levelHP.
    /// </summary>
    public static int getTimeUpdateHP()
    {
        int time = 120;
        for (int i = 1; i < DataGame.levelHP + 1; i++)
        {
            time += 60 * i;
        }
        return time;
    }

    /// <summary>
    /// 150 + 75 x L x (L + 1): level 1 costs 300 and level 2 costs 600.
    /// </summary>
    public static int getMoneyUpdateHP()
    {
        int coin = 150;
        for (int i = 1; i < DataGame.levelHP + 1; i++)
        {
            coin += 150 * i;
        }
        return coin;
    }

    /// <summary>
    /// 500 + 15 x L x (L + 1): level 1 gives 530 and level 2 gives 590.
    /// </summary>
    public static int getHP()
    {
        int hp = 500;
        for (int i = 1; i < DataGame.levelHP + 1; i++)
        {
            hp += 30 * i;
        }
        return hp;
    }

    public static void init()
    {
        // The three skill entries share costs and timings; they differ only in dame,
        // max_Kc_UnlooK_Skill, eff_Dame and up_eff_Dame.
        DataGame.listSkillData[0] = new SkillDataInfo();
        DataGame.listSkillData[0].dame = 100;
        DataGame.listSkillData[0].dameUpLV = 40;
        DataGame.listSkillData[0].max_Kc_UnlooK_Skill = 8;
        DataGame.listSkillData[0].MAX_UP_KC_UNLOOK_SKILL = 1;
        DataGame.listSkillData[0].eff_Dame = 10;
        DataGame.listSkillData[0].up_eff_Dame = 2;
        DataGame.listSkillData[0].vang_Update_Lv = 1000;
        DataGame.listSkillData[0].up_Vang_Update_Lv = 1000;
        DataGame.listSkillData[0].per_No = 50;
        DataGame.listSkillData[0].timeUpdate = 90;
        DataGame.listSkillData[0].timeUpdate_Up = 3;
        DataGame.listSkillData[0].vang_Update_Nhanh = 10;
        DataGame.listSkillData[1] = new SkillDataInfo();
        DataGame.listSkillData[1].dame = 50;
        DataGame.listSkillData[1].dameUpLV = 40;
        DataGame.listSkillData[1].max_Kc_UnlooK_Skill = 6;
        DataGame.listSkillData[1].MAX_UP_KC_UNLOOK_SKILL = 1;
        DataGame.listSkillData[1].eff_Dame = 5;
        DataGame.listSkillData[1].up_eff_Dame = 1;
        DataGame.listSkillData[1].vang_Update_Lv = 1000;
        DataGame.listSkillData[1].up_Vang_Update_Lv = 1000;
        DataGame.listSkillData[1].per_No = 50;
        DataGame.listSkillData[1].timeUpdate = 90;
        DataGame.listSkillData[1].timeUpdate_Up = 3;
        DataGame.listSkillData[1].vang_Update_Nhanh = 10;
        DataGame.listSkillData[2] = new SkillDataInfo();
        DataGame.listSkillData[2].dame = 75;
        DataGame.listSkillData[2].dameUpLV = 40;
        DataGame.listSkillData[2].max_Kc_UnlooK_Skill = 7;
        DataGame.listSkillData[2].MAX_UP_KC_UNLOOK_SKILL = 1;
        DataGame.listSkillData[2].eff_Dame = 5;
        DataGame.listSkillData[2].up_eff_Dame = 1;
        DataGame.listSkillData[2].vang_Update_Lv = 1000;
        DataGame.listSkillData[2].up_Vang_Update_Lv = 1000;
        DataGame.listSkillData[2].per_No = 50;
        DataGame.listSkillData[2].timeUpdate = 90;
        DataGame.listSkillData[2].timeUpdate_Up = 3;
        DataGame.listSkillData[2].vang_Update_Nhanh = 10;
        for (int i = 0; i < 3; i++)
        {
            // Each UpgradeScr skill starts at level 1, with its type equal to its slot and its
            // name taken from MyT.HE.
            UpgradeScr.skill[i] = new SkillInfo();
            UpgradeScr.skill[i].type = (sbyte)i;
            UpgradeScr.skill[i].name = MyT.HE[i];
            UpgradeScr.skill[i].level = 1;
        }

        // Slot 0 starts at def 15 with plusDef 4; slots 1 to 3 start at def 10 with their own
        // plusDef values.
        UpgradeScr.listDefInfo[0] = new DefInfo();
        UpgradeScr.listDefInfo[0].level = 1;
        UpgradeScr.listDefInfo[0].def = 15;
        UpgradeScr.listDefInfo[0].plusDef = 4;

        for (int i = 1; i < 4; i++)
        {
            UpgradeScr.listDefInfo[i] = new DefInfo();
            UpgradeScr.listDefInfo[i].level = 1;
            UpgradeScr.listDefInfo[i].def = 10;
        }
        UpgradeScr.listDefInfo[1].plusDef = 8;
        UpgradeScr.listDefInfo[2].plusDef = 4;
        UpgradeScr.listDefInfo[3].plusDef = 6;

        // Runs last, after every default above is in place.
        UpgradeScr.loadDataRMS();
    }

    public static void saveCountPlayGame()
    {
        // The field order here, the count as a byte and then the time as text, must match the
        // order of reads in loadCountPlayGame.
        DataOutputStream dataOutputStream = new DataOutputStream();
        dataOutputStream.writeByte(DataGame.countPlayGame);
        dataOutputStream.writeUTF(DataGame.timePLayGame + string.Empty);
        RMS.saveData("saveCountPlayGame", dataOutputStream.toByteArray());
        dataOutputStream.close();
    }

    public static void saveNamePlayer()
    {
        DataOutputStream dataOutputStream = new DataOutputStream();
        dataOutputStream.writeUTF(UpgradeScr.namePLayer);
        RMS.saveData("saveNamePlayer", dataOutputStream.toByteArray());
        dataOutputStream.close();
    }

    public static void loadnamePlayer()
    {
        sbyte[] data = RMS.loadRMS("saveNamePlayer");
        // With nothing saved, the current name is left unchanged.
        if (data == null)
        {
            return;
        }
        DataInputStream dataInputStream = new DataInputStream(data);
        UpgradeScr.namePLayer = dataInputStream.readUTF();
    }

    public static void loadCountPlayGame()
    {
        sbyte[] data = RMS.loadRMS("saveCountPlayGame");
        // First run: the counter starts full and the clock at the current time. Nothing is saved
        // until updatePlayCoint spends a play.
        if (data == null)
        {
            DataGame.timePLayGame = MyCanvas.getTime();
            if (DataGame.timePLayGame < 0L)
            {
                DataGame.timePLayGame = MyCanvas.getTime();
            }
            DataGame.countPlayGame = DataGame.MAX_PLAYE_GAME;
            return;
        }
        DataInputStream dataInputStream = new DataInputStream(data);
        if (dataInputStream != null)
        {
            DataGame.countPlayGame = dataInputStream.readByte();
            DataGame.timePLayGame = long.Parse(dataInputStream.readUTF());
            Out.println("loadCountPlayGame: " + DataGame.timePLayGame);
            if (DataGame.timePLayGame < 0L)
            {
                DataGame.timePLayGame = MyCanvas.getTime();
            }
            Out.println("loadCountPlayGame: " + DataGame.timePLayGame + "   " + MyCanvas.getTime());
            dataInputStream.close();
        }
        // Dividing twice by 60 treats getTime values as seconds. For example, 90000 seconds
        // elapsed gives 25 hours, which refills the counter, restarts the clock and saves both.
        // The first-run path returns before this check.
        long hours = (MyCanvas.getTime() - DataGame.timePLayGame) / 60L / 60L;
        if (hours >= 24L)
        {
            DataGame.countPlayGame = DataGame.MAX_PLAYE_GAME;
            DataGame.timePLayGame = MyCanvas.getTime();
            DataGame.saveCountPlayGame();
        }
    }

    public static void updatePlayCoint()
    {
        // The counter stops at zero, and each decrement is saved at once.
        if (DataGame.countPlayGame > 0)
        {
            DataGame.countPlayGame--;
            DataGame.saveCountPlayGame();
        }
    }
}
