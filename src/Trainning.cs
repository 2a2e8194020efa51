/*
 * Draws a pulsing tutorial arrow that points at one control on whichever screen is current. The
 * constructor builds a root GameObject that holds the arrow sprite and records the sprite's
 * starting scale. Each call to update hides the arrow while a dialog is open. It moves the arrow
 * to the centre of a target sprite chosen by the current screen and the public index fields, then
 * grows or shrinks it one step. close destroys the root object and clears MyCanvas.train.
 */
using UnityEngine;

public class Trainning {
	
	private MyImage imgArrow;
	
	public byte indexWorldMap;
	
	public byte indexMap;
	
	public byte indexMainMenu;
	
	public byte indexUpdate;
	
	private MySpriteRender sprArrow;
					
	private GameObject objBg;
	
	private Vector3 scaleOld;
	
	private float scale;
	
	private sbyte dir = 1;
	
	public Trainning () {
		this.objBg = new GameObject ();
		this.objBg.name = "Trainning";
		this.imgArrow = new MyImage ("arrow");
		this.sprArrow = new MySpriteRender(this.objBg, "bg", this.imgArrow, 110);
		// Base scale that update adds its pulse offset to, so the offsets do not build up over
		// calls.
		this.scaleOld = this.sprArrow.obj.transform.localScale;
	}
	
	public void update(){
		this.sprArrow.obj.SetActive(MyCanvas.currentDialog == null);
		if (MyCanvas.currentScr == WorldMap.me){
			switch(this.indexWorldMap){
				// Centre of the target is x plus half of w, and y plus half of h. For example,
				// x=100 and w=40 give 120.
				case 0: this.sprArrow.setPosition(WorldMap.gI().sprIcon[1].x + WorldMap.gI().sprIcon[1].w/2f, WorldMap.gI().sprIcon[1].y + WorldMap.gI().sprIcon[1].h/2f); break;
				case 1: this.sprArrow.setPosition(WorldMap.gI().sprAva.x + WorldMap.gI().sprAva.w/2f, WorldMap.gI().sprAva.y + WorldMap.gI().sprAva.h/2f); break;
			}
		} else if (MyCanvas.currentScr == MainMenu.me){
			if (MyCanvas.currentPopup != null && MyCanvas.currentPopup == MiniMapPopup.me){
				this.sprArrow.setPosition(MiniMapPopup.gI().sprStart.x + MiniMapPopup.gI().sprStart.w/2f, MiniMapPopup.gI().sprStart.y + MiniMapPopup.gI().sprStart.h/2f);
			} else {
				if (indexMainMenu == 0){
					this.sprArrow.setPosition(MainMenu.gI().sprPoint[0].x + MainMenu.gI().sprPoint[0].w/2f, MainMenu.gI().sprPoint[0].y + MainMenu.gI().sprPoint[0].h/2f);
				} else if (indexMainMenu == 1){
					this.sprArrow.setPosition(MainMenu.gI().sprBack.x + MainMenu.gI().sprBack.w/2f, MainMenu.gI().sprBack.y + MainMenu.gI().sprBack.h/2f);
				}
			}
		} else if (MyCanvas.currentScr == MapScr.me){
			// The arrow shows only when some skill slot is enabled and has reached its unlock
			// amount. The first such slot from 0 to 2 gets the arrow. This overrides the dialog
			// check above.
			this.sprArrow.obj.SetActive(false);
			for (int i = 0; i<3;i++){
				if(MapScr.gI().isAbleHe[i] && MapScr.gI().avatar.numberHe[i] >= DataGame.listSkillData[i].max_Kc_UnlooK_Skill){
					this.sprArrow.obj.SetActive(true);
					this.sprArrow.setPosition(MapScr.gI().sprHe[i].x + MapScr.gI().sprHe[i].w/2f, MapScr.gI().sprHe[i].y + MapScr.gI().sprHe[i].h/2f);
					break;
				}
			}
			
		}else if (MyCanvas.currentScr == UpgradeScr.me){
			switch(this.indexUpdate){
				case 0: this.sprArrow.setPosition(UpgradeScr.gI().sprBgSkill_LV.x + UpgradeScr.gI().sprBgSkill_LV.w/2f, UpgradeScr.gI().sprBgSkill_LV.y + UpgradeScr.gI().sprBgSkill_LV.h/2f); break;
				case 1: this.sprArrow.setPosition(UpgradeScr.gI().sprBgSkill_Detail.x + UpgradeScr.gI().sprBgSkill_Detail.w/2f, UpgradeScr.gI().sprBgSkill_Detail.y + UpgradeScr.gI().sprBgSkill_Detail.h/2f); break;
			}
		}
		// Scale starts at 0 and changes by 0.01 per call. It flips direction once it passes ±0.05,
		// so it swings between about -0.06 and 0.06.
		this.sprArrow.obj.transform.localScale = new Vector3(this.scaleOld.x + this.scale, this.scaleOld.y + this.scale, this.scaleOld.z + this.scale);
		this.scale += 0.01f * this.dir;
		if (this.scale > 0.05f || this.scale < -0.05f) {
			this.dir *= -1;
		}
	}
	
	public void close () {
		// Destroys the root object and drops the canvas reference to this tutorial.
		Object.DestroyObject (this.objBg);
		MyCanvas.train = null;
	}
}
