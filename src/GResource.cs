/*
 * Static cache of effect prefabs loaded from Resources. loadEffect fills the fields and must run
 * before any code that instantiates them, such as the fire effect in GauEnemy and the blood splash
 * in MyObject; a path that is not found leaves its field null. Instantiate clones a prefab and
 * places it at a world position.
 */
using System;
using UnityEngine;

public class GResource
{
    public GResource()
    {
    }

    public static void loadEffect()
    {
        GResource.objEff = GResource.loadObject("effect/IceArrows");
        GResource.objFreeze = GResource.loadObject("effect/FrozenEffect1");
        GResource.objTeleport = GResource.loadObject("effect/Teleport1");
        GResource.objFire_0 = GResource.loadObject("effect/skill_0/Effect");
        GResource.objFire_1_0 = GResource.loadObject("effect/skill_0/IgnitedEffect");
        GResource.objSkillPlayer_5 = GResource.loadObject("effect/skill_2/Effect10");
        GResource.objSkillBoss_2[1] = GResource.loadObject("effect/boss/2/Effect23");
        // These four are loaded untyped, so users cast the result of Object.Instantiate with as
        // GameObject.
        GResource.objSkillSpecialDragon = Resources.Load("effect/skill_Spe0/Effect3_Optimized");
        GResource.objSkillDien = Resources.Load("effect/skill_Spe1/Effect20_Optimized");
        GResource.objSkillSpecialBang = Resources.Load("effect/skill_Spe2/Effect7_Optimized");
        GResource.objEffBlood = Resources.Load("eff/BloodSplatPlacer");
    }

    public static GameObject loadObject(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    public static GameObject Instantiate(GameObject obj, Vector3 pos)
    {
        // The cached asset stays unchanged; the clone keeps the prefab's rotation and is only
        // moved.
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(obj);
        gameObject.transform.position = pos;
        return gameObject;
    }

    public static GameObject objEff;

    public static GameObject objFreeze;

    public static GameObject objTeleport;

    public static GameObject objSkillPlayer_5;

    public static GameObject objFire_0;

    public static GameObject objFire_1_0;

    public static GameObject objSkillBoss_0;

    public static GameObject objSkillBoss_1;

    /// <summary>
    /// loadEffect fills index 1.
    /// </summary>
    public static GameObject[] objSkillBoss_2 = new GameObject[2];

    public static UnityEngine.Object objSkillSpecialDragon;

    public static UnityEngine.Object objSkillDien;

    public static UnityEngine.Object objSkillSpecialBang;

    public static UnityEngine.Object objEffBlood;
}
