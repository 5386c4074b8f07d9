/*
 * 游戏状态管理
 * */
using UnityEngine;
using System.Collections.Generic;

public class StatusManager
{
    /// <summary>
    /// One static snapshot shared by all three methods, each of which overwrites parts of it, so
    /// later calls replace earlier values.
    /// </summary>
    public static eliteStructure EliteInfo = new eliteStructure();
    /// <summary>
    /// 保存精英信息
    /// </summary>
    public static void SaveEliteInfo()
    {
        int count = 0;

        // Reads the BattleManager and BattleControl singletons directly, so both must already
        // exist.
        EliteInfo.putArmyIndex = BattleManager.instrance.putMyArmyIndex;
        // Any nonzero wait counts as auto: 0 gives false and 3 gives true.
        EliteInfo.isAuto = BattleManager.instrance.WaitToAutoTime == 0 ? false : true;
        EliteInfo.gTime = BattleManager.instrance.gameTime;
        EliteInfo.moraleANum = BattleControl.instrance.battleView.model.moraleAddNum;
        EliteInfo.armyCD = BattleControl.instrance.battleView.armyCDMoraleTime;
        EliteInfo.armyNum = BattleManager.instrance.armyFightNum;
        EliteInfo.skillState = new Dictionary<int, bool>();
        count = BattleControl.instrance.battleView.m_skillSlot.Count;
        Controller ctr;
        // Slots are scanned in order and stop at the first empty id, so ids 5, 7, 0, 9 record only
        // 5 and 7. A repeated id makes Dictionary.Add throw.
        for (int i = 0; i < count; i++)
        {
            SkillButton skill = BattleControl.instrance.battleView.m_skillSlot[i].GetComponent<SkillButton>();
            if (i == 0)
            {
                // Read from slot 0 before the id check, so it is taken even when slot 0 holds no
                // skill.
                EliteInfo.otcSkillCount = skill.m_OtcCount;
            }

            if (skill.m_id != 0)
            {
                EliteInfo.skillState.Add(skill.m_id, skill.m_isCoolDown);
            }
            else
            {
                break;
            }
        }

        if (GameManager.otcSkillList.Count > 0)
        {
            // Taken only from slot 0; when otcSkillList is empty the previous skillCD is kept.
            EliteInfo.skillCD = BattleControl.instrance.battleView.m_skillSlot[0].GetComponent<SkillButton>().cdTime;
        }
        count = BattleManager.instrance.heros.Count;
        for (int i = 0; i < count; i++)
        {
            // Only active heroes get their animation speed reset and their effects recycled.
            if (null != BattleManager.instrance.heros[i].gameObject && BattleManager.instrance.heros[i].gameObject.activeSelf)
            {
                ctr = BattleManager.instrance.heros[i].GetComponent<Controller>();
                ctr.animationControl.RestAnimPlaySpeed();
                ctr.RecycleEffect(false);
            }
        }
        ctr = null;
    }

    public static void ClearEliteInfo()
    {
        EliteInfo.skillCD = 0f;
        // Records every filled slot as true, using the same stop-at-first-empty-id rule as
        // SaveEliteInfo.
        EliteInfo.skillState = new Dictionary<int, bool>();
        int count = BattleControl.instrance.battleView.m_skillSlot.Count;
        for (int i = 0; i < count; i++)
        {
            SkillButton skill = BattleControl.instrance.battleView.m_skillSlot[i].GetComponent<SkillButton>();
            if (skill.m_id != 0)
            {
                EliteInfo.skillState.Add(skill.m_id, true);
            }
            else
            {
                break;
            }
        }
    }

    public static void RecordEliteBattleAttr()
    {
        float zPosition = 0;
        // Zero marks that no unit has been chosen yet, so a real uId of 0 would look unset.
        EliteInfo.uId = 0;
        Controller obj;
        int count = BattleManager.instrance.heros.Count;
        // Each dictionary is created once and cleared on later calls, so the same instances are
        // reused.
        if (EliteInfo.heroAtt == null)
        {
            EliteInfo.heroAtt = new Dictionary<long, Attribute>();
        }
        else
        {
            EliteInfo.heroAtt.Clear();
        }


        if (EliteInfo.armyAtt == null)
        {
            EliteInfo.armyAtt = new Dictionary<long, Attribute>();
        }
        else
        {
            EliteInfo.armyAtt.Clear();
        }

        if (EliteInfo.heroOldAtt == null)
        {
            EliteInfo.heroOldAtt = new Dictionary<long, Attribute>();
        }
        else
        {
            EliteInfo.heroOldAtt.Clear();
        }


        if (EliteInfo.armyOldAtt == null)
        {
            EliteInfo.armyOldAtt = new Dictionary<long, Attribute>();
        }
        else
        {
            EliteInfo.armyOldAtt.Clear();
        }

        if (EliteInfo.armyAIType == null)
        {
            EliteInfo.armyAIType = new Dictionary<long, AIType>();
        }
        else
        {
            EliteInfo.armyAIType.Clear();
        }

        if (EliteInfo.heroPosition == null)
        {
            EliteInfo.heroPosition = new Dictionary<long, Vector3>();
        }
        else
        {
            EliteInfo.heroPosition.Clear();
        }

        if (EliteInfo.armyPosition == null)
        {
            EliteInfo.armyPosition = new Dictionary<long, Vector3>();
        }
        else
        {
            EliteInfo.armyPosition.Clear();
        }



        for (int i = 0; i < count; i++)
        {

            if (null != BattleManager.instrance.heros[i].gameObject && BattleManager.instrance.heros[i].gameObject.activeSelf)
            {
                obj = BattleManager.instrance.heros[i].GetComponent<Controller>();
                obj.RecycleEffect(false);
                // Drops targeting and navigation state from each active unit before its stats are
                // captured.
                obj.target = null;
                obj.attacker = null;
                obj.isNav = false;
                // Teammates are keyed by status.status.uId, other units by statusCal.uId, and
                // Sumon units are skipped. A duplicate key makes Add throw.
                if (obj.ai.type == AIType.Teammates)
                {
                    EliteInfo.heroAtt.Add(obj.status.status.uId, obj.status.statusCal);
                    EliteInfo.heroOldAtt.Add(obj.status.status.uId, obj.status.status);
                    EliteInfo.heroPosition.Add(obj.status.status.uId, obj.transform.position);

                    // uId ends up as the unit with the largest z. Because the comparison is
                    // strict, z values 2, 5, 5 pick the second unit.
                    if (EliteInfo.uId == 0)
                    {
                        zPosition = obj.transform.position.z;
                        EliteInfo.uId = obj.status.status.uId;
                    }
                    else
                    {
                        if (zPosition < obj.transform.position.z)
                        {
                            zPosition = obj.transform.position.z;
                            EliteInfo.uId = obj.status.status.uId;
                        }
                    }
                }
                else if (obj.ai.type != AIType.Sumon)
                {
                    EliteInfo.armyAtt.Add(obj.status.statusCal.uId, obj.status.statusCal);
                    EliteInfo.armyOldAtt.Add(obj.status.statusCal.uId, obj.status.status);
                    EliteInfo.armyAIType.Add(obj.status.statusCal.uId, obj.ai.type);
                    EliteInfo.armyPosition.Add(obj.status.statusCal.uId, obj.transform.position);
                    if (EliteInfo.uId == 0)
                    {
                        zPosition = obj.transform.position.z;
                        // The chosen uId comes from status.status, while this unit's dictionary
                        // keys come from statusCal.
                        EliteInfo.uId = obj.status.status.uId;
                    }
                    else
                    {
                        if (zPosition < obj.transform.position.z)
                        {
                            zPosition = obj.transform.position.z;
                            EliteInfo.uId = obj.status.status.uId;
                        }
                    }
                }
            }
        }
    }
}
