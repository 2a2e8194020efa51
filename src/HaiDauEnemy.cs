/*
 * Boss enemy with a ground-slam skill. create loads the model and fixes its element to BANG.
 * setSkill plays attack2; updateSkill damages the avatar on tick 40, spawning rock and elemental
 * effects at the avatar, then ends the boss turn on tick 140. Normal attacks follow the base state
 * machine with their own hit tick, and scaleNo places the rage aura for this model.
 */
using UnityEngine;

public class HaiDauEnemy : Enemy
{
    public HaiDauEnemy(sbyte type)
    {
        this.type_He = type;
        this.setPointDF();
    }

    public override void create(Vector3 pos)
    {
        this.gameObject = Main.loadmap("boss/boss/1/clone");
        this.gameObject.name = "HaiDauEnemy";
        this.transform = this.gameObject.transform;
        this.transform.position = pos;
        this.anim = this.gameObject.GetComponent<Animation>();
        // This overrides the element passed to the constructor, so setEffSkillHit takes the BANG
        // branch after create.
        this.type_He = BANG;
        Transform tranHead = this.transform.Find("root/hip/joint2/head1");
        this.loadEffHe(tranHead.Find("eff"));
        this.posName = tranHead.Find("name");
        this.size = this.transform.GetComponent<BoxCollider>().bounds.size;
        GameObject shadow = Main.loadmap("boss/boss/shadow");
        shadow.transform.parent = this.transform;
        shadow.transform.localPosition = new Vector3(0f, 0f, 0.113f);
        shadow.transform.localScale = new Vector3(1.7f, 1f, 3f);
        shadow.transform.eulerAngles = new Vector3(0f, 0f, 18f);
    }

    public override void setSkill(int dame, int indexSkill)
    {
        this.timeSkill = 0;
        // indexSkill is forced to 0, so every call starts the slam and the return below is never
        // taken.
        indexSkill = 0;
        this.indexSkill = indexSkill;
        this.dameSkill = dame;
        if (indexSkill != 0)
        {
            return;
        }
        this.action = T_SKILL;
        this.anim.Play("attack2");
        
    }

    public override void updateSkill()
    {
        switch (this.action)
        {
            case T_SKILL:
                this.timeSkill++;
                // The hit comes on tick 40 and the turn ends on tick 140. action stays T_SKILL
                // here, so the count keeps running past 140 without repeating either event.
                if (this.timeSkill == 40)
                {
                    MapScr.gI().setAttackDame(this.dameSkill, false);
                    this.setEffSkillHit();
                }
                else if (this.timeSkill == 140)
                {
                    MapScr.gI().doneFireSkillBoss();
                    this.setStand();
                }
                break;
        }
    }

    private void setEffSkillHit()
    {
        // Both effects are placed at the avatar and registered with MapScr for 100 ticks; the
        // elemental explosion reuses the prefabs in boss 0's effect folder.
        GameObject rockHit = Main.loadmap("boss/boss/1/effHit/CFXM2_GroundRockHit");
        rockHit.transform.position = MapScr.gI().avatar.transform.position;
        MapScr.addEffect(rockHit, 100);
        string str = string.Empty;
        switch (this.type_He)
        {
            case LUA:
                str = "FireExplosionNapalm";
                GameObject objFire = GResource.Instantiate(GResource.objFire_1_0, Vector3.zero);
                objFire.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, 0.3f, 0f);
                MyEffect item = new MyEffect(objFire, 200);
                MapScr.listEffect.Add(item);
                break;
            case SET:
                str = "LightningStrike";
                break;
            case BANG:
                str = "LightningBlast";
                break;
        }
        GameObject objExplosion = Main.loadmap("boss/boss/0/eff/" + this.type_He + "/" + str);
        objExplosion.transform.position = MapScr.gI().avatar.transform.position;
        MapScr.addEffect(objExplosion, 100);
        MySound.playSound(3, 1f);
    }

    public override void updateAttackNormal()
    {
        timeEndAnimAttackNormal--;
        // Starting from 100 with the decrement first, the hit lands on the 50th call, later than
        // the base class's 21st.
        if (timeEndAnimAttackNormal == 50)
        {
            setAttackNormal();
            MySound.playSound(1, 1f);
        }
        if (!anim.IsPlaying(anim_Attacknormal))
        {
            // Unlike GauEnemy, the avatar is not set back to stand here.
            setAnimStand();
            action = T_MOVE_BACK;
            anim.Play("walk");
            posLook = posOld;
            posTo = posOld;
        }
    }

    public override void scaleNo(GameObject obj)
    {
        // This places the rage aura lower and smaller than MyObject.scaleNo does, to fit this
        // model.
        obj.transform.localPosition = new Vector3(0f, 0f, 0.075f);
        obj.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }

    
}
