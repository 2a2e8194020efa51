/*
 * Holds a base defence with an upgrade level and derives the levelled defence, upgrade time and
 * upgrade cost from that level.
 */
using UnityEngine;

public class DefInfo {
	public const sbyte NORMAL = 0;
	public const sbyte LUU = 1;
	public const sbyte SET = 2;
	public const sbyte BANG = 3;
	
	public int def;
	public sbyte level;
	public sbyte plusDef;
	public int totalTimeUpdate;
	public long timeStartUpdate = -1;
	public static int timeUpdate = 60*3;
	
	public DefInfo(){
	}
	
	/// <summary>
	/// Adds plusDef times each level from 1 to level: def 10, plusDef 2, level 3 gives 10 + 2 + 4 +
	/// 6 = 22.
	/// </summary>
	public int getDef(){
		int def = this.def;
		for(int i = 1; i < level + 1; i++){
			def += plusDef * i;
		}
		return def;
	}
	
	public int getTimeUpdate(){
		int time = 60*2;
		for(int i = 1; i < level + 1; i++){
			time += 60 * i;
		}
		return time;
	}
	
	public int getMoneyUpdate(){
		int coin = 60*2;
		for(int i = 1; i < level + 1; i++){
			coin += 150 * i;
		}
		return coin;
	}
}
