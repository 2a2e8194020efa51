/*
 * A boss enemy whose attacks are frame-counted timelines, run by updateSkill() while action is
 * T_SKILL. setFire starts the normal attack, which is timeline 3. setSkill starts an element skill
 * whose timeline is chosen by type_He; its indexSkill argument only picks the animation. Each
 * timeline spawns effect prefabs at fixed frames and applies damage through MapScr. At its last
 * frame it returns both characters to standing, reports completion to MapScr, and resets action
 * and timeSkill.
 */
using UnityEngine;

public class PhapSuEnemy : Enemy
{
	private Transform transSkillNormal;

	private GameObject objEffSkill;

	public PhapSuEnemy(sbyte type)
	{
		type_He = type;
		setPointDF();
	}

	public override void create(Vector3 pos)
	{
		gameObject = Main.loadmap("boss/boss/5/clone");
		gameObject.name = "PhapSuEnemy";
		transform = gameObject.transform;
		transform.position = pos;
		anim = gameObject.GetComponent<Animation>();
		boxCollider = gameObject.GetComponent<BoxCollider>();
		posName = transform.Find("name");
		size = boxCollider.bounds.size;
		GameObject shadow = Main.loadmap("boss/boss/shadow");
		shadow.transform.parent = transform;
		shadow.transform.localPosition = new Vector3(0f, 0f, 0.022f);
		shadow.transform.localScale = new Vector3(0.3f, 1f, 1.1f);
		shadow.transform.eulerAngles = new Vector3(0f, 0f, 18f);
		Transform posEff = this.transform.Find("root/spine/chest/neck/head/mouth/eff");
		loadEffHe(posEff);
		// This hand bone is where projectiles spawn and are carried.
		transSkillNormal = this.transform.Find("root/spine/chest/shoulder_R/Arm_R/elbow_R/hand_R/index_R");
	}

	public override void setFire(Vector3 posTo)
	{
		// posTo is ignored, and timeline 3 always aims at MapScr's avatar.
		action = T_SKILL;
		indexSkill = 3;
		timeSkill = 0;
		anim.Play(anim_Attacknormal);
	}

	public override void setSkill(int dame, int indexSkill)
	{
		timeSkill = 0;
		// The timeline follows type_He. The indexSkill parameter only selects attack1 to attack3,
		// and any other value starts no new animation.
		this.indexSkill = type_He;
		dameSkill = dame;
		action = T_SKILL;
		switch (indexSkill)
		{
		case 0:
			anim.Play("attack1");
			break;
		case 1:
			anim.Play("attack2");
			break;
		case 2:
			anim.Play("attack3");
			break;
		}
	}

	public override void updateSkill()
	{
		switch (action)
		{
		case T_SKILL:
			// timeSkill counts updateSkill calls from 0, so the first call sees 1; the frame
			// numbers below are these counts.
			timeSkill++;
			if (indexSkill == 0)
			{
				if (timeSkill == 50)
				{
					GameObject blackHole = Main.loadmap("effect/boss/5/blackHoleBase");
					blackHole.transform.position = transSkillNormal.position;
				}
				else if (timeSkill == 90)
				{
					GameObject deathExplosion = Main.loadmap("effect/boss/5/deathExplosionBase");
					deathExplosion.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, 0f);
					// Damage lands at frame 90, 40 frames after the black hole appears, and the
					// finish follows 30 frames later.
					MapScr.gI().setAttackDame(dameSkill, false);
					MySound.playSound(3, 1f);
				}
				else if (timeSkill == 120)
				{
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
				}
			}
			else if (indexSkill == 1)
			{
				if (timeSkill == 100)
				{
					GameObject lightningBolt = Main.loadmap("effect/boss/5/lightningBoltBase");
					lightningBolt.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, 0f);
					MapScr.gI().setAttackDame(dameSkill, false);
				}
				else if (timeSkill == 120)
				{
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
				}
			}
			else if (indexSkill == 2)
			{
				if (timeSkill == 100)
				{
					objEffSkill = Main.loadmap("effect/boss/5/iceBallBase");
					// The ice ball appears 4 units above the avatar at frame 100. The explosion
					// and damage follow at 120, and the ball is destroyed at 150.
					objEffSkill.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, 4f, 0f);
				}
				else if (timeSkill == 120)
				{
					GameObject iceExplosion = Main.loadmap("effect/boss/5/iceExplosionBase");
					iceExplosion.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, 0f);
					MapScr.gI().setAttackDame(dameSkill, false);
				}
				else if (timeSkill == 150)
				{
					setStand();
					MapScr.gI().avatar.setStand();
					MapScr.gI().doneFireSkillBoss();
					action = T_NOTHING;
					timeSkill = 0;
					Object.DestroyObject(objEffSkill);
				}
				if (timeSkill > 100 && objEffSkill != null)
				{
					// From frame 101 the ball ends each frame placed on the avatar's position.
					objEffSkill.transform.position = Vector3.MoveTowards(objEffSkill.transform.position, MapScr.gI().avatar.transform.position, 5f * Time.deltaTime);
					objEffSkill.transform.position = MapScr.gI().avatar.transform.position;
				}
			}
			else if (indexSkill == 3)
			{
				if (timeSkill == 10)
				{
					// Parented to the hand with a zero offset, so the ball follows the attack
					// animation until frame 65.
					objEffSkill = Main.loadmap("effect/boss/5/iceBallBase");
					objEffSkill.transform.parent = transSkillNormal;
					objEffSkill.transform.localPosition = Vector3.zero;
				}
				else
				{
					if (timeSkill == 65)
					{
						// Detaching the ball at frame 65 lets it fly on its own from then on.
						objEffSkill.transform.parent = null;
					}
					else if (timeSkill == 80)
					{
						MapScr.gI().setAttackNormal(false);
					}
					else if (timeSkill == 110)
					{
						setStand();
						MapScr.gI().avatar.setStand();
						MapScr.gI().doneFire(false);
						action = T_NOTHING;
						timeSkill = 0;
						Object.DestroyObject(objEffSkill);
					}
					if (timeSkill > 65 && objEffSkill != null)
					{
						// Flies at 15 units per second toward the avatar's mid-height, offset by
						// -0.5 on z. Damage comes at frame 80 and cleanup at 110.
						objEffSkill.transform.position = Vector3.MoveTowards(target: MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, -0.5f), current: objEffSkill.transform.position, maxDistanceDelta: 15f * Time.deltaTime);
					}
				}
			}
			break;
		}
	}

	public override void scaleNo(GameObject obj)
	{
		// Places the given object at z 0.023 in its parent's space and scales it to a tenth on
		// every axis.
		obj.transform.localPosition = new Vector3(0f, 0f, 0.023f);
		obj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
	}
}
