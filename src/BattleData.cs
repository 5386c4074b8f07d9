/*
 * Serializable combat records. Attribute holds a unit's stats, control and immunity flags, and
 * per-hit result flags. Its copy constructor snapshots part of that state, and CanAttack derives
 * whether the unit may attack from three flags. The other classes are field-only records for stat
 * bonuses, skills, saved animation clips and effect placements, which Unity can serialize on
 * components or assets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Attribute
{
    public int heroId = 0;//英雄ID
    public int heroStar = 0;//英雄星级
    public int heroLv = 0;//英雄等级
    public int heroQuality = 0;//英雄品质
    public int type = 0;//类型(4：英雄 5：神器)

    public List<SkillInfo> skillList = new List<SkillInfo>();

    public List<SkillInfo> inbornSkillInfo = new List<SkillInfo>();

    public float moveSpeed = 0f;//移动速度
    public int life = 0;//英雄生命
    public int attact = 0;//英雄攻击力
    public float armor = 0f;//护甲
    public float arp = 0f;//破甲
    public float hit = 0f;//命中
    public float dodge = 0f;//闪避(物理闪避)
    public float critical = 0f;//暴击
    public float criticalHurt = 0f; //暴击伤害
    public float parry = 0f;//格挡
    public float attackFreq = 0f;//攻击频率
    public float tenacity = 0f;//韧性
    public float restore = 0f;//恢复
    public float reduceHurt = 0f;  //减少伤害
    //属性改变
    public float hitHestore = 0f;//命中恢复
    public float resistControl = 0f;//控制抵抗
    public float filchLife = 0f; //生命偷取
    public float reflectHurt = 0f; //反弹伤害
    public float assimilateHurt = 0f;//同化伤害

    public bool isStun = false;         //眩晕
    public bool isChaos = false;        //混乱
    public bool isUnAttact = false;     //沉默
    public bool isSilent = false;        //禁技                  
    public bool isUnMove = false;         //禁止移动
    public bool isPetrifaction = false;   //石化
    public bool isBuffimmunityMagic = false; //魔法免疫
    public bool isGod = false; //无敌
    public bool isUnDead = false; //不死
    public bool isIgnoreDodge = false;
    public bool isIgnoreCritical = false;
    public bool isIgnoreParry = false;
    public bool isIgnoreMagicMmmunity = false;
    public bool isIgnoreDisregardHit = false;
    public bool isIgnoreAbnormalState = false;
    public bool isIgnoreControl = false;
    /// <summary>
    /// 攻击距离
    /// </summary>
    public float attactDis = 0f;

    public long uId;
    public int playerId;
    public int attackType = 0;

    //英雄造成伤害是否附加
    public float aphurt = 0f;

    public bool isCritical = false;
    public bool isParry = false;
    public bool isDodge = false;
    public bool isHit = false;

    public int site = 0;

    public FightSoulMark soulMark;
    /// <summary>
    /// 濒死复活
    /// </summary>
    public bool isResurgence = false;
    public bool isUseResurgence = false;
    public bool isLargen = false;
    public bool isSlumber = false;
    public bool isSheep = false;
    public bool isShapeshifting = false;
    public bool isHyalinize = false;
    public bool isInterimHpMax = false;
    public bool isChangeSkin = false;
    public bool isBottonAttack = false;
    public bool isLoopBackAttack = false;
    public bool isLoopPgAttack = false;
    public bool isNoRunBack = false;

    /// <summary>
    /// Copies stats, identity, attack type, the control and ignore flags, site and soulMark. It
    /// does not carry inbornSkillInfo, aphurt, isCritical, isParry, isDodge, isHit, or the
    /// resurgence and transform flags from isResurgence through isNoRunBack. Those keep their
    /// initializer values in the copy, so inbornSkillInfo is a new empty list.
    /// </summary>
    public Attribute(Attribute item)
    {
        heroId = item.heroId;
        heroStar = item.heroStar;
        heroLv = item.heroLv;
        heroQuality = item.heroQuality;
        type = item.type;
        moveSpeed = item.moveSpeed;
        life = item.life;
        attact = item.attact;
        armor = item.armor;
        arp = item.arp;
        hit = item.hit;
        dodge = item.dodge;
        critical = item.critical;
        criticalHurt = item.criticalHurt;
        parry = item.parry;
        attackFreq = item.attackFreq;
        tenacity = item.tenacity;
        restore = item.restore;
        reduceHurt = item.reduceHurt;
        hitHestore = item.hitHestore;
        resistControl = item.resistControl;
        filchLife = item.filchLife;
        reflectHurt = item.reflectHurt;
        assimilateHurt = item.assimilateHurt;
        attactDis = item.attactDis;
        uId = item.uId;
        playerId = item.playerId;
        attackType = item.attackType;
         // Assigns the same list object, so adding or removing a skill through either Attribute
         // changes both.
         skillList = item.skillList;
        //buff
        isStun = item.isStun;
        isChaos = item.isChaos;
        isUnAttact = item.isUnAttact;
        isSilent = item.isSilent;
        isUnMove = item.isUnMove; 
        isPetrifaction = item.isPetrifaction;
        isBuffimmunityMagic = item.isBuffimmunityMagic;
        isGod = item.isGod;
        isUnDead = item.isUnDead;
        isIgnoreDodge = item.isIgnoreDodge;
        isIgnoreCritical = item.isIgnoreCritical;
        isIgnoreParry = item.isIgnoreParry;
        isIgnoreMagicMmmunity = item.isIgnoreMagicMmmunity;
        isIgnoreDisregardHit = item.isIgnoreDisregardHit;
        isIgnoreAbnormalState = item.isIgnoreAbnormalState;
        isIgnoreControl = item.isIgnoreControl;
        //pvp
        site = item.site;
        // soulMark is a reference too; the copy and the source point to the same FightSoulMark.
        soulMark = item.soulMark;
    }

    /// <summary>
    /// Leaves every field at its initializer. C# drops the implicit parameterless constructor once
    /// the copy constructor is declared, so this one is written out.
    /// </summary>
    public Attribute()
    {
    }

    /// <summary>
    /// False when any of isUnAttact, isStun or isChaos is set. Example: isSilent true with the
    /// other three false still returns true. isUnMove and isPetrifaction are not consulted here.
    /// </summary>
    public bool CanAttack()
    {
        return !isUnAttact && !isStun && !isChaos;
    }
}

/// <summary>
/// 附加属性
/// </summary>
[Serializable]
public class SubAttribute
{
    public float armor;//护甲
    public float hit = 0f;//命中
    public float dodge = 0f;//闪避(物理闪避)
    public float moveSpeed = 0f;//移动速度
    public float attackSpeed = 0f;//攻击速度
    public int attact = 0;//攻击力
    public int life = 0;//英雄生命
    
}

[Serializable]
public class PassiveSkill
{
    public string skillName;
    public int skillId;
}

[Serializable]
public class ActiveSkill
{
    public AnimationClip mAnimClip;
    public bool needTarget;
    public float range;
    public float speed;
    public int injuredNum;
    public float curCoolTime;
    public float totalCoolTime;

    public int skillIndex;

    public float allowAttackDistance=1f;
}

[Serializable]
public class SupportSkill
{
    public string skillName;
    public int skillId;
}

[Serializable]
public class SaveAnimationInfo
{
    public AnimationClip mAnimClip;
    public GameObject[] effectObj;
    public AudioClip[] audioClip;
    public int skillIndex;
    public float speed=1;
    public float attackTime=0.5f;
}

[Serializable]
public class SaveEffectGameObjectInfo
{
    public int index;
    public string effectName;
    public string objPath;
    public Vector3 mPostion;
    public Vector3 mRotation;
    public Vector3 mScale;
}
