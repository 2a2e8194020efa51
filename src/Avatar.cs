/*
 * Drives the player character: create builds it from a loaded prefab, update eases the displayed
 * DEF, HP and NO toward their targets, and fixUpdate runs the skill timelines. setSkill and
 * setSkillSpecial zero timeSkill and store indexSkill and the damage. updateSkill then adds one to
 * timeSkill per call and fires events at fixed tick values, calling MapScr for damage, effects and
 * camera, before it returns action to T_NOTHING. Normal attacks use a countdown instead:
 * createAttackNormal picks a combo animation and sets timeEndAnimAttackNormal to 100, and
 * updateAttackNormal reacts at set values, then walks back to posOld once the animation stops.
 */
using System;
using UnityEngine;

public class Avatar : MyObject
{
    public float maxPerHP;

    /// <summary>
    /// Read only by special skill 0 in updateSkill, which moves it toward the enemy and aims the
    /// camera at it. This class only ever sets it, to null, at tick 500 of that timeline.
    /// </summary>
    public MySkill skill;

    public int[] defHe = new int[] { 15, 20, 25 };

    public int[] levelDefHe = new int[] { 1, 1, 1 };

    public int levelHP = 1;

    /// <summary>
    /// Bounds size of the collider, cached in create; setDamage uses its height to place the blood
    /// effect.
    /// </summary>
    public Vector3 size;

    /// <summary>
    /// Name of the combo animation chosen by createAttackNormal; it keeps its last value when no
    /// combo case matches.
    /// </summary>
    private string nameAnim = string.Empty;

    /// <summary>
    /// Combo number computed in createAttackNormal; it selects the branch of updateAttackNormal and
    /// so which animation is checked for the end of the attack.
    /// </summary>
    private int numberChem;

    /// <summary>
    /// Only tags the category; the game object, animation and collider exist only after create.
    /// </summary>
    public Avatar()
    {
        catalory = AVATAR;
    }

    /// <summary>
    /// In this class this is the only place that assigns gameObject, transform, anim, boxCollider
    /// and posName, so it must run before any member that uses them.
    /// </summary>
    public void create()
    {
        gameObject = Main.loadmap("char/0/clone");
        gameObject.name = "Avatar";
        transform = gameObject.transform;
        // The animated model is the "clone" child, so the Animation and the name anchor are looked
        // up under it, while the collider sits on the root.
        Transform t = transform.Find("clone");
        anim = t.GetComponent<Animation>();
        boxCollider = transform.GetComponent<BoxCollider>();
        size = this.boxCollider.bounds.size;
        posName = t.Find("root/hip/spine/head/name");
        // The shadow prefab is parented under the avatar so it moves with it, and it uses a fixed
        // scale and z tilt for this model.
        GameObject shadow = Main.loadmap("boss/boss/shadow");
        shadow.transform.localPosition = Vector3.zero;
        shadow.transform.parent = transform;
        shadow.transform.localScale = new Vector3(3.5f, 1f, 6f);
        shadow.transform.eulerAngles = new Vector3(0f, 0f, 343f);
    }

    /// <summary>
    /// Runs the base per-frame update first, then moves the displayed stats one increment toward
    /// their targets.
    /// </summary>
    public override void update()
    {
        base.update();
        this.updateCurHP_MANA();
    }

    /// <summary>
    /// Advances only the skill timeline; the base fixUpdate is not called here.
    /// </summary>
    public override void fixUpdate()
    {
        this.updateSkill();
    }

    /// <summary>
    /// Attack and stand animations go through MapScr instead of being played on anim directly.
    /// updateAttackNormal calls this at the hit moment of each combo.
    /// </summary>
    public override void setAttackNormal()
    {
        MapScr.gI().setAnimChar("attack");
        MapScr.gI().setAttackNormal(true);
    }

    public override void setAnimStand()
    {
        MapScr.gI().setAnimChar("stand");
    }

    public void setAttack(int dame, bool isSpecial)
    {
        base.setAttack(dame, isSpecial);
    }

    /// <summary>
    /// Each call moves each displayed value one step toward its target and clamps on arrival, so it
    /// never overshoots. DEF and HP step by PER_HP, and NO steps by a fixed 2. Example with PER_HP
    /// 2: HP 100 heading to an HP_To of 95 goes 98, 96, then 95 instead of 94.
    /// </summary>
    private void updateCurHP_MANA()
    {
        if (this.DEF != this.DEF_To)
        {
            if (this.DEF < this.DEF_To)
            {
                this.DEF += this.PER_HP;
                if (this.DEF > this.DEF_To)
                {
                    this.DEF = this.DEF_To;
                }
            }
            else
            {
                this.DEF -= this.PER_HP;
                if (this.DEF < this.DEF_To)
                {
                    this.DEF = this.DEF_To;
                }
            }
        }
        if (this.HP != this.HP_To)
        {
            if (this.HP < this.HP_To)
            {
                this.HP += this.PER_HP;
                if (this.HP > this.HP_To)
                {
                    this.HP = this.HP_To;
                }
            }
            else
            {
                this.HP -= this.PER_HP;
                if (this.HP < this.HP_To)
                {
                    this.HP = this.HP_To;
                }
            }
            // A negative HP target is raised to zero here, so after a lethal hit HP settles at
            // zero on later calls and not at the negative value.
            if (this.HP_To < 0)
            {
                this.HP_To = 0;
            }
        }
        if (this.NO != this.NO_To)
        {
            if (this.NO < this.NO_To)
            {
                this.NO += 2;
                if (this.NO > this.NO_To)
                {
                    this.NO = this.NO_To;
                }
            }
            else
            {
                this.NO -= 2;
                if (this.NO < this.NO_To)
                {
                    this.NO = this.NO_To;
                }
            }
        }
    }

    /// <summary>
    /// Each call adds one to timeSkill and compares it with exact tick values, so every event fires
    /// once. A timeline stops only when it sets action to T_NOTHING. The outer switch picks regular
    /// (T_SKILL) or special (T_SKILL_SPECIAL) skills, and the inner switch picks the indexSkill
    /// stored by setSkill or setSkillSpecial.
    /// </summary>
    private void updateSkill()
    {
        switch (this.action)
        {
            case T_SKILL:
                this.timeSkill++;
                switch (this.indexSkill)
                {
                    // Skill 3: at 85 MapScr launches the skill with sound 11. At 120 damage lands
                    // with variant 0 and the enemy plays its die animation. At 160 the enemy
                    // stands and MapScr is told the skill is done.
                    case 3:
                        switch (this.timeSkill)
                        {
                            case 85:
                                MapScr.gI().setSkill(this.dameSkill);
                                MySound.playSound(11, 1f);
                                break;
                            case 120:
                                MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 0, false);
                                MapScr.gI().enemy.setAnimDie();
                                break;
                            case 160:
                                MapScr.gI().enemy.setStand();
                                this.action = T_NOTHING;
                                MapScr.gI().doneFireSkill();
                                break;
                        }
                        break;
                    // Skill 5 sets the skill1 animation speed to 0 from tick 50 to 140, which
                    // freezes it. When the animation resumes, damage lands with variant 1, and the
                    // skill ends at 300. Its MapScr.setSkill call is made in setSkill, not here.
                    case 5:
                        switch (this.timeSkill)
                        {
                            case 50:
                                this.anim["skill1"].speed = 0f;
                                break;
                            case 140:
                                this.anim["skill1"].speed = 1f;
                                MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 1, false);
                                MapScr.gI().enemy.setAnimDie();
                                break;
                            case 300:
                                MapScr.gI().enemy.setStand();
                                this.action = T_NOTHING;
                                MapScr.gI().doneFireSkill();
                                break;
                        }
                        break;
                    // Skill 1 launches at 50 with sound 10. The hit at 160 also returns the avatar
                    // to standing and plays sound 9, and tick 250 ends the action.
                    case 1:
                        switch (this.timeSkill)
                        {
                            case 50:
                                MapScr.gI().setSkill(this.dameSkill);
                                MySound.playSound(10, 1f);
                                break;
                        }
                        if (this.timeSkill == 160)
                        {
                            MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 2, false);
                            MapScr.gI().enemy.setAnimDie();
                            this.setStand();
                            MySound.playSound(9, 1f);
                        }
                        else if (this.timeSkill == 250)
                        {
                            MapScr.gI().enemy.setStand();
                            this.action = T_NOTHING;
                            MapScr.gI().doneFireSkill();
                        }
                        break;
                }
                break;
            // Special skills also switch the camera to perspective and set MapScr's camera
            // position and look-at targets directly.
            case T_SKILL_SPECIAL:
                this.timeSkill++;
                switch (this.indexSkill)
                {
                    // Special 0, by tick: 20 init, 72 camera placed 2 units above the avatar and
                    // aimed at it, 80 special0 animation and MapScr effect, 100 perspective
                    // camera, 160 to 220 animation frozen, 350 damage, 400 stand, 500 end and
                    // clear skill. The branches are not in time order, but each tick matches at
                    // most one of them.
                    case 0:
                        if (this.timeSkill == 100)
                        {
                            MyCanvas.camera.orthographic = false;
                        }
                        else if (this.timeSkill == 20)
                        {
                            MapScr.gI().initSkillSpecial(this.dameSkill);
                        }
                        else if (this.timeSkill == 72)
                        {
                            MapScr.posToCamera = new Vector3(this.transform.position.x, this.transform.position.y + 2f, MyCanvas.camera.transform.position.z);
                            MapScr.posLookAtCameraTo = (MapScr.posLookAtCamera = this.transform.position);
                        }
                        else if (this.timeSkill == 80)
                        {
                            this.anim.Play("special0");
                            MapScr.gI().setSkillSpecial(this.indexSkill);
                        }
                        else if (this.timeSkill == 160)
                        {
                            this.anim["special0"].speed = 0f;
                        }
                        else if (this.timeSkill == 220)
                        {
                            this.anim["special0"].speed = 1f;
                        }
                        else if (this.timeSkill == 350)
                        {
                            MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 0, true);
                            MapScr.gI().enemy.setAnimDie();
                        }
                        else if (this.timeSkill == 400)
                        {
                            this.setStand();
                        }
                        else if (this.timeSkill == 500)
                        {
                            this.action = T_NOTHING;
                            this.skill = null;
                            MapScr.gI().enemy.setStand();
                            MapScr.gI().closeSkillSpecial();
                        }
                        // While skill is set, after tick 20 the camera looks at its
                        // Dragon/Dummy001 child, kept no lower than the avatar's height. After
                        // tick 250 the skill object moves toward the enemy by 2f * Time.deltaTime
                        // per call. Clearing skill at 500 stops both.
                        if (this.skill != null && this.skill.transform != null)
                        {
                            if (this.timeSkill > 250)
                            {
                                this.skill.posTo = Vector3.MoveTowards(this.skill.transform.position, MapScr.gI().enemy.transform.position, 2f * Time.deltaTime);
                                this.skill.transform.position = this.skill.posTo;
                            }
                            if (this.timeSkill > 20)
                            {
                                Transform tranDragon = this.skill.transform.Find("Dragon/Dummy001");
                                MapScr.posLookAtCameraTo = tranDragon.position;
                                if (MapScr.posLookAtCameraTo.y < this.transform.position.y)
                                {
                                    MapScr.posLookAtCameraTo = new Vector3(MapScr.posLookAtCameraTo.x, this.transform.position.y, MapScr.posLookAtCameraTo.z);
                                }
                            }
                        }
                        break;
                    // Ticks, in order: 1 init and hold position, 30 walk to one unit left of the
                    // target, 40 switch to perspective, 90 attack, 100 and 120 enemy flinches, 180
                    // damage, 300 walk back, 350 stand, face the target and end the action.
                    case 1:
                        if (this.timeSkill == 350)
                        {
                            this.setStand();
                            // Facing posKeDich after the walk back leaves the avatar looking at
                            // the target again.
                            this.posLook = this.posKeDich;
                            this.action = T_NOTHING;
                        }
                        else if (this.timeSkill == 300)
                        {
                            this.posTo = this.posOld;
                            this.posLook = this.posOld;
                            this.anim.Play("walk");
                            MapScr.gI().enemy.setStand();
                            MapScr.gI().closeSkillSpecial();
                        }
                        else if (this.timeSkill == 40)
                        {
                            MyCanvas.camera.orthographic = false;
                            MapScr.posLookAtCameraTo = (MapScr.posLookAtCamera = this.transform.position);
                        }
                        else if (this.timeSkill == 180)
                        {
                            MapScr.gI().setSkillSpecial(1);
                            MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 1, true);
                            MapScr.gI().enemy.setAnimDie();
                        }
                        else if (this.timeSkill == 90)
                        {
                            this.anim.Play("attack4");
                        }
                        else if (this.timeSkill == 100 || this.timeSkill == 120)
                        {
                            MapScr.gI().enemy.setDamage();
                        }
                        else if (this.timeSkill == 1)
                        {
                            MapScr.gI().initSkillSpecial(this.dameSkill);
                            // posTo is pinned to the current position, so the MoveTowards at the
                            // end of this case holds the avatar still until tick 30.
                            this.posTo = this.transform.position;
                        }
                        else if (this.timeSkill == 30)
                        {
                            this.posTo = this.posKeDich - new Vector3(1f, 0f, 0f);
                            this.anim.Play("walk");
                        }

                        // From tick 41 to 299 the camera sits 1 unit right of and 4 units above
                        // the avatar and looks 1 unit to its right, following it as it walks.
                        if (this.timeSkill > 40 && this.timeSkill < 300)
                        {
                            MapScr.posToCamera = new Vector3(this.transform.position.x + 1f, this.transform.position.y + 4f, MyCanvas.camera.transform.position.z);
                            MapScr.posLookAtCameraTo = this.transform.position + new Vector3(1f, 0f, 0f);
                        }
                        // Runs on every tick of this timeline, covering both the approach after
                        // tick 30 and the walk back after tick 300, at 3f * Time.deltaTime per
                        // call.
                        this.transform.position = Vector3.MoveTowards(this.transform.position, this.posTo, 3f * Time.deltaTime);
                        break;
                    // Special 2, by tick: 1 init with the camera aimed at the avatar, 100
                    // perspective camera and special2 animation, 200 effect, camera turned to the
                    // enemy and damage landed, 230 stand, 430 end.
                    case 2:
                        if (this.timeSkill == 1)
                        {
                            MapScr.gI().initSkillSpecial(this.dameSkill);
                            MapScr.posLookAtCameraTo = (MapScr.posLookAtCamera = this.transform.position);
                        }
                        else if (this.timeSkill == 100)
                        {
                            MyCanvas.camera.orthographic = false;
                            this.anim.Play("special2");
                        }
                        else if (this.timeSkill == 200)
                        {
                            MapScr.gI().setSkillSpecial(2);
                            MapScr.posLookAtCameraTo = MapScr.gI().enemy.transform.position;
                            MapScr.gI().setAttackDameAvatar(this.dameSkill, true, 2, true);
                            MapScr.gI().enemy.setAnimDie();
                        }
                        else if (this.timeSkill == 230)
                        {
                            this.setStand();
                        }
                        else if (this.timeSkill == 430)
                        {
                            this.action = T_NOTHING;
                            MapScr.gI().enemy.setStand();
                            MapScr.gI().closeSkillSpecial();
                        }
                        // From tick 41 to 329 the camera position follows 2 units above the
                        // avatar; its look-at target is left to the assignments above.
                        if (this.timeSkill > 40 && this.timeSkill < 330)
                        {
                            MapScr.posToCamera = new Vector3(this.transform.position.x, this.transform.position.y + 2f, MyCanvas.camera.transform.position.z);
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Resets the timeline clock and stores the index and damage for updateSkill. Only indices 3, 5
    /// and 1 start a timeline; any other index leaves action unchanged. Skill 5 calls
    /// MapScr.setSkill at once, while 3 and 1 wait for their tick in updateSkill, and skill 1
    /// reuses the special0 animation.
    /// </summary>
    public override void setSkill(int dame, int indexSkill)
    {
        this.timeSkill = 0;
        this.indexSkill = indexSkill;
        Out.println("setSkillaaa: " + indexSkill);
        this.dameSkill = dame;
        switch (indexSkill)
        {
            case 3:
                this.action = T_SKILL;
                this.anim.Play("skill0");
                break;
            case 5:
                this.action = T_SKILL;
                this.anim.Play("skill1");
                MapScr.gI().setSkill(this.dameSkill);
                break;
            case 1:
                this.action = T_SKILL;
                this.anim.Play("special0");
                break;
        }
    }

    /// <summary>
    /// Only sets up state; all work, initSkillSpecial included, happens at ticks in updateSkill.
    /// Indices 0 to 2 switch action to T_SKILL_SPECIAL, and other indices leave it unchanged.
    /// indexSkill and timeSkill are shared with regular skills, so starting one kind replaces the
    /// other.
    /// </summary>
    public override void setSkillSpecial(int dame, int indexSkillSpecial)
    {
        this.timeSkill = 0;
        this.indexSkill = indexSkillSpecial;
        Out.println("setSkillSpecial: " + indexSkill);
        this.dameSkill = dame;
        switch (indexSkillSpecial) 
        {
            case 0:
                this.action = T_SKILL_SPECIAL;
                break;
            case 1:
                this.action = T_SKILL_SPECIAL;
                break;
            case 2:
                this.action = T_SKILL_SPECIAL;
                break;
        }
    }

    /// <summary>
    /// Adds a blood effect on top of the base damage handling. It is placed half the cached
    /// collider height above the avatar's origin and handed to MapScr.addEffect with 100.
    /// </summary>
    public override void setDamage()
    {
        base.setDamage();
        GameObject blood = UnityEngine.Object.Instantiate(GResource.objEffBlood) as GameObject;
        blood.transform.position = this.transform.position + new Vector3(0f, size.y/2f, 0f);
        MapScr.addEffect(blood, 100);
    }

    /// <summary>
    /// Each call reads the countdown and decrements it only at the end. The first call after
    /// createAttackNormal therefore sees 100, and events fire on fixed calls: in combo 2, value 96
    /// is the fifth call. Every branch switches to T_MOVE_BACK and walks toward posOld once its
    /// attack animation is no longer playing.
    /// </summary>
    public override void updateAttackNormal()
    {
        switch (this.numberChem)
        {
            // Combo 2: the enemy flinches at 96, swing sounds play at 95 and 85, and the hit is
            // registered through setAttackNormal at 75.
            case 2:
                if (this.timeEndAnimAttackNormal == 95 || this.timeEndAnimAttackNormal == 85)
                {
                    MySound.playSound(2, 1f);
                }
                else if (this.timeEndAnimAttackNormal == 75)
                {
                    this.setAttackNormal();
                }
                else if (this.timeEndAnimAttackNormal == 96)
                {
                    MapScr.gI().enemy.anim.Play("damage");
                }

                if (!this.anim.IsPlaying("attack2"))
                {
                    this.setAnimStand();
                    MapScr.gI().enemy.setStand();
                    this.action = T_MOVE_BACK;
                    this.anim.Play("walk");
                    this.posLook = this.posOld;
                    this.posTo = this.posOld;
                }
                break;
            // Combo 3: ground rock hit and sound 1 at 45, swing sounds at 94, 85 and 60, enemy
            // flinches at 95 and 75. At 50 the hit registers and the enemy plays its die
            // animation. The rock check is a separate if, so it could fire in the same call as the
            // chain below.
            case 3:
                if (this.timeEndAnimAttackNormal == 45)
                {
                    GameObject rockHit = Main.loadmap("boss/boss/1/effHit/CFXM2_GroundRockHit");
                    rockHit.transform.position = MapScr.gI().enemy.transform.position;
                    MapScr.addEffect(rockHit, 100);
                    MySound.playSound(1, 1f);
                }

                if (this.timeEndAnimAttackNormal == 94 || this.timeEndAnimAttackNormal == 85 || this.timeEndAnimAttackNormal == 60)
                {
                    MySound.playSound(2, 1f);
                }
                else if (this.timeEndAnimAttackNormal == 75)
                {
                    MapScr.gI().enemy.anim.Play("damage");
                }
                else if (this.timeEndAnimAttackNormal == 95)
                {
                    MapScr.gI().enemy.anim.Play("damage");
                }
                else if (this.timeEndAnimAttackNormal == 50)
                {
                    this.setAttackNormal();
                    MapScr.gI().enemy.setAnimDie();
                }
                if (!this.anim.IsPlaying("attack3"))
                {
                    this.setAnimStand();
                    MapScr.gI().enemy.setStand();
                    this.action = T_MOVE_BACK;
                    this.anim.Play("walk");
                    this.posLook = this.posOld;
                    this.posTo = this.posOld;
                }
                break;
            // Handles numberChem 4 and any value other than 1 to 3. Case 1 comes after it in the
            // source, but C# matches cases regardless of order. The hit comes at 30 and the rock
            // effect at 0.
            default:
                if (this.timeEndAnimAttackNormal == 0)
                {
                    GameObject rockHit = Main.loadmap("boss/boss/1/effHit/CFXM2_GroundRockHit");
                    rockHit.transform.position = MapScr.gI().enemy.transform.position;
                    MapScr.addEffect(rockHit, 100);
                    MySound.playSound(1, 1f);
                }
                else if (this.timeEndAnimAttackNormal == 94 || this.timeEndAnimAttackNormal == 70)
                {
                    MySound.playSound(2, 1f);
                }
                else if (this.timeEndAnimAttackNormal == 75)
                {
                    MapScr.gI().enemy.anim.Play("damage");
                }
                else if (this.timeEndAnimAttackNormal == 95)
                {
                    MapScr.gI().enemy.anim.Play("damage");
                }
                else if (this.timeEndAnimAttackNormal == 30)
                {
                    this.setAttackNormal();
                    MapScr.gI().enemy.setAnimDie();
                }
                // The extra countdown check keeps the return walk from starting before the value
                // drops below 50, even if attack4 has already stopped playing.
                if (!this.anim.IsPlaying("attack4") && this.timeEndAnimAttackNormal < 50)
                {
                    this.setAnimStand();
                    MapScr.gI().enemy.setStand();
                    this.action = T_MOVE_BACK;
                    this.anim.Play("walk");
                    this.posLook = this.posOld;
                    this.posTo = this.posOld;
                }
                break;
            // Combo 1: the hit registers at 95 and the swing sound plays at 90.
            case 1:
                if (this.timeEndAnimAttackNormal == 95)
                {
                    this.setAttackNormal();
                }
                else if (this.timeEndAnimAttackNormal == 90)
                {
                    MySound.playSound(2, 1f);
                }

                if (!this.anim.IsPlaying("attack1"))
                {
                    this.setAnimStand();
                    MapScr.gI().enemy.setStand();
                    this.action = T_MOVE_BACK;
                    this.anim.Play("walk");
                    this.posLook = this.posOld;
                    this.posTo = this.posOld;
                }
                break;
        }
        this.timeEndAnimAttackNormal--;
    }

    /// <summary>
    /// Starts a normal attack with the countdown at 100. numberChem is MapScr's attack count plus
    /// one, divided by 3 as integers: numberAttack 2 to 4 gives combo 1, 5 to 7 combo 2, 8 to 10
    /// combo 3, and 11 to 13 combo 4. For any other result no case matches, and nameAnim keeps its
    /// previous value.
    /// </summary>
    public override void createAttackNormal()
    {
        this.action = T_ATTACK;
        this.timeEndAnimAttackNormal = 100;
        this.numberChem = (MapScr.gI().numberAttack + 1) / 3;
        switch (this.numberChem)
        {
            case 1:
                this.nameAnim = "attack1";
                break;
            case 2:
                this.nameAnim = "attack2";
                break;
            case 3:
                this.nameAnim = "attack3";
                break;
            case 4:
                this.nameAnim = "attack4";
                break;
        }
        this.anim.Play(this.nameAnim);
    }
}
