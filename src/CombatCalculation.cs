/*
 * Computes combat results: random hit, dodge, parry and critical rolls, damage values, healing,
 * life steal and reflected damage. Skill damage first builds a copy of the attacker's attributes
 * with the skill's effect bonuses applied. It then rolls each check through IsPass and scales the
 * result by armor, reduction, tenacity and absorption. GetHurt also applies soul-mark restraint,
 * while PreGetHurt returns outcome flags in an array instead of setting them on the attributes.
 * Healing methods add to the current life through a ref parameter and cap it at the initial life.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 战斗伤害计算
/// </summary>
public class CombatCalculation
{
	/// <summary>
	/// A parried hit deals attack times this rate instead of going through the armor formula.
	/// </summary>
	private static float parryRate = 0.5f;//招架
	/// <summary>
	/// Damage is multiplied by 1 - tenacity * 0.1, so tenacity 2 gives a factor of 0.8.
	/// </summary>
	private static float breaksRate=0.1f;//破绽,默认为0.1f
	/// <summary>
	/// Shared scratch value that GetLifeBack overwrites on every call before using it.
	/// </summary>
	private static float skillHitRate=1f;//技能打击数
	private static float campRate;//是否有阵营属性克制
	private static Dictionary<string,int> ti;
	/// <summary>
	/// 计算伤害,不加绑定
	/// </summary>
	/// <param name="id">技能Id</param>
	/// <param name="att">我的属性</param>
	/// <param name="target">对方属性</param>
	/// <returns>伤害</returns>
	public static int GetHurt(int id,Attribute att,Attribute target)
	{
		float hurt=0;
		// Skill bonuses go into a copy, but the isCritical, isDodge and isHit flags below are
		// written onto att itself.
		Attribute skillAtt=resetAttribute(id,att); 
		//判定命中是否成立
		if(IsPass(skillAtt.hit)||skillAtt.isIgnoreDisregardHit)
		{
			//判定闪避是否成立
			if(!IsPass(target.dodge)||skillAtt.isIgnoreDodge)
			{	
				//计算护甲
				//计算招架
				if(IsPass(target.parry)&&!skillAtt.isIgnoreParry)
				{
					hurt=skillAtt.attact*parryRate;
					target.isParry=true;
				}else{
					// Example: attack 100, arp 0.2, armor 0.1, reduceHurt 0.25 and campRate 0 give
					// 100 * 1.1 * 0.75 = 82.5.
					hurt=skillAtt.attact*(1+skillAtt.arp-target.armor)*(1-target.reduceHurt)*(1+campRate);//减去目标护甲
				}
				//计算暴击
				if(IsPass(skillAtt.critical)||skillAtt.isIgnoreCritical)
				{
					// Example: criticalHurt 0.5 and tenacity 0.3 give a multiplier of 2.2.
					hurt*=(2+skillAtt.criticalHurt-target.tenacity);
					att.isCritical=true;
				}
				//计算破绽
				hurt*=1-target.tenacity*breaksRate;
				hurt-=target.assimilateHurt;
				// A hit that absorption drives below zero still deals 1.
				if(hurt<0)hurt=1;
			}else{
				att.isDodge=true;
				return 0;
			}
		}else{ 
			// On a failed hit roll, hurt stays 0 and the final clamp returns 1, whereas a dodge
			// returns 0.
			att.isHit=true;
		}
		
      
		hurt *= 1+(att.aphurt);

		if(skillAtt.soulMark.soulAttackType != 0)//技能攻击属性(暂时不需要技能防御属性数据)
		{
			// 状态克制：攻击者 * [1 + (攻击者-防御者)/进阶值上限] * 属性底比 / 1000
			// 这里的 1000 = 10000 * 0.1f(即 10取1 的比值)
			T_base_soul_fighttypexp_Template tplt = XMLManager.GetSoulFight(skillAtt.soulMark.soulAttackType);
			// The restraint table is indexed by the defender's defense type, and 0 means no
			// restraint.
			int restrainRate = tplt.propResist[target.soulMark.soulDefenseType];
			if(restrainRate != 0)
			{
				int soulAtt = GetSoulMarkPropParam(skillAtt.soulMark.attackSoulLv, skillAtt.soulMark.attackSoulPercentage);
				int soulDef = GetSoulMarkPropParam(target.soulMark.defenseSoulLv, target.soulMark.defenseSoulPercentage);
				
				soulAtt -= soulDef;
				if(0 > soulAtt)
					soulAtt = 0;
				
				int param = XMLManager.GetBaseConfigDSTplt("PropRateParam").config_value[0];
				
				// Example: soulAtt 500, soulDef 200 and param 1000 give rate 0.3. A restrainRate
				// of 100 then gives 100 * 1.3 / 1000 = 0.13, so hurt is multiplied by 1.13.
				float rate = (float)soulAtt / (float)param;
				rate = restrainRate * (1+rate) / 1000;
				hurt *= 1+rate;
			}
		}
		
		// Any result below 1 is raised to 1.
		if(hurt<0||(hurt<1&&hurt>=0))hurt=1;
		return (int)hurt;
	}
	
	/// <summary>
	/// Interpolates linearly between the previous and current level's prop_param. For example,
	/// level values of 100 and 200 at 40 percent give 140 after integer division. Level 1 scales up
	/// from zero, and a level of 0 or below returns 0.
	/// </summary>
	public static int GetSoulMarkPropParam(int lv, int percentage)
	{
		if(0 >= lv)
			return 0;
		
		int nPropParam = 0;
		if(1 < lv)
		{
			nPropParam = XMLManager.GetSoulExp(lv-1).prop_param;
			nPropParam += (XMLManager.GetSoulExp(lv).prop_param-nPropParam) * percentage/100;
		}
		else
		{
			nPropParam = XMLManager.GetSoulExp(lv).prop_param * percentage/100;
		}
		return nPropParam;
	}
	
	/// <summary>
	/// 预加载伤害数据包
	/// </summary>
	/// <param name="id">技能id</param>
	/// <param name="att">我的属性</param>
	/// <param name="target">目标属性</param>
	/// <returns>0:有效标记;1:伤害数值;2:招架;3:暴击;4:闪避;5:未命中</returns>
	public static int[] PreGetHurt(int id,Attribute att,Attribute target)
	{
		int[] rstHurt=new int[6];
		rstHurt[0]=1;
		float hurt=0;
		Attribute skillAtt=resetAttribute(id,att); 
		//判定命中是否成立
		if(IsPass(skillAtt.hit)||skillAtt.isIgnoreDisregardHit)
		{
			//判定闪避是否成立
			if(!IsPass(target.dodge)||skillAtt.isIgnoreDodge)
			{	
				//计算护甲
				if(IsPass(target.parry)&&!skillAtt.isIgnoreParry)
				{
					hurt=skillAtt.attact*parryRate;
					rstHurt[2]=1;
				}else{
					hurt=skillAtt.attact*(1+skillAtt.arp-target.armor)*(1-target.reduceHurt)*(1+campRate);
				}
				//计算暴击
				if(IsPass(skillAtt.critical)||skillAtt.isIgnoreCritical)
				{
					hurt*=(2+skillAtt.criticalHurt-target.tenacity);
					rstHurt[3]=1;
				}
				//计算破绽
				hurt*=1-target.tenacity*breaksRate;
				hurt-=target.assimilateHurt;
				if(hurt<0)hurt=1;
			}else{
				// A dodge does not return early, so index 1 ends up as 1 after the clamp.
				rstHurt[4]=1;
			}
		}else{
			rstHurt[5]=1;
		}
		hurt*=1+att.aphurt;
		if(hurt<0||(hurt<1&&hurt>=0))hurt=1;	
		rstHurt[1]=(int)hurt;
		return rstHurt;
	}
	/// <summary>
	/// 预计算普通攻击伤害
	/// </summary>
	/// <param name="att">攻击者属性</param>
	/// <returns></returns>
	public static int[] PreGetHurt(Attribute att)
	{
		int[] rstHurt=new int[6];
		rstHurt[0]=1;
		float hurt=0;
		// Skill id 0 makes resetAttribute return a plain copy. This preview skips the hit, dodge,
		// parry and tenacity steps.
		Attribute attempt=resetAttribute(0,att); 
		hurt=attempt.attact;
		//计算暴击
		if(IsPass(attempt.critical)||attempt.isIgnoreCritical)
		{
			// A critical scales the attack by 2 plus criticalHurt.
			hurt*=(2+attempt.criticalHurt);
		}
		hurt*=1+att.aphurt;
		if(hurt<0||(hurt<1&&hurt>=0))hurt=1;	
		rstHurt[1]=(int)hurt;
		return rstHurt;
	}
	/// <summary>
	/// 计算心法伤害
	/// </summary>
	/// <param name="att">我的属性</param>
	/// <returns>伤害</returns>
	public static int GetHurt(Attribute att)
	{
		float hurt=0;

		//计算暴击
		if(IsPass(att.critical))
		{
			// The result is negative. A critical multiplies attack by the configured base plus the
			// critical chance itself, and the int cast truncates toward zero.
			hurt=att.attact* (XMLManager.GetBaseConfigDSTplt("baseCriticalParam").config_value[0] +att.critical)*-1;
		}else{
			hurt=att.attact*-1;
		}			
		
	    return (int)hurt;
	}
	/// <summary>
	/// 缠绕、中毒、灼烧状态对象血量计算
	/// </summary>
	/// <param name="hurt">状态对象伤害基础传进</param>
	/// <param name="target">状态受害者属性</param>
	/// <returns></returns>
	public static int GetHurt(int hurt,Attribute target)
	{
		float reHurt=0;
	
		// A dodge returns 0.
		if(!IsPass(target.dodge))
		{
			// Absorption only decides whether the result is 1. Otherwise the result is hurt * (1 -
			// reduceHurt), so hurt 100 with reduceHurt 0.2 gives 80 whatever the absorption.
			reHurt=hurt-target.assimilateHurt;
			if(reHurt<0)reHurt=1;
			else{
				reHurt=hurt*(1-target.reduceHurt);
			}
		}
		
		if(reHurt<0)reHurt=1;
		return (int)reHurt;
	}
	
	/// <summary>
	/// 控制攻击方气血处理
	/// </summary>
	/// <param name="initAtt">攻击方初始属性</param>
	/// <param name="att">攻击方加过后的属性</param>
	public static void GetRestoreLife(Attribute initAtt,ref Attribute att)
	{
		att.life+=(int)att.restore;
		if(att.life>initAtt.life)att.life=initAtt.life;
	}
	/// <summary>
	/// 被攻击方回血量
	/// </summary>
	/// <param name="mSkill">技能id</param>
	/// <param name="initAtt">初始属性</param>
	/// <param name="att">当前属性</param>
	/// <returns>回血量</returns>
	public static int GetLifeBack(int mSkill,Attribute initAtt,ref Attribute att)
	{
		float lifeBack=0;
		if(mSkill==0){
			skillHitRate=1;	
		}else{
		// Dividing by 100 drops the last two digits, so 123405 maps to 1234.
		T_base_skillcommon_Template tplt = XMLManager.GetSkillCommonDSTplt(mSkill/100);//技能id的前四位
        skillHitRate = tplt.skill_param;
		}
        lifeBack = (att.hitHestore * skillHitRate);	
		att.life+=(int)lifeBack;
		//防止治愈量大于血量总值
		if(att.life>initAtt.life)att.life=initAtt.life;
	    return (int)lifeBack;
	}
	/// <summary>
	/// 被攻击方吸血量
	/// </summary>
	/// <param name="damage">造成的伤害</param>
	/// <param name="initAtt">初始属性</param>
	/// <param name="att">当前属性</param>
	/// <returns>吸血量</returns>
	public static int GetFilchBack(int damage,Attribute initAtt,ref Attribute att)
	{
		float lifeBack=0;
        // filchLife is a fraction of damage: 0.1 with damage 250 heals 25.
        lifeBack = (att.filchLife * damage);	
		//防止治愈量大于血量总值
		att.life+=(int)lifeBack;
		if(att.life>initAtt.life)att.life=initAtt.life;
	    return (int)lifeBack;
	}
	/// <summary>
	/// 反震伤害值
	/// </summary>
	/// <param name="att">攻击方属性</param>
	/// <returns>我方反震伤害值</returns>
	public static int GetRebound(Attribute att,int hurt)
	{
		float rebound=0;
		rebound = (hurt * att.reflectHurt);
		return (int)rebound;
	}
	/// <summary>
	/// 是否命中
	/// </summary>
	/// <param name="percent">命中的百分比</param>
	/// <returns></returns>
	static bool IsPass(float percent)
	{
		// A percent of 0 or less never passes, and a percent above 1 always passes.
		float rand=Random.Range(0f,1f);
		if(rand<percent)return true;
		return false;
	}
	/// <summary>
	/// 重置属性
	/// </summary>
	/// <param name="skillid">技能id</param>
	/// <param name="att">属性</param>
	/// <returns>将技能属性加成到攻击者属性中存储到replace中</returns>
	static Attribute resetAttribute(int skillid,Attribute att)
	{
		string key;
		int value;
		Attribute replace=new Attribute(att);	//防止数据引用改变
		if(skillid!=0){
			T_base_skilldetailed_Template tplt=XMLManager.GetSkilldetailedDSTplt(skillid);
			int length=tplt.effect.Count;
			// Each effect row is a key and a value. A first key of "0" means the skill has no
			// effects.
			if(0!=length && !tplt.effect[0][0].Equals("0")){
				int sublength=0;
				bool isPer=false;
				for(int i=0;i<length;i++)
				{
					key = tplt.effect[i][0];
					// int.Parse throws if the value is not an integer.
					value = int.Parse(tplt.effect[i][1]);
					
					switch(key)
					{
					// Order matters. An "attack" that comes before "apAttackPer" is saved in
					// sublength and added after the percentage, but one that comes after is added
					// to the already scaled value.
					case "attack"://攻击修改
						if(!isPer)
						{
							replace.attact = att.attact + value;					
							sublength=value;
						}else
							replace.attact+=value;
						
						break;
					case "apAttackPer"://物理攻击加成
						//解决mAttack是与下一次被赋值,先被添加加成进行乘法运算后,再会重赋值,导致attact被多次乘
						float per=1+value/1000f;
						replace.attact = (int)(per*att.attact) + sublength;
						isPer=true;
						break;
					default:
						break;
					}
				}
			}
		}
		return replace;
	}
}
