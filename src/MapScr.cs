using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle screen. (Skeleton: filled by the battle work.)
/// </summary>
public class MapScr : mScreen
{
	public static MapScr me;

	public static List<MyEffect> listEffect = new List<MyEffect>();

	public static Vector3 posToCamera;

	public static Vector3 posLookAtCamera;

	public static Vector3 posLookAtCameraTo;

	public static Sprite[] sprCard;

	public static Material[] matCard;

	public static Sprite[][] sprEffKC;

	public static Material[][] matEffKC;

	public Avatar avatar;

	public Enemy enemy;

	public Card[][] card;

	public List<MySkill> listSkillEffect = new List<MySkill>();

	public int numberAttack;

	public bool[] isAbleHe = new bool[3];

	public MySpriteRender[] sprHe = new MySpriteRender[3];

	public float xBg;

	public float yBg;

	public float wBG;

	public static MapScr gI()
	{
		if (me == null)
			me = new MapScr();
		return me;
	}

	public static void addEffect(GameObject obj, int time)
	{
		listEffect.Add(new MyEffect(obj, time));
	}

	public void start(int level)
	{
	}

	public void fire(int x, int y, int dx, int dy)
	{
	}

	public void setAnimChar(string name)
	{
	}

	public void setAttackNormal(bool isAvatar)
	{
	}

	public void setAttackDame(int dame, bool isSpecial)
	{
	}

	public void setAttackDameAvatar(int dame, bool isSkill, int he, bool isSpecial)
	{
	}

	public void setSkill(int dame)
	{
	}

	public void initSkillSpecial(int dame)
	{
	}

	public void setSkillSpecial(int index)
	{
	}

	public void closeSkillSpecial()
	{
	}

	public void doneFire(bool isAvatar)
	{
	}

	public void doneFireSkill()
	{
	}

	public void doneFireSkillBoss()
	{
	}

	public void addFlyDame(Vector3 pos, string text, float dx, float dy, bool isSpecial, int color, int colorBg)
	{
	}
}
