/*
 * Tracks a ladder battle's mana and skill cooldowns: Awake seeds otcSkillCoolTime with a zero for
 * each skill in GameManager.ladderOtcSkillList, and SetSkillBtn deducts the cost and starts a
 * Countdown that writes the remaining seconds into that dictionary each frame until zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LadderBattleView : View
{
    private GameObject m_obj;
    private GameObject enemyHpBar;
    public float moraleAddTime = 10f;       //每多少秒加一点
    public int moraleAddNum = 0;
    public int nowManaValue;
    public int maxManaleValue;
    public Dictionary<int, float> otcSkillCoolTime = new Dictionary<int, float>();
    public void CutMana(int num)
    {
        nowManaValue -= num;
        
    }
    void Awake()
    {
        moraleAddNum = XMLManager.GetBaseConfigDSTplt("energy_recover_CD").config_value[0];
        
        otcSkillCoolTime.Clear();
        foreach (OtcSkillInfo info in GameManager.ladderOtcSkillList)
        {
            // Dictionary.Add throws if two entries share a skillId.
            otcSkillCoolTime.Add(info.skillId,0);
        }

    }


    /// <summary>
    /// 设置技能按钮,开始技能冷却
    /// </summary>
    public void SetSkillBtn(int id, int num)
    {
        CutMana(num);
        StartCoroutine(Countdown(id));
    }
    IEnumerator Countdown(int id)
    {
        // The cooldown template key is id / 100 in integer division, so skill 12305 reads template
        // 123.
        float second = XMLManager.GetSkillCommonDSTplt(id / 100).cd;
        float i = second;
        while (i >= 0)
        {
            otcSkillCoolTime[id] = i;
            yield return i;
            i -= Time.deltaTime;
        }

        otcSkillCoolTime[id] = 0;
    }

    void StartMorale(params object[] args)
    {
        InvokeRepeating("AddManaOnTime", 0, moraleAddTime);
    }

    void OnDisable()
    {
        CancelInvoke("AddManaOnTime");
    }


    public void StopAllCoro()
    {
        StopAllCoroutines();
    }
}
