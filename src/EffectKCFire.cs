/*
 * Plays a six-frame sprite animation from MapScr's effect tables, changing frame every third
 * update call, then flags itself for removal.
 */
using UnityEngine;

public class EffectKCFire
{
	
	public MySpriteRender spr;
	
	int count;
	
	public bool isRemove;
	
	
	int indexSpr;
	
	public EffectKCFire(GameObject objBg, int index, float w0)
	{
		spr = new MySpriteRender(objBg, "effect", MapScr.matEffKC[index][0], 
			MapScr.sprEffKC[index][0], (sbyte)-9, w0);
		
		indexSpr = index;
	}
	
	public void setPosition(float x, float y)
	{
		spr.setPosition(x - spr.w / 2, y - spr.h / 2);
	}
	
	public void update()
	{
		count++;
		// Count 18 gives 18 / 3 = 6, so frames 0 to 5 are shown, and frame 5 holds for counts 15
		// to 17.
		if (count / 3 >= 6)
		{
			isRemove = true;
			return;
		}
		
		if (count % 3 == 0)
		{
			spr.setSprite(MapScr.sprEffKC[indexSpr][(count / 3)], MapScr.matEffKC[indexSpr][(count / 3)]);
		}
	}
	
	public void close()
	{
		GameObject.DestroyObject(spr.obj);
	}
}
