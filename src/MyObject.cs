/*
 * Base class for the avatar and enemies: combat stats, a turn state machine in action, and shared
 * animation and effect helpers. setFire starts T_MOVE_FIRE toward a target. On arrival,
 * createAttackNormal switches to T_ATTACK; updateAttackNormal fires the setAttackNormal hook
 * partway through, then sends the object back to posOld, and arriving there reports the finished
 * turn to MapScr.doneFire. setHP, setDEF, setNo and setAttack change the *_To stat fields with
 * clamping, and subclasses override the virtual hooks.
 */
using System;
using UnityEngine;

public class MyObject
{
    public const string anim_Attacknormal = "attacknormal";

    public int HP = 5;

    public int HP_To = 1000;

    public int NO;

    public int NO_To;

    public int MAXHP = 1000;

    public int MAXNO = 100;

    public int DEF;

    public int DEF_To;

    public int PER_HP;

    public int hpPlus = 10;

    public int defPlus = 10;

    public int dameHPNormal = 20;

    public int dameHPSkill = 10;

    public int manaAdd = 5;

    public int dameMana = 20;

    public sbyte[] numberHe;

    public const sbyte AVATAR = 0;

    public const sbyte ENEMY = 1;

    public sbyte catalory;

    public GameObject gameObject;

    public Transform transform;

    public const sbyte T_NOTHING = 0;

    public const sbyte T_MOVE_FIRE = 1;

    public const sbyte T_MOVE_BACK = 2;

    public const sbyte T_ATTACK = 3;

    public const sbyte T_SKILL = 4;

    public const sbyte T_SKILL_SPECIAL = 5;

    public sbyte action;

    public Vector3 posOld;

    public int timeEndAnimAttackNormal;

    public Animation anim;

    public BoxCollider boxCollider;

    public Transform posName;

    public Vector3 size;

    public ParticleSystem particleNo;

    public bool isDie;

    public int timeSkill;

    public int indexSkill;

    public int dameSkill;

    public Vector3 posTo = Vector3.zero;

    public Vector3 posLook = Vector3.zero;

    /// <summary>
    /// The object faces this point after returning home.
    /// </summary>
    public Vector3 posKeDich = Vector3.zero;

    public MyObject()
    {
    }

    public virtual void update()
    {
        this.updateAction();
    }

    public virtual void fixUpdate()
    {
    }

    private void updateAction()
    {
        switch (this.action)
        {
            case T_MOVE_FIRE:
                // Moves 8 units per second; within 0.1 of posTo the attack starts, and action
                // leaves T_MOVE_FIRE.
                this.transform.position = Vector3.MoveTowards(this.transform.position, this.posTo, 8f * Time.deltaTime);
                if (Vector3.Distance(this.transform.position, this.posTo) < 0.1f)
                {
                    this.createAttackNormal();
                }
                break;
            case T_MOVE_BACK:
                this.transform.position = Vector3.MoveTowards(this.transform.position, this.posTo, 8f * Time.deltaTime);
                if (Vector3.Distance(this.transform.position, this.posTo) < 0.1f)
                {
                    this.action = T_NOTHING;
                    this.anim.Play("stand");
                    this.posLook = this.posKeDich;
                    // Tells MapScr whose turn has finished: true for the avatar.
                    MapScr.gI().doneFire(this.catalory == AVATAR);
                }
                break;
            case T_ATTACK:
                this.updateAttackNormal();
                break;
        }
        // Facing is applied every frame in every state; posLook defaults to the origin until it is
        // set.
        this.transform.LookAt(this.posLook);
    }

    public virtual void createAttackNormal()
    {
        this.action = T_ATTACK;
        this.anim.Play(anim_Attacknormal);
        // updateAttackNormal counts down this budget of 100 ticks, and subclasses time their hits
        // from it.
        this.timeEndAnimAttackNormal = 100;
    }

    public virtual void updateAttackNormal()
    {
        // The check comes before the decrement, so starting from 100 the hook fires on the 21st
        // call and the return starts on the 100th.
        if (this.timeEndAnimAttackNormal == 80)
        {
            this.setAttackNormal();
        }
        this.timeEndAnimAttackNormal--;
        if (this.timeEndAnimAttackNormal == 0)
        {
            this.setAnimStand();
            this.action = T_MOVE_BACK;
            this.anim.Play("walk");
            this.posLook = this.posOld;
            this.posTo = this.posOld;
        }
    }

    public virtual void setAnimStand()
    {
    }

    public virtual void setAttackNormal()
    {
    }

    public void setNo(int dameNo)
    {
        this.NO_To += dameNo;
        // NO_To is clamped to 0..MAXNO. At 0 the aura stops looping and ends after its current
        // cycle. At the maximum the aura is created once, parented to this object and placed by
        // scaleNo.
        if (this.NO_To <= 0)
        {
            this.NO_To = 0;
            if (this.particleNo != null)
            {
                ParticleSystem.MainModule main = this.particleNo.main;
                main.loop = false;
            }
        }
        if (this.NO_To >= this.MAXNO)
        {
            this.NO_To = this.MAXNO;
            if (this.particleNo == null)
            {
                GameObject obj = Main.loadObj("eff/no/CFXM_SpikyAura_Character");
                obj.name = "NO";
                obj.transform.parent = this.transform;
                this.scaleNo(obj);
                this.particleNo = obj.transform.GetComponent<ParticleSystem>();
            }
        }
    }

    public virtual void scaleNo(GameObject obj)
    {
        obj.transform.localPosition = new Vector3(0.27f, 0f, 0.31f);
        obj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
    }

    public void setHP(int dame)
    {
        // dame is signed: negative damages and positive heals. The result is clamped to 0..MAXHP;
        // for example, HP_To 990 plus 30 gives 1000.
        this.HP_To += dame;
        if (this.HP_To < 0)
        {
            this.HP_To = 0;
        }
        if (this.HP_To > this.MAXHP)
        {
            this.HP_To = this.MAXHP;
        }
    }

    public void setDEF(int dame)
    {
        this.DEF_To += dame;
        if (this.DEF_To < 0)
        {
            this.DEF_To = 0;
        }
        // Defense uses the same MAXHP ceiling.
        if (this.DEF_To > this.MAXHP)
        {
            this.DEF_To = this.MAXHP;
        }
    }

    public void setAttack(int dame, bool isSpecial)
    {
        // Defense absorbs damage first. With DEF_To 30 and dame 50, a popup shows 30, DEF_To
        // becomes 0, and HP_To drops by 20 with a second popup. With DEF_To 80, the same hit
        // leaves DEF_To at 30 and HP unchanged.
        if (this.DEF_To > 0)
        {
            if (this.DEF_To > dame)
            {
                this.DEF_To -= dame;
                MapScr.gI().addFlyDame(this.posName.position, "-" + dame, 0.5f, -1f, isSpecial, 0xFFFFFF, 0xD1CFCF);
                dame = 0;
            }
            else
            {
                dame -= this.DEF_To;
                MapScr.gI().addFlyDame(this.posName.position, "-" + this.DEF_To, 0.5f, -1f, isSpecial, 0xFFFFFF, 0xD1CFCF);
                this.DEF_To = 0;
            }
        }
        this.HP_To -= dame;
        // The HP popup appears only when some damage gets past defense.
        if (dame != 0)
        {
            MapScr.gI().addFlyDame(this.posName.position, "-" + dame, 0f, -1f, isSpecial, 0xFF0000, 0xFFCCCC);
        }
        // Only the lower bound is clamped here.
        if (this.HP_To < 0)
        {
            this.HP_To = 0;
        }
    }

    public virtual void setFire(Vector3 posTo)
    {
        this.action = T_MOVE_FIRE;
        // This only sets up the approach; updateAction does the movement and starts the attack.
        this.anim.CrossFade("walk");
        this.posTo = posTo;
    }

    public virtual void setSkill(int dame, int indexSkill)
    {
    }

    public virtual void setSkillSpecial(int dame, int indexSkill)
    {
    }

    public virtual void setDamage()
    {
        this.anim.CrossFade("damage");
        Out.println("setDamage");
        // GResource.loadEffect must have filled objEffBlood first; the splash sits at half the
        // object's height and is registered with MapScr for 100 ticks.
        GameObject blood = UnityEngine.Object.Instantiate(GResource.objEffBlood) as GameObject;
        blood.transform.position = this.transform.position + new Vector3(0f, this.size.y / 2f, 0f);
        MapScr.addEffect(blood, 100);
    }

    public virtual void setDie()
    {
        this.isDie = true;
        this.setAnimDie();
    }

    /// <summary>
    /// Plays the death pose without setting isDie, as GauEnemy does on the avatar, so a later
    /// setStand can still bring it back to stand.
    /// </summary>
    public void setAnimDie()
    {
        this.anim.CrossFade("die");
        GameObject blood = UnityEngine.Object.Instantiate(GResource.objEffBlood) as GameObject;
        blood.transform.position = this.transform.position + new Vector3(0f, this.size.y / 2f, 0f);
        MapScr.addEffect(blood, 100);
    }

    public virtual void setStand()
    {
        Out.println("setStand: " + this.isDie);
        // Dead objects keep their death pose.
        if (!this.isDie)
        {
            this.anim.CrossFade("stand");
        }
    }

    public virtual void close()
    {
        UnityEngine.Object.DestroyObject(this.gameObject);
    }
}
