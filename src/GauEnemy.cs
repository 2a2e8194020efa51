/*
 * Boss enemy whose skill throws a barrel held in its hand. create finds the barrel inside the
 * model, records its hand and local position, and hides it. setSkill starts the attack animation,
 * and on tick 20 updateSkill detaches the barrel and launches it with physics. The
 * ColliderBinhRuou on the barrel holds an IActionExplos whose perform calls setNoBinhRuou, which
 * plays an explosion for the element type, shatters a copy of the barrel, puts the original back
 * and damages the avatar. Tick 80 ends the turn.
 */
using System;
using UnityEngine;

public class GauEnemy : Enemy
{
    public GauEnemy(sbyte type)
    {
        this.type_He = type;
        this.setPointDF();
    }

    public override void create(Vector3 pos)
    {
        this.gameObject = Main.loadmap("boss/boss/0/clone");
        this.gameObject.name = "Gau";
        this.transform = this.gameObject.transform;
        this.transform.position = pos;
        this.anim = this.gameObject.GetComponent<Animation>();
        // The barrel is found by a fixed bone path; if the path changes in the prefab, Find
        // returns null and this line throws.
        this.objThungRuou = this.transform.Find("hong/nguc/L_tay1/L_tay2/L_tay3/caithungClone").gameObject;
        // The hand transform and local position are saved so setNoBinhRuou can reattach the barrel
        // after each throw.
        this.tranTay = this.objThungRuou.transform.parent;
        this.posThungRuou = this.objThungRuou.transform.localPosition;
        this.coli = this.objThungRuou.AddComponent<ColliderBinhRuou>();
        this.animBinhRuou = this.objThungRuou.GetComponent<Animation>();
        this.objThungRuou.SetActive(false);
        // This collider is disabled during the skill and enabled again in setNoBinhRuou.
        this.boxCollider = this.gameObject.GetComponent<BoxCollider>();
        Transform tranNon = this.transform.Find("hong/nguc/dau/non");
        this.loadEffHe(tranNon.Find("eff"));
        this.posName = tranNon.Find("name");
        // The size comes from the collider bounds; setDamage and setAnimDie use half its height to
        // place blood.
        this.size = this.boxCollider.bounds.size;
        GameObject shadow = Main.loadmap("boss/boss/shadow");
        shadow.transform.parent = this.transform;
        shadow.transform.localPosition = new Vector3(0f, 0f, 0.23f);
        shadow.transform.localScale = new Vector3(9f, 1f, 13f);
        shadow.transform.eulerAngles = new Vector3(0f, 0f, 18f);
    }

    public void setNoBinhRuou(Vector3 pos)
    {
        Out.println("setNoBinhRuou");
        UnityEngine.Object.Destroy(this.objThungRuou.GetComponent<Rigidbody>());
        string str = string.Empty;
        // Each element type names an explosion prefab under boss/boss/0/eff/<type>/; LUA also adds
        // a fire effect above the avatar that lasts 200 ticks.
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
        GameObject objExplosion = UnityEngine.Object.Instantiate(Resources.Load("boss/boss/0/eff/" + this.type_He + "/" + str)) as GameObject;
        EffectThungRuu effectThungRuu = new EffectThungRuu(objExplosion, 100);
        // A clone is shattered rather than the original barrel, which is hidden again and put back
        // in the hand so a later throw can reuse it.
        effectThungRuu.objThungRuou = UnityEngine.Object.Instantiate<GameObject>(this.objThungRuou);
        effectThungRuu.objThungRuou.SetActive(true);
        this.objThungRuou.SetActive(false);
        this.objThungRuou.transform.parent = this.tranTay;
        this.objThungRuou.transform.localPosition = this.posThungRuou;
        // The pieces are collected first and detached in a second loop, because setting parent to
        // null while indexing children would shift the indices and skip pieces.
        effectThungRuu.tranManh = new Transform[effectThungRuu.objThungRuou.transform.childCount];
        for (int i = 0; i < effectThungRuu.objThungRuou.transform.childCount; i++)
        {
            effectThungRuu.tranManh[i] = effectThungRuu.objThungRuou.transform.GetChild(i);
        }
        for (int j = 0; j < effectThungRuu.tranManh.Length; j++)
        {
            effectThungRuu.tranManh[j].parent = null;
            Rigidbody rigidbody = effectThungRuu.tranManh[j].gameObject.AddComponent<Rigidbody>();
            // Each piece gets force 120 from the clone's centre with radius 150, scattering the
            // fragments.
            rigidbody.AddExplosionForce(120f, effectThungRuu.objThungRuou.transform.position, 150f);
        }
        objExplosion.transform.position = effectThungRuu.objThungRuou.transform.position;
        objExplosion.name = "ExplosionBomb1";
        // This turns back on the collider that setSkill turned off.
        this.boxCollider.enabled = true;
        MapScr.listEffect.Add(effectThungRuu);
        // Damage and the avatar's death animation happen at impact, not when the skill ends.
        MapScr.gI().setAttackDame(this.dameSkill, false);
        MapScr.gI().avatar.setAnimDie();
        MySound.playSound(3, 1f);
    }

    public override void setSkill(int dame, int indexSkill)
    {
        // timeSkill, indexSkill and dameSkill are recorded for any index, but only index 0 starts
        // the barrel attack; other indexes leave action unchanged.
        this.timeSkill = 0;
        this.indexSkill = indexSkill;
        this.dameSkill = dame;
        if (indexSkill != 0)
        {
            return;
        }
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
                if (this.timeSkill == 20)
                {
                    // The impact callback is wired just before the barrel becomes active, so the
                    // hit reaches this boss.
                    this.coli.action = new GauEnemy.IActionExplos(this);
                    this.objThungRuou.SetActive(true);
                    this.objThungRuou.transform.parent = null;
                    Rigidbody rigidbody = this.objThungRuou.AddComponent<Rigidbody>();
                    // Force 800 comes from a point one unit along +x with radius 1000, which
                    // pushes the barrel toward -x.
                    rigidbody.AddExplosionForce(800f, this.objThungRuou.transform.position + new Vector3(1f, 0f, 0f), 1000f);
                }
                // When attack2 stops, the boss stands while the barrel may still be flying; this
                // check repeats on every remaining tick.
                if (!this.anim.IsPlaying("attack2"))
                {
                    this.setStand();
                }
                // Tick 80 closes the skill whether or not the barrel has landed.
                if (this.timeSkill == 80)
                {
                    this.action = T_NOTHING;
                    Out.println("updateSkill");
                    MapScr.gI().doneFireSkillBoss();
                    MapScr.gI().avatar.setStand();
                }
                break;
        }
    }

    public override void updateAttackNormal()
    {
        timeEndAnimAttackNormal--;
        // The counter starts at 100 from createAttackNormal and is decremented before the check,
        // so the hit lands on the 15th call. The return trip waits for the animation to stop
        // rather than for the counter.
        if (timeEndAnimAttackNormal == 85)
        {
            setAttackNormal();
            MySound.playSound(1, 1f);
        }
        if (!anim.IsPlaying(anim_Attacknormal))
        {
            setAnimStand();
            MapScr.gI().avatar.setStand();
            action = T_MOVE_BACK;
            anim.Play("walk");
            posLook = posOld;
            posTo = posOld;
        }
    }

    private class IActionExplos : IActionPos
    {
        public IActionExplos(GauEnemy me)
        {
            this.me = me;
        }

        public void perform(Vector3 pos)
        {
            this.me.setNoBinhRuou(pos);
        }

        private GauEnemy me;
    }

    private GameObject objThungRuou;

    private Transform tranTay;

    private Vector3 posThungRuou;

    private Animation animBinhRuou;

    private bool isRunAnimBinhRuou;

    private ColliderBinhRuou coli;
}
