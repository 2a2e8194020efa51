/*
 * Shows a world-map background sprite on a dedicated GameObject, which the constructor creates and
 * close() destroys.
 */
using System;
using UnityEngine;

public class StartScr : mScreen
{
	public GameObject objBG;
	public StartScr()
	{
		this.objBG = new GameObject();
		this.objBG.name = "StartScr 111";
		MySpriteRender bgSprite = new MySpriteRender(this.objBG, "bg", "worldMap/worldmap", -11);
		bgSprite.setPosition(0f, 0f);
	}

	public override void close()
	{
		UnityEngine.Object.DestroyObject(this.objBG);
	}
}
