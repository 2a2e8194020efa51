/*
 * Defines a boss enemy whose skill attack follows a tick timeline: setSkill plays attack2,
 * disables the collider and zeroes timeSkill, and updateSkill counts the ticks. During ticks 20 to
 * 49, setSkillHe spawns effects chosen by the element in type_He. At 30 the animation freezes, and
 * at 60 it resumes while MapScr applies the damage to the avatar. Once attack2 stops, the boss
 * stands, re-enables its collider and reports to MapScr.doneFireSkillBoss. Normal attacks count
 * timeEndAnimAttackNormal down and walk back to posOld when the attack animation ends.
 */
using System;
using UnityEngine;

public class ChoBaDauEnemy : Enemy
{
	private GameObject[] objEffSkill;

	public ChoBaDauEnemy(sbyte type)
	{
		this.type_He = type;
		this.setPointDF();
	}

	public override void create(Vector3 pos)
	{
		this.gameObject = Main.loadmap("boss/boss/3/clone");
		this.gameObject.name = "ChoBaDauEnemy";
		this.transform = this.gameObject.transform;
		this.transform.position = pos;
		this.anim = this.gameObject.GetComponent<Animation>();
		this.boxCollider = this.gameObject.GetComponent<BoxCollider>();
		// The name anchor sits under the spine bone of the model, not under the root.
		Transform tranSpine = this.transform.Find("root1/Pelvis/Spine1/Spine2");
		this.posName = tranSpine.Find("name");
		this.size = this.boxCollider.bounds.size;
		GameObject shadow = Main.loadmap("boss/boss/shadow");
		// The shadow is parented first, so the local offset, scale and tilt that follow are
		// relative to the boss.
		shadow.transform.parent = this.transform;
		shadow.transform.localPosition = new Vector3(0f, 0f, 0.075f);
		shadow.transform.localScale = new Vector3(0.5f, 1f, 1.2f);
		shadow.transform.eulerAngles = new Vector3(0f, 0f, 18f);
	}

	public override void setSkill(int dame, int indexSkill)
	{
		this.timeSkill = 0;
		this.indexSkill = indexSkill;
		this.dameSkill = dame;
		this.action = T_SKILL;
		this.anim.Play("attack2");
		this.boxCollider.enabled = false;
	}

	public override void updateSkill()
	{
		switch (this.action)
		{
		case T_SKILL:
			this.timeSkill++;
			// setSkillHe runs on every tick of this window, but each element acts only on its own
			// listed ticks.
			if (this.timeSkill >= 20 && this.timeSkill < 50)
			{
				this.setSkillHe();
			}
			if (this.timeSkill == 30)
			{
				this.anim["attack2"].speed = 0f;
			}
			else if (this.timeSkill == 60)
			{
				this.anim["attack2"].speed = 1f;
				MapScr.gI().setAttackDame(this.dameSkill, false);
				// The LUA element adds an extra fire effect 0.3 above the avatar as the damage
				// lands.
				if (this.type_He == LUA)
				{
					GameObject objFire = GResource.Instantiate(GResource.objFire_1_0, Vector3.zero);
					objFire.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, 0.3f, 0f);
					MyEffect item = new MyEffect(objFire, 200);
					MapScr.listEffect.Add(item);
				}
			}
			else if (this.timeSkill > 60 && !this.anim.IsPlaying("attack2"))
			{
				this.setStand();
				this.action = T_NOTHING;
				this.timeSkill = 0;
				this.boxCollider.enabled = true;
				MapScr.gI().doneFireSkillBoss();
			}
			break;
		}
	}

	private void setSkillHe()
	{
		// Both anchors are looked up on every call; the second one is used only by the LUA branch.
		Transform tranPonytail1 = this.transform.Find("root1/Pelvis/Spine1/Spine2/Neck/Head1/Ponytail2 1/pos");
		Transform tranPonytail2 = this.transform.Find("root1/Pelvis/Spine1/Spine2/Neck/Head/Ponytail2/pos");
		switch (this.type_He)
		{
		case LUA:
			// LUA: one looping FireThrower_w_smoke effect per anchor, 0.1 above it, each
			// registered with MapScr as a MySkill with timeRemove 100.
			if (this.timeSkill == 20)
			{
				this.objEffSkill = new GameObject[2];
				this.objEffSkill[0] = GResource.Instantiate(Resources.Load<GameObject>("effect/boss/3/FireThrower_w_smoke"), tranPonytail1.position + new Vector3(0f, 0.1f, 0f));
				MySkill mySkill = new MySkill(this.objEffSkill[0], MySkill.SKILL_BOSS_3, 0);
				mySkill.step = MySkill.STEP_1;
				mySkill.isLoop = true;
				mySkill.timeRemove = 100;
				MapScr.gI().listSkillEffect.Add(mySkill);
				this.objEffSkill[1] = GResource.Instantiate(Resources.Load<GameObject>("effect/boss/3/FireThrower_w_smoke"), tranPonytail2.position + new Vector3(0f, 0.1f, 0f));
				MySkill mySkill2 = new MySkill(this.objEffSkill[1], MySkill.SKILL_BOSS_3, 0);
				mySkill2.step = MySkill.STEP_1;
				mySkill2.isLoop = true;
				mySkill2.timeRemove = 100;
				MapScr.gI().listSkillEffect.Add(mySkill2);
				MySound.playSound(12, 1f);
			}
			break;
		case BANG:
			// BANG disables the collider again, though setSkill already did, and adds sparks
			// turned -90 degrees on z plus a storm effect. On ticks 25, 29, 39 and 49 it drops a
			// static charge at the avatar's mid-height.
			if (this.timeSkill == 20)
			{
				this.boxCollider.enabled = false;
				GameObject objSparks = GResource.Instantiate(Main.loadObj("boss/boss/3/skill/2/StarfallSparks"), tranPonytail1.position + new Vector3(0f, 0.1f, 0f));
				objSparks.transform.eulerAngles = new Vector3(0f, 0f, -90f);
				MySkill mySkill = new MySkill(objSparks, MySkill.SKILL_BOSS_3, 0);
				mySkill.step = MySkill.STEP_1;
				mySkill.isLoop = true;
				mySkill.timeRemove = 100;
				MapScr.gI().listSkillEffect.Add(mySkill);
				GameObject objStorm = UnityEngine.Object.Instantiate(Resources.Load("boss/boss/3/skill/2/IcefallStorm")) as GameObject;
				objStorm.transform.position = tranPonytail1.position + new Vector3(0f, 0.1f, 0f);
				MyEffect item = new MyEffect(objStorm, 150);
				MapScr.listEffect.Add(item);
				MySound.playSound(12, 1f);
			}
			else if (this.timeSkill == 25 || this.timeSkill == 29 || this.timeSkill == 39 || this.timeSkill == 49)
			{
				GameObject objCharge = UnityEngine.Object.Instantiate(Resources.Load("boss/boss/0/eff/2/StaticChargeEffect")) as GameObject;
				objCharge.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, 0f);
				MyEffect item = new MyEffect(objCharge, 150);
				MapScr.listEffect.Add(item);
			}
			break;
		case SET:
			if (this.timeSkill == 20)
			{
				// SET: a photon shot whose EffectSettings target is the avatar, aimed at the top
				// of the avatar's collider and kept with timeRemove 400.
				GameObject objPhoton = Main.loadmap("boss/boss/2/skill/1/PhotonShotMobile");
				EffectSettings effect = objPhoton.GetComponent<EffectSettings>();
				effect.Target = MapScr.gI().avatar.gameObject;
				objPhoton.transform.position = tranPonytail1.position + new Vector3(0f, 0.1f, 0f);
				objPhoton.transform.eulerAngles = new Vector3(0f, -90f, 0f);
				MySkill mySkill = new MySkill(objPhoton, MySkill.SKILL_BOSS_2, 0);
				mySkill.step = MySkill.STEP_1;
				mySkill.isLoop = true;
				mySkill.timeRemove = 400;
				mySkill.posTo = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y, 0f);
				MapScr.gI().listSkillEffect.Add(mySkill);
				MySound.playSound(12, 1f);
			}
			break;
		}
	}

	/// <summary>
	/// Applies this model's fixed local offset and scale to the given object.
	/// </summary>
	public override void scaleNo(GameObject obj)
	{
		obj.transform.localPosition = new Vector3(0f, -0.008f, 0.064f);
		obj.transform.localScale = new Vector3(0.1f, 0.2f, 0.05f);
	}

	/// <summary>
	/// The hit and sound 13 fire at 80. The countdown decrements before the end check, and once
	/// anim_Attacknormal stops, the avatar is stood up and the boss walks back to posOld.
	/// </summary>
	public override void updateAttackNormal()
	{
		if (this.timeEndAnimAttackNormal == 80)
		{
			this.setAttackNormal();
			MySound.playSound(13, 1f);
		}
		this.timeEndAnimAttackNormal--;
		if (!this.anim.IsPlaying(anim_Attacknormal))
		{
			this.setAnimStand();
			MapScr.gI().avatar.setStand();
			this.action = T_MOVE_BACK;
			this.anim.Play("walk");
			this.posLook = this.posOld;
			this.posTo = this.posOld;
		}
	}
}
