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
        // The constructor's type is overridden here, so this boss always uses the LightningBlast
        // effect.
        this.type_He = BANG;
        Transform transform = this.transform.Find("root/hip/joint2/head1");
        this.loadEffHe(transform.Find("eff"));
        this.posName = transform.Find("name");
        BoxCollider component = this.transform.GetComponent<BoxCollider>();
        this.size = component.bounds.size;
        GameObject gameObject = Main.loadmap("boss/boss/shadow");
        gameObject.transform.parent = this.transform;
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0.113f);
        gameObject.transform.localScale = new Vector3(1.7f, 1f, 3f);
        gameObject.transform.eulerAngles = new Vector3(0f, 0f, 18f);
    }

    public override void setSkill(int dame, int indexSkill)
    {
        this.timeSkill = 0;
        // The incoming skill index is discarded, so the skill always plays as index 0.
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
                // Damage lands at frame 40 and the turn ends at frame 140; the else-if keeps these
                // two steps in different frames.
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
        GameObject gameObject = Main.loadmap("boss/boss/1/effHit/CFXM2_GroundRockHit");
        gameObject.transform.position = MapScr.gI().avatar.transform.position;
        MapScr.addEffect(gameObject, 100);
        string str = string.Empty;
        switch (this.type_He)
        {
            case LUA:
                str = "FireExplosionNapalm";
                GameObject gameObject2 = GResource.Instantiate(GResource.objFire_1_0, Vector3.zero);
                gameObject2.transform.position = MapScr.gI().avatar.transform.position + new Vector3(0f, 0.3f, 0f);
                MyEffect item = new MyEffect(gameObject2, 200);
                MapScr.listEffect.Add(item);
                break;
            case SET:
                str = "LightningStrike";
                break;
            case BANG:
                str = "LightningBlast";
                break;
        }
        // Effects are loaded from boss 0's folder, the same assets that GauEnemy uses.
        GameObject gameObject3 = Main.loadmap(string.Concat(new object[]
        {
            "boss/boss/0/eff/",
            this.type_He,
            "/",
            str
        }));
        gameObject3.transform.position = MapScr.gI().avatar.transform.position;
        MapScr.addEffect(gameObject3, 100);
        MySound.playSound(3, 1f);
    }

    public override void updateAttackNormal()
    {
        timeEndAnimAttackNormal--;
        // The hit comes 50 frames after the countdown starts, a later strike than GauEnemy's at
        // 85.
        if (timeEndAnimAttackNormal == 50)
        {
            setAttackNormal();
            MySound.playSound(1, 1f);
        }
        if (!anim.IsPlaying(anim_Attacknormal))
        {
            setAnimStand();
            action = T_MOVE_BACK;
            anim.Play("walk");
            posLook = posOld;
            posTo = posOld;
        }
    }

    /// <summary>
    /// Places the rage aura much smaller and nearer the centre, to suit this model's scale.
    /// </summary>
    public override void scaleNo(GameObject obj)
    {
        obj.transform.localPosition = new Vector3(0f, 0f, 0.075f);
        obj.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }

    
}
