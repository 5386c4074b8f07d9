/*
 * Builds hero and army lists by joining each static template with the player's owned record, if
 * there is one. The Compare overloads and GuideCompare add HeroData or ArmyData entries to a
 * caller-supplied list, filling in power, quality, in-line state and the result of
 * CheckIfCallOrAdvance. ComparePrasise works on copies made by GetAttribute, so it can overwrite
 * in-line marks without touching the shared hero records. CheckIfCallOrAdvance compares the owned
 * item count with the cost of recruiting or of the next step.
 */
using System.Collections.Generic;
using UnityEngine;
using selvavel.proto.message;

public class HeroDetailModel:Model
{
	//武将升星加成属性
	public HeroNextStarAttribute nextStarAttribute;
	//武将下一品质加成属性
	public HeroNextQualityAttribute nextQualityAttribute;
	
	//武将数据
	public HeroDetailModel()
	{

	}
	
	//对比数据
	public void Compare(ref List<HeroData> list)
	{
		int index=0;
		foreach(KeyValuePair<int,T_base_hero_Template> pair in XMLManager.heroDs.DataSet)
		{
			// index counts only heroes with show==1, so this caps the added heroes at three fewer
			// than the template count. With 10 templates, at most 7 are added and later ones are
			// skipped.
			if(index < XMLManager.heroDs.DataSet.Count - 3)
			{
				if(pair.Value.show==1)//是否在图鉴里显示
				{
					index++;
					HeroData hero= new HeroData();
					// While the guide is open at pathIndex 14, one fixed hero id is marked
					// isGuide; while the special guide is open, the guide's newHeroId is marked
					// instead.
					if(GuideManager.instance.m_OpenGuide && GuideManager.instance.pathIndex==14)
					{
						if(pair.Value.id==10006)
						{
							hero.isGuide=1;
						}
					}
					if(GuideManager.instance.m_OpebSpecialGuide)
					{
						if(pair.Value.id==GuideManager.instance.newHeroId)
						{
							hero.isGuide=1;
						}
					}
					// heroInfo is null for heroes the player does not own, and power and quality
					// then come from the template side.
					HeroInfo heroInfo = GameManager.instrance.IsContain(pair.Key,GameManager.heroDic);
					hero.info = heroInfo;
					hero.template = pair.Value;
					hero.advance = CheckIfCallOrAdvance(pair.Value);
					hero.active = (heroInfo==null ? 0 : 1);
					hero.power = (heroInfo==null ? AttributeValue.GetUnactiveHeroPower(pair.Value.id) : heroInfo.combatPower);
					hero.quality = (heroInfo==null ? pair.Value.quality : heroInfo.quality);
					if(heroInfo == null)
					{
						hero.inline = 0;
					}
					else
					{
						hero.inline=(heroInfo.inLine==1?1:0);
					}
					list.Add(hero);
				}
			}
		}
	}
	/// <summary>
	/// 武将试炼界面使用,由于武将试炼界面需要把上下阵标记信息从出征武将那里获取到的信息拷贝一份
	/// </summary>
	/// <param name="list">List.</param>
	/// <param name="plist">Plist.</param>
	public void ComparePrasise(ref List<HeroData> list,List<PracticeHeroInfoMsg> plist)
	{
		// Unlike Compare, this adds only owned heroes. An unowned shown hero still counts toward
		// the same cap, because index rises before the ownership check.
		int index=0;
		foreach(KeyValuePair<int,T_base_hero_Template> pair in XMLManager.heroDs.DataSet)
		{
			if(index < XMLManager.heroDs.DataSet.Count - 3)
			{
				if(pair.Value.show==1)//是否在图鉴里显示
				{
					index++;
					HeroData hero= new HeroData();
					HeroInfo heroInfo1 = GameManager.instrance.IsContain(pair.Key,GameManager.heroDic);
					bool sign=false;
					if(heroInfo1==null)
						continue;
					// Works on a copy, so setting inLine from plist leaves the entry in
					// GameManager.heroDic unchanged. A hero counts as in line here only if its
					// heroId appears in plist.
					HeroInfo heroInfo=GetAttribute(heroInfo1);
					for(int i=0;i<plist.Count && heroInfo!=null;i++)
					{
						if(heroInfo.heroId==plist[i].heroId)
						{
							heroInfo.inLine=1;
							sign=true;
							break;
						}
					}
					if(!sign && heroInfo!=null)
					{
						heroInfo.inLine=0;
					}
					hero.info = heroInfo;
					hero.template = pair.Value;
					hero.advance = CheckIfCallOrAdvance(pair.Value);
					hero.active = (heroInfo==null ? 0 : 1);
					hero.power = (heroInfo==null ? AttributeValue.GetUnactiveHeroPower(pair.Value.id) : heroInfo.combatPower);
					hero.quality = (heroInfo==null ? pair.Value.quality : heroInfo.quality);
					if(heroInfo == null)
					{
						hero.inline = 0;
					}
					else
					{
						hero.inline=(heroInfo.inLine==1?1:0);
					}
					list.Add(hero);
				}
			}
		}
	}
	
	//兵团数据
	public void Compare(ref List<ArmyData> list)
	{
		int index = 0;
		foreach(KeyValuePair<int,T_base_army_Template> pair in XMLManager.armyDS.DataSet)
		{
			// Takes the first ARMY_COUNT templates in DataSet order; unowned armies get the
			// template's init_power and quality 0.
			if(index < GlobelManager.ARMY_COUNT)
			{
				index++;
				ArmyData army = new ArmyData();
				ArmyInfo info = GameManager.instrance.IsContain(pair.Key,GameManager.armyDic);
				army.info = info;
				army.template = pair.Value;
				army.advance = CheckIfCallOrAdvance(pair.Value);
				army.active = (info==null ? 0 : 1);
				army.power = (info==null ? army.template.init_power : army.info.battlePow);
				army.quality = (info==null ? 0 : army.info.breakNum);
				army.type = army.template.attact_type;
				if(info == null)
				{
					army.inline = 0;
				}
				else
				{
					army.inline=(info.inLine==1?1:0);
				}
				list.Add(army);
			}
		}
	}

	/// <summary>
	/// Like the army Compare, but adds only owned armies and leaves type and inline unset.
	/// </summary>
	public void GuideCompare(ref List<ArmyData> list)
	{
		int index = 0;
		foreach(KeyValuePair<int,T_base_army_Template> pair in XMLManager.armyDS.DataSet)
		{
			if(index < GlobelManager.ARMY_COUNT)
			{
				index++;
				ArmyData army = new ArmyData();
				ArmyInfo info = GameManager.instrance.IsContain(pair.Key,GameManager.armyDic);
				if(info!=null)
				{
					army.info = info;
					army.template = pair.Value;
					army.advance = CheckIfCallOrAdvance(pair.Value);
					army.active = (info==null ? 0 : 1);
					army.power = (info==null ? army.template.init_power : army.info.battlePow);
					army.quality = (info==null ? 0 : army.info.breakNum);
					list.Add(army);
				}
			}
		}
	}

	/// <summary>
	/// 检测能否招募或升品质
	/// </summary>
	/// <returns>2可招募,1可升品质,0都不能.</returns>
	/// <param name="template">Template.</param>
	public int  CheckIfCallOrAdvance(T_base_hero_Template template)
	{
		HeroInfo info = GameManager.instrance.IsContain(template.id,GameManager.heroDic);
		
		if(info!=null)
		{
			// An owned hero at the highest quality in baseQualityDS can advance no further.
			if(!XMLManager.baseQualityDS.HasTemplate(info.quality + 1))
			{//已升至最高品质
				return 0;
			}
		}
		
		int itemCount = GameManager.instrance.GetItemNum(template.need_item);

		int currQuality = (info==null ? template.quality : info.quality);
		
		// Recruiting costs get_need_stone of the template's quality, and advancing costs
		// up_need_stone of the next quality. For example, an owned hero at quality 3 with 40
		// stones, where quality 4 needs 30, returns 1.
		int needCount = (info==null ? XMLManager.GetBaseQualityDSTplt(currQuality).get_need_stone: XMLManager.GetBaseQualityDSTplt(currQuality + 1).up_need_stone);
		
		if(itemCount >= needCount)	
		{
			if(info == null)
			{
				return 2;//可招募
			}
			return 1;//可升品质
		}
		
		return 0;
	}

	//兵团-----------------------------------------------------------	
	public int CheckIfCallOrAdvance(T_base_army_Template template)
	{
		ArmyInfo info = GameManager.instrance.IsContain(template.id,GameManager.armyDic);
		
		if(info!=null)
		{
			if(!XMLManager.baseArmyBreakDS.HasTemplate(info.breakNum + 1))
			{//已升至最大阶数
				return 0;
			}
		}
		
		int itemCount = GameManager.instrance.GetItemNum(template.need_item);
		
		int currBreakNum = (info==null ? 0 : info.breakNum);
		
		// Recruiting an army costs MAX_ARMY_NEED_CARD_NUM items and advancing costs need_item_num
		// of the next break level; owned armies with no next level have already returned 0 above.
		int needCount = (info==null ? GlobelManager.MAX_ARMY_NEED_CARD_NUM: XMLManager.GetBaseArmyBreakDSTplt(currBreakNum + 1).need_item_num);
		
		if(itemCount >= needCount)	
		{
			if(info == null)
			{
				return 2;//可招募
			}
			return 1;//可升品质
		}
		
		return 0;		
	}

	private HeroInfo GetAttribute(HeroInfo info)
	{
		// Builds a new HeroInfo field by field; fields not assigned here keep HeroInfo's defaults.
		HeroInfo pat=new HeroInfo();
		pat.heroId=info.heroId;
		pat.uId=info.uId;
		pat.level=info.level;
		pat.inLine=info.inLine;
		pat.exp=info.exp;
		pat.star=info.star;
		pat.life=info.life;
		pat.attack=info.attack;
		pat.armor=info.armor;
		pat.arpLv=info.arpLv;
		pat.hitLv=info.hitLv;
		pat.dodgeLv=info.dodgeLv;
		pat.criticaLv=info.criticaLv;
		pat.criticalEffectLv=info.criticalEffectLv;
		pat.parryLv=info.parryLv;
		pat.attackFrequency=info.attackFrequency;
		pat.dps=info.dps;
		pat.restore=info.restore;
		pat.quality=info.quality;
		pat.siteId=info.siteId;
		pat.attackDis=info.attackDis;
		pat.moveSpeed=info.moveSpeed;
		pat.hurtRefelectLv=info.hurtRefelectLv;
		pat.hitRestore=info.hitRestore;
		pat.attackspeedLv=info.attackspeedLv;
		pat.resilienceLv=info.resilienceLv;
		pat.defAbility=info.defAbility;
		// nextStar is a new object with armor, attack and life copied, so info.nextStar must be
		// non-null.
		pat.nextStar=new HeroNextStarAttribute();
		pat.nextStar.armor=info.nextStar.armor;
		pat.nextStar.attack=info.nextStar.attack;
		pat.nextStar.life=info.nextStar.life;

		// Skill lists are rebuilt with new SkillInfo objects that carry only skillId.
		List<SkillInfo> tmp=new List<SkillInfo>();
		int tmpCount=info.skillList.Count;
		for(int i=0;i<tmpCount;i++)
		{
			SkillInfo tmpInfo=new SkillInfo();
			tmpInfo.skillId=info.skillList[i].skillId;
			tmp.Add(tmpInfo);
		}
		pat.skillList=tmp;

		List<SkillInfo> tmpSkill=new List<SkillInfo>();
		tmpCount=info.heroInbornSkillInfo.Count;
		for(int i=0;i<tmpCount;i++)
		{
			SkillInfo tmpInfo=new SkillInfo();
			tmpInfo.skillId=info.heroInbornSkillInfo[i].skillId;
			tmpSkill.Add(tmpInfo);
		}
		pat.heroInbornSkillInfo=tmpSkill;

		pat.combatPower=info.combatPower;
		pat.type=info.type;
		pat.halosId=info.halosId;
		pat.halosLv=info.halosLv;
		pat.useType=info.useType;
		return pat;
	}

}
