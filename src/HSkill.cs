/*
 * Fills each ActiveSkill in activeSkill with targeting, range, target count and cooldown from
 * XMLManager templates. The unit is described either by its uId entry in a dictionary or by a
 * monster, hero or army template id. Slots whose clip is not named attack1, or that have no clip,
 * take skill data; the basic attack values are written to activeSkill[0] with speed 15. Skill ids
 * map to common templates by integer division by 100, and a skill whose id / 100 is 1065 also
 * marks the unit as able to revive. GetSkillInfo maps an RState to a list index as the state value
 * minus 2, the same rule HAnimation uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class HSkill : MonoBehaviour
{
    /// <summary>
    /// Indexed by RState value minus 2. Index 0 receives the basic attack values and, for soldiers,
    /// index 1 receives the attack2 values.
    /// </summary>
    public List<ActiveSkill> activeSkill;

    /// <summary>
    /// Set at the start of each InitSkill overload; SetReiveLifeAtt reads it.
    /// </summary>
    private Controller m_controller;

    /// <summary>
    /// 初始化技能
    /// </summary>
    public void InitSkill(Dictionary<long, Attribute> dic, bool flag = false)
    {
        m_controller = GetComponent<Controller>();
        int count = activeSkill.Count;
        int activeSkillIndex = 0;
        //根据id拼接出技能详情
        List<SkillInfo> skillIds = dic[m_controller.status.statusCal.uId].skillList;
        int len = skillIds.Count;
        for (int i = 0; i < count; i++)
        {
            ActiveSkill sinfo = activeSkill[i];
            bool isSkillSet = false;
            //进行攻击动画处理
            if (sinfo.mAnimClip && sinfo.mAnimClip.name != RState.attack1.ToString() || !sinfo.mAnimClip)
            {
                //表示存在技能
                if (len != 0 && skillIds[0] != null && skillIds[0].skillId != 0)
                {
                    //技能个数下标不越界
                    if (activeSkillIndex < len)
                    {
                        //去除普通攻击后剩下的技能详情
                        T_base_skillcommon_Template tplt = new T_base_skillcommon_Template();
                        // Looks for the template whose use_action minus 1 equals this slot's
                        // skillIndex, e.g. use_action 2 matches skillIndex 1. If none matches,
                        // tplt stays as the last skill's template. Each skill visited on the way
                        // is also checked for revive.
                        for (int j = 0; j < skillIds.Count; j++)
                        {
                            tplt = XMLManager.GetSkillCommonDSTplt(skillIds[j].skillId/100);
                            //存储复活技能在js里面做处理根据死亡被攻击就复活 不做设置属性
                            //Realtimebattle 中复活技能流程跟其他技能一样 所以要在CalCompute里 不写在下面了  真实服务器为准
                            if (!flag && !GameManager.instrance.TypeRealTimeBattle())
                            {
                                SetReiveLifeAtt(skillIds[j].skillId);
                            }
                            if (sinfo.skillIndex == tplt.use_action - 1)
                            {
                                break;
                            }
                        }
                        // find_type 2 clears needTarget, and find_R of -1 fixes the allowed
                        // distance at 100 instead of release_dis.
                        sinfo.needTarget = tplt.find_type == 2 ? false : true;
                        sinfo.range = tplt.find_R;
                        sinfo.allowAttackDistance = sinfo.range == -1 ? 100f : tplt.release_dis;
                        sinfo.injuredNum = tplt.max_num;
                        sinfo.curCoolTime = 0;
                        // For those two ids, the cooldown is the unit's attackFreq instead of the
                        // template cd.
                        sinfo.totalCoolTime = tplt.id == 1170 || tplt.id == 1125 ? m_controller.status.statusCal.attackFreq : tplt.cd;
                        //***********处理 全民天赋 1170 寒冰瞬发 1125 雪人用远程攻击
                        activeSkillIndex++;
                    }
                    else
                    {
                        Debug.LogWarning("Init Skill Info Error !");
                    }
                    // Set even when the index ran past the list, so that slot skips the basic
                    // attack branch and keeps its previous values.
                    isSkillSet = true;
                }
            }
            // Reached for the attack1 slot, or for every slot when the unit has no skills. Each
            // pass rewrites activeSkill[0], and a hero template takes precedence over an army
            // template for the same id.
            if (!isSkillSet)
            {
                //普通攻击
                if (sinfo.mAnimClip && sinfo.mAnimClip.name == RState.attack1.ToString())
                {
                    sinfo.allowAttackDistance = m_controller.status.status.attactDis;
                }

                activeSkill[0].needTarget = true;
                int mid = dic[m_controller.status.statusCal.uId].heroId;
                activeSkill[0].speed = 15;
                if (XMLManager.heroDs.HasTemplate(mid))
                {
                    T_base_hero_Template tp = XMLManager.GetHeroTplt(mid);
                    activeSkill[0].allowAttackDistance = tp.attack_dis;
                }
                else if (XMLManager.armyDS.HasTemplate(mid))
                {
                    T_base_army_Template ta = XMLManager.GetArmyTplt(mid);
                    activeSkill[0].allowAttackDistance = ta.attack_dis;

                }
            }

            // Soldiers treat an attack2 clip as a second basic attack in activeSkill[1]. It uses
            // the army template's attack_dis when one exists, else status.attactDis.
            if (m_controller.isSolider() && sinfo.mAnimClip && sinfo.mAnimClip.name == RState.attack2.ToString())
            {
                sinfo.allowAttackDistance = m_controller.status.status.attactDis;
                activeSkill[1].needTarget = true;
                int mi = dic[m_controller.status.statusCal.uId].heroId;
                activeSkill[1].speed = 15;
                if (XMLManager.armyDS.HasTemplate(mi))
                {
                    T_base_army_Template ta = XMLManager.GetArmyTplt(mi);
                    activeSkill[1].allowAttackDistance = ta.attack_dis;
                }
            }

            
           
        }
    }

    public void InitSkill(int mosterId, bool flag = false)
    {
        m_controller = GetComponent<Controller>();
        int count = activeSkill.Count;
        int activeSkillIndex = 0;
        // The id is tried as a monster, then as a hero. Anything else is read as an army id, which
        // only sets the basic attack in activeSkill[0].
        if (XMLManager.baseMonsterDS.HasTemplate(mosterId))
        {
            T_base_monster_Template monsterTpl = XMLManager.GetMonsterTplt(mosterId);
            int len = monsterTpl.skill.Count;
            for (int i = 0; i < count; i++)
            {
                ActiveSkill sinfo = activeSkill[i];
                if (sinfo.mAnimClip && sinfo.mAnimClip.name != RState.attack1.ToString() || !sinfo.mAnimClip)
                {
                    //技能个数下标不越界
                    if (activeSkillIndex < len)
                    {
                        // An id whose id / 100 has no common template is skipped without advancing
                        // activeSkillIndex, so the next slot tries the same id again.
                        if (XMLManager.baseSkillcommonDS.HasTemplate(monsterTpl.skill[activeSkillIndex] / 100))
                        {
                            //去除普通攻击后剩下的技能详情
                            T_base_skillcommon_Template skillComTpl = XMLManager.GetSkillCommonDSTplt(monsterTpl.skill[activeSkillIndex] / 100);
                            if (!flag && !GameManager.instrance.TypeRealTimeBattle())
                            {
                                SetReiveLifeAtt(monsterTpl.skill[activeSkillIndex]);
                            }
                            sinfo.needTarget = skillComTpl.find_type == 2 ? false : true;
                            sinfo.range = skillComTpl.find_R;
                            sinfo.allowAttackDistance = sinfo.range == -1 ? 100f : skillComTpl.release_dis;
                            sinfo.injuredNum = skillComTpl.max_num;
                            sinfo.curCoolTime = 0;
                            sinfo.totalCoolTime = skillComTpl.cd;
                            activeSkillIndex++;
                        }
                    }
                    else
                    {
                        Debug.LogWarning("Init Skill Info Error !");
                    }
                }
                else
                {
                    // The attack1 slot writes base_attack_dis into index 0, whichever slot held
                    // the attack1 clip.
                    activeSkill[0].allowAttackDistance = monsterTpl.base_attack_dis;
                    activeSkill[0].needTarget = true;
                    activeSkill[0].speed = 15;
                }
            }
        }
        else if (XMLManager.heroDs.HasTemplate(mosterId))
        {
            T_base_hero_Template heroTpl = XMLManager.GetHeroTplt(mosterId);
            int len = heroTpl.skill.Count;
            for (int i = 0; i < count; i++)
            {
                ActiveSkill sinfo = activeSkill[i];
                if (sinfo.mAnimClip && sinfo.mAnimClip.name != RState.attack1.ToString() || !sinfo.mAnimClip)
                {
                    //技能个数下标不越界
                    if (activeSkillIndex < len)
                    {
                        if (XMLManager.baseSkillcommonDS.HasTemplate(heroTpl.skill[activeSkillIndex] / 100))
                        {
                            //去除普通攻击后剩下的技能详情
                            T_base_skillcommon_Template skillComTpl = XMLManager.GetSkillCommonDSTplt(heroTpl.skill[activeSkillIndex] / 100);
                            if (!flag && !GameManager.instrance.TypeRealTimeBattle())
                            {
                                SetReiveLifeAtt(heroTpl.skill[activeSkillIndex]);
                            }
                            sinfo.needTarget = skillComTpl.find_type == 2 ? false : true;
                            sinfo.range = skillComTpl.find_R;
                            sinfo.allowAttackDistance = sinfo.range == -1 ? 100f : skillComTpl.release_dis;
                            sinfo.injuredNum = skillComTpl.max_num;
                            sinfo.curCoolTime = 0;
                            sinfo.totalCoolTime = skillComTpl.cd;
                            activeSkillIndex++;
                        }
                    }
                    else
                    {
                        Debug.LogWarning("Init Skill Info Error !");
                    }
                }
                else
                {
                    // Heroes use attack_dis for the same basic attack settings.
                    activeSkill[0].allowAttackDistance = heroTpl.attack_dis;
                    activeSkill[0].needTarget = true;
                    activeSkill[0].speed = 15;
                }
            }
        }
        else
        {
            //部队
            T_base_army_Template armyTpl = XMLManager.GetArmyTplt(mosterId);
            activeSkill[0].allowAttackDistance = armyTpl.attack_dis;
            activeSkill[0].needTarget = true;
            activeSkill[0].speed = 15;
        }
    }

    /// <summary>
    /// 获取技能信息
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public ActiveSkill GetSkillInfo(RState state)
    {
        // Locomotion states have no skill. Other states map by value minus 2, e.g. value 3 gives
        // activeSkill[1], and an index past the end of the list returns null.
        if (state == RState.idle || state == RState.run)
        {
            return null;
        }
        ActiveSkill _info = null;
        int id = (int)state;
        if (id - 2 < activeSkill.Count)
        {
            _info = activeSkill[id - 2];
        }
        return _info;
    }

    private void SetReiveLifeAtt(int skillId)
    {
        // Only the revive skill changes anything: it sets isResurgence and reads resurgenceLife
        // from its first buff.
        if (skillId / 100 == 1065)       //ConstValue.reviveID
        {
            m_controller.status.statusCal.isResurgence = true;
            List<int> mybuff = new List<int>();
            mybuff = XMLManager.GetSkilldetailedDSTplt(skillId).mybuff;
            // Only mybuff[0] is inspected. Each effect row holds a name followed by a value, and
            // the first row named "revive" sets resurgenceLife through int.Parse, e.g.
            // ["revive","50"] gives 50.
            List<List<string>> _effect = XMLManager.GetbuffDSTplt(mybuff[0]).effect;
            for (int k = 0; k < _effect.Count; k++)
            {
                if (_effect[k][0] == "revive")
                {
                    m_controller.status.resurgenceLife = int.Parse(_effect[k][1]);
                    break;
                }
            }
        }
    }
}
