/*
 * Drives one skill's visual effect by wrapping a spawned GameObject and its particle systems, and
 * is advanced once per frame through update(). The constructor gathers the ParticleSystems of the
 * root and of its direct children. update() counts down the removal and loop timers, glides the
 * object toward posTo, runs the behaviour for its type, and sets isRemove once nothing non-looping
 * is still playing. Several types chain into a second MySkill with step STEP_2, which is added to
 * MapScr.gI().listSkillEffect. isRemove only flags the effect; close() runs the action callback
 * and destroys the GameObject.
 */
using System;
using UnityEngine;

public class MySkill
{
	public const sbyte NONE = 0;

	public const sbyte SKILL_FIRE_RUN = 2;

	public const sbyte SKILL_1 = 3;

	public const sbyte Skill_LOC_XOAY = 4;

	public const sbyte Skill_FREEZE = 5;

	public const sbyte SKILL_THIEN_THACH = 6;

	public const sbyte SKILL_BOSS_0 = 7;

	public const sbyte SKILL_BOSS_1 = 8;

	public const sbyte SKILL_THIEN_THACK = 9;

	public const sbyte SKILL_PLAYER_5 = 10;

	public const sbyte SKILL_GOI_THIEN_THACK = 11;

	public const sbyte SKILL_BOSS_2 = 12;

	public const sbyte SKILL_BOSS_3 = 13;

	public const sbyte SKILL_DRAGON = 14;

	public const sbyte SKILL_SPECIAL_DRAGON = 15;

	public const sbyte SKILL_SPECIAL_SET = 16;

	public const sbyte SKILL_SPECIAL_BANG = 17;

	public const sbyte SKILL_BOSS_BANG_2 = 18;

	public const sbyte SKILL_BOSS_BANG_3 = 19;

	/// <summary>
	/// The constructor never sets step, so a new skill starts at STEP_1 (0) until its creator
	/// changes it.
	/// </summary>
	public const sbyte STEP_1 = 0;

	public const sbyte STEP_2 = 1;

	public const sbyte STEP_NOTHING = 2;

	public sbyte type;

	public sbyte step;

	public GameObject gameObject;

	public Transform transform;

	/// <summary>
	/// Frames left before isRemove is set, with -1 turning the countdown off. For example, 100 sets
	/// isRemove on the 100th update() call.
	/// </summary>
	public int timeRemove = -1;

	public bool isRemove;

	/// <summary>
	/// Frames left before setOffLoop() runs, or before a first-step Skill_FREEZE spawns its
	/// follow-up; at -1 or 0 nothing counts down.
	/// </summary>
	public int timeOffLoop = -1;

	/// <summary>
	/// The first childCount slots hold the ParticleSystems of the direct children and the last slot
	/// holds the root's; grandchildren are not collected.
	/// </summary>
	private ParticleSystem[] listPart;

	public IAction action;

	/// <summary>
	/// While this is true, stopped particles never flag removal, but timeRemove and per-type code
	/// still can.
	/// </summary>
	public bool isLoop;

	public int timeStartAnimAttack;

	private FadeInOutShaderColor fadeColor;

	/// <summary>
	/// For Skill_FREEZE, the enemy's GameObject, whose MeshRenderer colours are tinted and later
	/// restored.
	/// </summary>
	private GameObject objTaget;

	private Transform objSubDragon;

	private Transform objDummy;

	private int dame;

	public bool isMyPlayer;

	public Vector3 posTo;

	public Vector3 posToCamera;

	public Vector3 angleLook;

	public MySkill(GameObject obj, sbyte t, int dame)
	{
		type = t;
		this.dame = dame;
		gameObject = obj;
		transform = gameObject.transform;
		// posTo starts at the spawn position, so the glide in update() does nothing until a caller
		// moves posTo.
		posTo = transform.position;
		// The extra slot is reserved for the root's own ParticleSystem.
		listPart = new ParticleSystem[obj.transform.childCount + 1];
		for (int i = 0; i < obj.transform.childCount; i++)
		{
			Transform child = obj.transform.GetChild(i);
			listPart[i] = child.GetComponent<ParticleSystem>();
		}
		// A child or root without a ParticleSystem leaves a null slot here, which update() and
		// setOffLoop() skip.
		listPart[listPart.Length - 1] = transform.GetComponent<ParticleSystem>();
		switch (t)
		{
		case Skill_FREEZE:
		{
			Transform tranSphere = obj.transform.Find("Sphere");
			if (tranSphere != null)
			{
				fadeColor = tranSphere.GetComponent<FadeInOutShaderColor>();
			}
			// Captured here so that the STEP_2 instance can reset the enemy's colours later;
			// MapScr's enemy must exist when a freeze is created.
			objTaget = MapScr.gI().enemy.gameObject;
			break;
		}
		case SKILL_SPECIAL_DRAGON:
			objSubDragon = this.transform.Find("CamShakeOut");
			objDummy = this.transform.Find("Dragon/Dummy001");
			break;
		}
	}

	public void update()
	{
		// After reaching 0 (which sets the flag), the value drops once more to -1, and then the
		// countdown stops.
		if (timeRemove != -1)
		{
			timeRemove--;
			if (timeRemove == 0)
			{
				isRemove = true;
			}
		}
		// SKILL_FIRE_RUN and SKILL_1 move themselves or not at all, so they are excluded from the
		// shared glide toward posTo.
		if (transform != null && posTo != transform.position && type != SKILL_FIRE_RUN && type != SKILL_1)
		{
			// Moves at 5 units per second and never overshoots posTo.
			transform.position = Vector3.MoveTowards(transform.position, posTo, 5f * Time.deltaTime);
			// SKILL_BOSS_BANG_2 spawns a lightning blast on the avatar every frame while it is within
			// 1.5 units of posTo, and is marked for removal once within 0.1.
			if (Vector3.Distance(transform.position, posTo) < 1.5f && type == SKILL_BOSS_BANG_2)
			{
				if (Vector3.Distance(transform.position, posTo) < 0.1f)
				{
					isRemove = true;
				}
				// Every qualifying frame creates a new blast, wraps it as a MyEffect with 50 and
				// queues it in MapScr.listEffect.
				GameObject objBlast = UnityEngine.Object.Instantiate(Resources.Load("boss/boss/0/eff/2/LightningBlast")) as GameObject;
				objBlast.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, MapScr.gI().avatar.size.y / 2f, 0f);
				MyEffect item = new MyEffect(objBlast, 50);
				MapScr.listEffect.Add(item);
			}
		}
		switch (type)
		{
		case SKILL_SPECIAL_DRAGON:
			break;
		case SKILL_FIRE_RUN:
			// STEP_1 lerps by 5·deltaTime of the remaining gap each frame, so it slows as it
			// closes in; at 60 fps that is about 8% of the gap per frame.
			if (step == STEP_1)
			{
				transform.position = Vector3.Lerp(transform.position, MapScr.gI().enemy.transform.position, 5f * Time.deltaTime);
				if (Vector3.Distance(transform.position, MapScr.gI().enemy.transform.position) < 0.1f)
				{
					// The follow-up appears at a screen point offset from the background
					// rectangle, converted to world space one unit in front of the main camera.
					Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(MapScr.gI().xBg + MapScr.gI().wBG - 35f * MyCanvas.perZoom, Screen.height - MapScr.gI().yBg + 350f * MyCanvas.perZoom, 1f));
					GameObject obj = GResource.Instantiate(GResource.objFire_1_0, pos);
					MySkill mySkill = new MySkill(obj, SKILL_FIRE_RUN, 0);
					mySkill.isLoop = true;
					mySkill.isMyPlayer = true;
					mySkill.timeOffLoop = 100;
					mySkill.step = STEP_2;
					MapScr.gI().listSkillEffect.Add(mySkill);
					// Setting type to NONE stops this case from running again, leaving only the
					// 100-frame removal countdown.
					type = NONE;
					timeRemove = 100;
				}
			}
			else if (timeOffLoop > 0)
			{
				// In the STEP_2 follow-up, once the 100 looping frames run out, setOffLoop lets
				// the particles play out so the stopped-particle check can flag removal.
				timeOffLoop--;
				if (timeOffLoop == 0)
				{
					setOffLoop();
				}
			}
			// This counts in both steps while type is still SKILL_FIRE_RUN; any instance whose
			// counter reaches 20 triggers the attack animation.
			timeStartAnimAttack++;
			if (timeStartAnimAttack == 20)
			{
				MapScr.gI().setAnimChar("attack");
			}
			else if (timeStartAnimAttack == 200)
			{
				Out.println("isMyPlayer: " + isMyPlayer);
			}
			break;
		case Skill_FREEZE:
			// STEP_1 waits for a caller-set timeOffLoop to run out, then spawns the looping STEP_2
			// freeze and tints the enemy through the objTaget that the new instance's constructor
			// found.
			if (step == STEP_1)
			{
				if (timeOffLoop > 0)
				{
					timeOffLoop--;
					if (timeOffLoop == 0)
					{
						MySkill mySkill2 = new MySkill(UnityEngine.Object.Instantiate<GameObject>(GResource.objFreeze), Skill_FREEZE, 0);
						Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(MapScr.gI().xBg + MapScr.gI().wBG - 35f * MyCanvas.perZoom, Screen.height - MapScr.gI().yBg + 400f * MyCanvas.perZoom, 1f));
						mySkill2.transform.position = position;
						mySkill2.isLoop = true;
						mySkill2.step = STEP_2;
						MapScr.gI().listSkillEffect.Add(mySkill2);
						// Renderer.material gives the enemy its own material instance, so the tint
						// leaves the shared material alone.
						MeshRenderer renderer = mySkill2.objTaget.GetComponent<MeshRenderer>();
						renderer.material.SetColor("_Color", new Color(0.75686276f, 0.92156863f, 1f));
						renderer.material.SetColor("_Black", new Color(0.015686275f, 0.69803923f, 0.79607844f));
					}
				}
			}
			else if (fadeColor.fadeOutComplited)
			{
				// STEP_2 ends when the Sphere fade finishes: it flags removal and resets _Color to
				// white and _Black to black. It needs a Sphere child carrying
				// FadeInOutShaderColor.
				isRemove = true;
				MeshRenderer renderer = objTaget.GetComponent<MeshRenderer>();
				renderer.material.SetColor("_Color", new Color(1f, 1f, 1f));
				renderer.material.SetColor("_Black", new Color(0f, 0f, 0f));
			}
			break;
		case Skill_LOC_XOAY:
			// Counts down a caller-set timeOffLoop and then lets the looping particles run out.
			if (timeOffLoop > 0)
			{
				timeOffLoop--;
				if (timeOffLoop == 0)
				{
					setOffLoop();
				}
			}
			break;
		case SKILL_GOI_THIEN_THACK:
			timeStartAnimAttack++;
			break;
		case SKILL_1:
			timeStartAnimAttack++;
			break;
		case SKILL_THIEN_THACH:
			timeStartAnimAttack++;
			if (timeStartAnimAttack == 20)
			{
				MapScr.gI().setAnimChar("attack");
			}
			break;
		case SKILL_DRAGON:
			timeStartAnimAttack++;
			if (timeStartAnimAttack == 20)
			{
				MapScr.gI().setAnimChar("attack");
			}
			break;
		case SKILL_PLAYER_5:
			// The counter goes up twice per frame, so starting from 0 it hits 20 on the 10th
			// update, twice as soon as for the other types.
			timeStartAnimAttack++;
			timeStartAnimAttack++;
			if (timeStartAnimAttack == 20)
			{
				MapScr.gI().setAnimChar("attack");
			}
			break;
		case SKILL_BOSS_0:
			timeStartAnimAttack++;
			break;
		case SKILL_BOSS_1:
			timeStartAnimAttack++;
			break;
		}
		// Removal by particle state applies only to non-looping effects that are not already
		// flagged.
		if (isRemove || isLoop)
		{
			return;
		}
		// Any particle system still playing keeps the effect alive; if every slot is null, the
		// effect is flagged on its first non-looping update.
		for (int i = 0; i < listPart.Length; i++)
		{
			if (listPart[i] != null && !listPart[i].isStopped)
			{
				return;
			}
		}
		isRemove = true;
	}

	/// <summary>
	/// Turns off looping on each collected particle system so it finishes its current cycle. It
	/// also clears isLoop so that update() can flag removal once the particles stop.
	/// </summary>
	private void setOffLoop()
	{
		for (int i = 0; i < listPart.Length; i++)
		{
			if (listPart[i] != null)
			{
				listPart[i].loop = false;
			}
		}
		isLoop = false;
	}

	/// <summary>
	/// Runs the optional action callback before destroying the GameObject; Unity defers the actual
	/// destruction until the end of the frame.
	/// </summary>
	public void close()
	{
		if (action != null)
		{
			action.perform();
		}
		UnityEngine.Object.DestroyObject(gameObject);
	}
}
