/*
 * Plain data records for trial enemies, ladder placement, heroes, armies, lineup slots and skills,
 * plus wrapper types that give List sort orders. HeroData and ArmyData pair a stat record with its
 * template and ranking ints, and sort in stages. Their CompareTo methods rank by those ints, then
 * power, then template id. RelicHeroData and RelicArmyData sort strongest first. ArmyInfo sorts by
 * a template value it looks up through XMLManager. Every CompareTo casts its argument with as, so
 * a list must hold only the one type being sorted.
 */
using System;
using System.Collections.Generic;


//试炼之敌信息
public class EnemyInfo
{
    public String name;         //试炼之敌名

    public int fightCapacity;  //战斗力

    public int level;           //试炼之敌等级
}

public class LadderUserInfo
{
    // 玩家ID
    public int playerId;

    // 战位
    public int siteId;
}

public class LadderArmyInfo
{
    // 唯一ID
    public long uid;

    // 战位X
    public int x;

    // 战位Y
    public int y;

    // 英雄ID
    public int id;
}

//军团位置信息
public class LadderArmyPosInfo
{
    public int uid;
    public int x;
    public int y;
}

//英雄信息
public class HeroInfo
{
    public int heroId = 0;//英雄ID
    public long uId = 0;//英雄UID
    public int level = 0;//英雄等级
    public int inLine = 0;// 是否出战
    public long exp = 0;//英雄经验值
    public int star = 0;//英雄星级
    public int life = 0;//英雄生命
    public int attack = 0;//英雄攻击力
    public int armor = 0;//英雄护甲
    public int arpLv = 0;//英雄破甲    
    public int hitLv = 0;//英雄命中   
    public int dodgeLv = 0;//英雄闪避
    public int criticaLv = 0;//英雄暴击
    public int criticalEffectLv = 0;//暴击效果
    public int parryLv = 0;//英雄格远
    public Single attackFrequency = 0;//攻击频率
    public int dps = 0;//平均攻击
    public int restore = 0;//英雄恢复
    public int quality = 0;//英雄品质

    public List<SkillInfo> skillList = new List<SkillInfo>();//英雄技能信息

    public int siteId = 0;
    public Single attackDis = 0;//攻击距离
    public int moveSpeed = 0;//英雄走速
    public int hurtRefelectLv = 0;                //伤害反弹
    public int hitRestore = 0;//命中恢复
    public Single attackspeedLv = 0;//英雄每次攻击间隔时间
    public int resilienceLv = 0;//英雄韧性
    public int combatPower = 0;//战斗力
    public Single defAbility = 0;//防御力

    public int otcSkillId = 0;//主动点星技能
    public int otcSkillUp = 0;//主动点星技能等级
    public int type = 0;//类型

    // 光环ID
    public int halosId = 0;

    // 光环等级
    public int halosLv = 0;

    /// <summary>
    /// Left unset this is 0, which is neither of the two listed values.
    /// </summary>
    public int useType;//是否在驻防队列（1:出战英雄;  2:驻防英雄）

    /// <summary>
    /// Unlike skillList, this list is not created here and stays null until assigned, so check it
    /// before iterating.
    /// </summary>
    public List<SkillInfo> heroInbornSkillInfo;

    public HeroNextStarAttribute nextStar = new HeroNextStarAttribute();        //下一星级属性值

    public SoulMarkInfoa soulStoneData = new SoulMarkInfoa();   //英雄魂印属性
}

public class HeroData:IComparable
{
	/// <summary>
	/// info carries per-hero stats and template the static config; the sort below reads only
	/// template.id, as its final tie-break.
	/// </summary>
	public HeroInfo info;
	
	public T_base_hero_Template template;
	
	public int advance;
	
	public int inline;
	
	public int active;
	
	public int isGuide;
	
	public int power;
	
	public int quality;

    /// <summary>
    /// Ranks by active, then inline, then isGuide, then advance, each descending, so a 1 sorts
    /// before a 0. Power breaks the next tie, and template id ascending settles the rest. Example:
    /// two heroes with active 1 and all other keys equal, power 500 and 300, sort as 500 then 300.
    /// Right must be a HeroData; any other object makes the cast yield null.
    /// </summary>
    public int CompareTo(object right)
    {
        if (active != (right as HeroData).active)
        {
            return (right as HeroData).active.CompareTo(active);
        }

        if (inline != (right as HeroData).inline)
        {
            return (right as HeroData).inline.CompareTo(inline);
        }

        if (isGuide != (right as HeroData).isGuide)
        {
            return (right as HeroData).isGuide.CompareTo(isGuide);
        }
        
        if (advance != (right as HeroData).advance)
        {
            return (right as HeroData).advance.CompareTo(advance);
        }

        if (power != (right as HeroData).power)
        {
            // active is already equal on both sides here, so this side's value sets the direction
            // for the pair. A value of 1 puts higher power first, and any other value puts lower
            // power first.
            if (active == 1)
            {
                return (right as HeroData).power.CompareTo(power);
            }
            else
            {
                return power.CompareTo((right as HeroData).power);
            }
        }
        
		// Reached only when every earlier key ties; template must be set on both objects.
		return template.id.CompareTo((right as HeroData).template.id);
	}
}

public class ArmyData:IComparable
{
    public ArmyInfo info;

    public T_base_army_Template template;

    public int advance;

    public int inline;

    public int active;

    public int power;

    public int quality;

    public int type;

    /// <summary>
    /// Same staged order as HeroData but without isGuide or advance. It uses active and inline
    /// descending, then type ascending, then power, then template id ascending.
    /// </summary>
    public int CompareTo(object right)
    {
        if (active != (right as ArmyData).active)
        {
            return (right as ArmyData).active.CompareTo(active);
        }

        if (inline != (right as ArmyData).inline)
        {
            return (right as ArmyData).inline.CompareTo(inline);
        }

        // type is the only key here compared ascending, so type 1 sorts before type 2.
        if (type != (right as ArmyData).type)
        {
            return type.CompareTo((right as ArmyData).type);
        }

        if (power != (right as ArmyData).power)
        {
            // As in HeroData, active is equal on both sides by now. Active 1 sorts by power
            // descending, otherwise ascending.
            if (active == 1)
            {
                return (right as ArmyData).power.CompareTo(power);
            }
            else
            {
                return power.CompareTo((right as ArmyData).power);
            }
        }

        return template.id.CompareTo((right as ArmyData).template.id);
    }
}

public class RelicHeroData : System.IComparable
{
    public HeroInfo info;

    /// <summary>
    /// Descending by combatPower: 900 sorts before 400, and equal values compare as 0.
    /// </summary>
    public int CompareTo(object right)
    {
        return (right as RelicHeroData).info.combatPower.CompareTo(info.combatPower);
    }
}

public class RelicArmyData : System.IComparable
{
    public ArmyInfo info;

    /// <summary>
    /// Descending by battlePow, mirroring RelicHeroData.
    /// </summary>
    public int CompareTo(object right)
    {
        return (right as RelicArmyData).info.battlePow.CompareTo(info.battlePow);
    }
}


//军团信息
public class ArmyInfo:IComparable
{
    //军团ID
    public int armyId = 0;

    //军团唯一ID
    public int uId = 0;
    
    //军团生命
    public int life;

    //军团护甲
    public int armor;

    //DPS
    public int dps;

    //攻击速度
    public int attackSpeed;

    //攻击频度
    public Single attackFrequency;
    
    //攻击距离
    public Single attackDistance;
    
    //英雄走速
    public int moveSpeed;

    //破阵
    public int breakNum;

    //是否为出战军团
    public int inLine;

    //位置
    public int siteId;

    //防御力
    public Single defAbility;

    //战力
    public int battlePow;

    //韧性
    public int resilienceLv = 0;
    //破甲
    public int arpLv = 0;

    //命中
    public int hitLv = 0;

    //闪避
    public int dodgeLv = 0;

    //暴击
    public int criticaLv = 0;

    //暴击效果
    public int criticalEffectLv = 0;

    //格挡
    public int parryLv = 0;

    //恢复
    public int restore = 0;

    //伤害反弹
    public int hurtRefelectLv = 0;

    //命中恢复
    public int hitRestore = 0;
    
    //攻击
    public int attack;

    //兵种经验
    public float armyLvTime;

    //兵种等级
    public int armyLv;

    //兵种状态是否已判退
    public int armyStatus;

    //已作为 光环
    public int isHalos = 0;

    public int useType;//是否在驻防队列（1:出战英雄;  2:驻防英雄）

    public int practiceTime = 0;

    public List<SkillInfo> skillList = new List<SkillInfo>();//英雄技能信息
    
    public SoulMarkInfoa soulStoneData = new SoulMarkInfoa();   //军团魂印属性
    /// <summary>
    /// Ordering ignores every stat field and uses only the consume value of each army's template,
    /// ascending.
    /// </summary>
    public int CompareTo(object right)
    {
        // Both templates are fetched by armyId on every comparison, so a sort does two lookups per
        // compare.
        T_base_army_Template info1 = XMLManager.GetArmyTplt(armyId);
        T_base_army_Template info2 = XMLManager.GetArmyTplt((right as ArmyInfo).armyId);
        
        return info1.consume.CompareTo(info2.consume);
    }
}

//阵容信息
public class EmbattleInfo
{
    
    public int uId = 0;
    public int siteId = 0;
}
//技能信息
public class SkillInfo
{
    public int skillId;
}
