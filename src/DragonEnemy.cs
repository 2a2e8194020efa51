/*
 * Drives a boss enemy that loads its own scaled model and shadow, then plays its skills as
 * timelines counted in ticks. setSkill stores the skill index and damage and switches action to
 * T_SKILL. updateSkill, reached each tick through Enemy.fixUpdate, advances timeSkill and fires
 * animation, effect spawning and damage at exact counts for skills 1 to 3. Each timeline ends by
 * standing this enemy and the avatar, calling doneFireSkillBoss and resetting action. The normal
 * attack counts down to its hit and walks back to posOld once the attack clip stops.
 */
using UnityEngine;

public class DragonEnemy : Enemy {
	
	GameObject objEffSkill;
	
	public DragonEnemy(sbyte type){
		this.type_He = type;
		// type_He must be set first, since setPointDF picks the card scoring weights by element.
		setPointDF();
	}
	
	public override void create(Vector3 pos) {
		gameObject = Main.loadmap ( "boss/boss/6/clone");
		gameObject.name = "DragonEnemy";
		transform = gameObject.transform;
		transform.localScale = new Vector3(2.2f, 2.2f, 2.2f);
		// posOld keeps the shifted spawn point, and updateAttackNormal later sends the enemy back
		// to it.
		transform.position = posOld = pos + new Vector3(-0.4f, 0f, 0f);
		anim = gameObject.GetComponent<Animation>();
		boxCollider = gameObject.GetComponent<BoxCollider>();
		posName = transform.Find("name");
		size = boxCollider.bounds.size;
		
		GameObject shadow = Main.loadmap("boss/boss/shadow");
		shadow.transform.parent = transform;
		shadow.transform.localPosition = new Vector3(0, 0, 0.022f);
		shadow.transform.localScale = new Vector3(1, 1, 4);
		shadow.transform.eulerAngles = new Vector3(0, 0, 18);
	}
	
	public override void setSkill(int dame, int indexSkill){
		timeSkill = 0;
		this.indexSkill = indexSkill;
		dameSkill = dame;
		action = T_SKILL;
		Out.println("setSkill: " + indexSkill);
	}
	
	public override void updateSkill(){
		switch(action){
		case T_SKILL:
			timeSkill++;
			// Skill 1 plays attack2 at 10, spawns the flame at the mouth and fire on the avatar at
			// 90, deals damage at 105 and ends at 150.
			if(indexSkill == 1){
				if(timeSkill == 10){
					anim.CrossFade("attack2");
					// The avatar's collider stays disabled from count 10 until the end step at 150
					// turns it back on.
					MapScr.gI().avatar.boxCollider.enabled = false;
				}else if(timeSkill == 90){
					objEffSkill = Main.loadmap ( "effect/boss/6/Flamethrower");
					Transform tranMouth = transform.Find("Dummy001");
					objEffSkill.transform.eulerAngles = new Vector3(15, -90, 0);
					objEffSkill.transform.position = tranMouth.position + new Vector3(0, 0.35f, 0);
					
					GameObject skill = GameObject.Instantiate(GResource.objFire_1_0);
					skill.transform.position = MapScr.gI().avatar.transform.position;
					MyEffect effect = new MyEffect(skill, 200);
					MapScr.listEffect.Add(effect);
				}else if(timeSkill == 105){
					MapScr.gI().setAttackDame(dameSkill, false);
				}else if(timeSkill == 150){
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
					MapScr.gI().avatar.boxCollider.enabled = true;
				}
			}else if(indexSkill == 2){
				if(timeSkill == 10){
					anim.CrossFade("attack1");
				}else if(timeSkill == 80){
					GameObject objEffDanh = Main.loadmap( "effect/boss/6/Effect22");
					objEffDanh.transform.eulerAngles = new Vector3(350, 0, 0);
					objEffDanh.transform.position = transform.position;
				}else if(timeSkill == 85){
					MapScr.gI().setAttackDame(dameSkill, false);
					
					GameObject iceExplosion = Main.loadmap( "effect/boss/6/iceExplosionBase");
					iceExplosion.transform.position = MapScr.gI().avatar.transform.position;
				}else if(timeSkill == 140){
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
				}
			}else if(indexSkill == 3){
				if(timeSkill == 10){
					anim.CrossFade("attack2");
					objEffSkill = Main.loadmap( "effect/boss/5/iceBallBase");
					// The ice ball rides this head bone until count 70 unparents it.
					Transform posTranEff = transform.Find("Dummy001/Bip01/Bip01_Pelvis/Bip01_Spine/Bip01_Spine1/Bip01_Neck/Bip01_ Neck1/Bip01_Neck2/Bip01_Head/pos");
					objEffSkill.transform.parent = posTranEff;
					objEffSkill.transform.localPosition = Vector3.zero;
				}else if(timeSkill == 70){
					objEffSkill.transform.parent = null;
				}else if(timeSkill == 90){
					MySound.playSound(8, 1);
					
					GameObject skillThunder = GameObject.Instantiate(GResource.loadObject("effect/boss/6/ETF_M_LightningStrike"));
					skillThunder.transform.position = MapScr.gI().avatar.transform.position;
					
					MapScr.gI().setAttackDame(dameSkill, false);
					
					GameObject effDown3 = (GameObject)GameObject.Instantiate(Resources.Load("boss/boss/0/eff/1/LightningStrike"));
					effDown3.transform.position = MapScr.gI().avatar.transform.position;
					MyEffect myeff2 = new MyEffect(effDown3, 100);
					MapScr.listEffect.Add(myeff2);
					// The ball is destroyed in the same step that deals damage and spawns the
					// lightning on the avatar.
					GameObject.DestroyObject(objEffSkill);
				}else if(timeSkill == 120){
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
				}
				// From count 71 the loose ball moves toward the avatar by 5 * Time.deltaTime per
				// tick.
				if(timeSkill > 70 && objEffSkill != null){
					objEffSkill.transform.position = Vector3.MoveTowards(objEffSkill.transform.position, MapScr.gI().avatar.transform.position, 5 * Time.deltaTime);
				}
			}
			break;
		}
	}
	
	public override void scaleNo(GameObject obj) {
		obj.transform.localPosition = new Vector3(0f, 0.023f, 0);
		obj.transform.localScale = new Vector3(0.1f, 0.2f, 0.05f);
	}
	
	/// <summary>
	/// The counter drops by one per tick, and the hit and sound fire only when it equals 85, so a
	/// start value at or below 85 skips both.
	/// </summary>
	public override void updateAttackNormal(){
		timeEndAnimAttackNormal--;
		if(timeEndAnimAttackNormal == 85){
			setAttackNormal();
			MySound.playSound(1, 1f);
		}
		// Once the attack clip stops, both sides stand and action becomes T_MOVE_BACK with posLook
		// and posTo set to posOld.
		if(!anim.IsPlaying(anim_Attacknormal)){
			setAnimStand();
			MapScr.gI().avatar.setStand();
			action = T_MOVE_BACK;
			anim.Play("walk");
			posLook = posOld;
			posTo = posOld;
		}
	}
	
}
