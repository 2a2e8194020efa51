/*
 * Runs a boss enemy whose model, name anchor and attacks depend on its element type_He. setFire
 * spawns a looping projectile at the right hand and starts timeline 0. That timeline keeps the
 * projectile on the hand, plays the attack clip at 100, applies the normal hit at 145 and ends at
 * 170 with doneFire. setSkill always selects timeline 1: setSkillHe spawns the element's skill
 * effect, damage lands at 25, and the timeline ends at 70 with doneFireSkillBoss.
 */
using UnityEngine;

public class FireEnemy : Enemy {
	
	GameObject objSkillNormal;
	
	Transform tranTay;
	
	public FireEnemy(sbyte type){
		this.type_He = type;
		// type_He must be set first, since setPointDF picks the card scoring weights by element.
		setPointDF();
	}
	
	public override void create(Vector3 pos) {
		// The model path ends in the element number, so LUA, SET and BANG each load their own
		// clone.
		gameObject = Main.loadmap ( "boss/boss/2/clone"+type_He);
		gameObject.name = "FireEnemy";
		transform = gameObject.transform;
		transform.position = pos;
		anim = gameObject.GetComponent<Animation>();
		boxCollider = gameObject.GetComponent<BoxCollider>();
		Transform tranName = null;
		// type_He must be LUA, SET or BANG for tranName to be found before posName is read from
		// it.
		switch(type_He){
		case LUA:
			tranName = transform.Find("hair_2");
			break;
		case SET:
			tranName = transform.Find("hair_2");
			break;
		case BANG:
			tranName = transform.Find("ice1");
			break;
		}
		
		posName = tranName.Find("name");
		size = boxCollider.bounds.size;
		// This hand bone is the spawn point for the projectiles in setFire and setSkillHe.
		tranTay = transform.Find("root/hip/spine1/spine2/R_hand1/R_hand12/R_hand13");
		
		GameObject shadow = Main.loadmap ( "boss/boss/shadow");
		shadow.transform.parent = transform;
		shadow.transform.localPosition = new Vector3(0, 0, 0.022f);
		shadow.transform.localScale = new Vector3(1.5f, 1, 2.5f);
		shadow.transform.eulerAngles = new Vector3(0, 0, 18);
	}
	
	public override void setFire(Vector3 posTo){
		// nameHe[type_He] picks the effect by element, so type_He must be 0 to 2 here as well.
		Vector3 pos = tranTay.position;
		string[] nameHe = new string[]{"fire","thunder","ice"};
		objSkillNormal = GResource.Instantiate ( Main.loadObj( "effect/boss/2/Effect15_Optimized "+nameHe[type_He]), pos);
		objSkillNormal.transform.eulerAngles = new Vector3(0, -90, 0);
		MySkill skill = new MySkill(objSkillNormal, MySkill.SKILL_BOSS_2, 0);
		skill.step = MySkill.STEP_1;
		skill.isLoop = true;
		skill.timeRemove = 400;
		MapScr.gI().listSkillEffect.Add(skill);
		
		action = T_SKILL;
		indexSkill = 0;
		timeSkill = 0;
	}
	
	public override void updateSkill(){
		switch(action){
		case T_SKILL:
			timeSkill++;
			Out.println("updateSkill: " + indexSkill);
			// Every step matches one exact count, so the order of checks does not matter, and the
			// hit at 145 comes before the end at 170.
			if(indexSkill == 0){
				objSkillNormal.transform.position = tranTay.position;
				if(timeSkill == 100){
					anim.Play(anim_Attacknormal);
				}else if(timeSkill == 170){
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFire(false);
					action = T_NOTHING;
					timeSkill = 0;
				}else if(timeSkill == 145){
					MapScr.gI().setAttackNormal(false);
				}
			}else if(indexSkill == 1){
				// Called on every tick of timeline 1, but it only acts on the exact counts checked
				// for each element.
				setSkillHe();
				if(timeSkill == 25){
					MapScr.gI().setAttackDame(dameSkill, false);
				}
				if(timeSkill == 70){
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					// timeSkill is not reset here; the next setSkill or setFire sets it back to 0.
					action = T_NOTHING;
				}
			}
			break;
		}
	}
	
	void setSkillHe(){
		switch(type_He){
		case LUA:
			// LUA fires two projectiles from the hand, at counts 20 and 25.
			if(timeSkill == 20 || timeSkill == 25){
				objSkillNormal = GResource.Instantiate(GResource.objSkillBoss_2[1], tranTay.position);
				objSkillNormal.transform.eulerAngles = new Vector3(0, -90, 0);
				MySkill skill = new MySkill(objSkillNormal, MySkill.SKILL_BOSS_2, 0);
				skill.step = MySkill.STEP_1;
				skill.isLoop = true;
				skill.timeRemove = 400;
				MapScr.gI().listSkillEffect.Add(skill);
			}
			break;
		case SET:
			// SET aims the photon shot at the avatar and sets posTo at the avatar's height,
			// position plus size.y.
			if(timeSkill == 20){
				objSkillNormal = Main.loadmap ("boss/boss/2/skill/1/PhotonShotMobile");
				EffectSettings effect = objSkillNormal.GetComponent<EffectSettings>();
				effect.Target = MapScr.gI().avatar.gameObject;
				objSkillNormal.transform.position = tranTay.position;
				objSkillNormal.transform.eulerAngles = new Vector3(0, -90, 0);
				MySkill skill = new MySkill(objSkillNormal, MySkill.SKILL_BOSS_2, 0);
				skill.step = MySkill.STEP_1;
				skill.isLoop = true;
				skill.timeRemove = 400;
				skill.posTo = MapScr.gI().avatar.transform.position + new Vector3(0, MapScr.gI().avatar.size.y, 0);
				MapScr.gI().listSkillEffect.Add(skill);
			}
			break;
		case BANG:
			// BANG keeps posTo at the hand's height and takes the avatar's x and z, so the effect
			// travels level.
			if(timeSkill == 20){
				objSkillNormal = Main.loadmap ("boss/boss/2/skill/2/ParticleScale");
				objSkillNormal.transform.position = tranTay.position;
				MySkill skill = new MySkill(objSkillNormal, MySkill.SKILL_BOSS_BANG_2, 0);
				skill.step = MySkill.STEP_1;
				skill.isLoop = true;
				skill.timeRemove = 400;
				skill.posTo = new Vector3(MapScr.gI().avatar.transform.position.x, tranTay.position.y, MapScr.gI().avatar.transform.position.z);
				MapScr.gI().listSkillEffect.Add(skill);
			}
			break;
		}
	}
	
	/// <summary>
	/// this.indexSkill is always set to 1, and attack2 starts right away, before the element
	/// effects spawn at count 20.
	/// </summary>
	public override void setSkill(int dame, int indexSkill){
		timeSkill = 0;
		this.indexSkill = 1;
		dameSkill = dame;
		action = T_SKILL;
		anim.Play("attack2");
	}
	
	public override void scaleNo(GameObject obj) {
		obj.transform.localPosition = new Vector3(0.02f, 0.021f, 0.005f);
		obj.transform.localScale = new Vector3(0.1f, 0.1f, 0.2f);
	}
}
