/*
 * Builds the debug panel of the test battle scene. It fills tables with heads for heroes, armies,
 * bosses, monsters and zero-cooldown skills from the XML data, sets up the hero and monster skill
 * buttons, and wires three toggles. Each head except the bosses comes from the pool under the name
 * VirtualHead, and the second SetHead argument, 0 to 4, tells it which kind it is. The toggles
 * push their state into battle units, making heroes or enemies undying, or into VirtualManager's
 * half-life flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VirtualView : MonoBehaviour
{
    /// <summary>
    /// Model names that already have a head, used to keep one monster per model.
    /// </summary>
    List<string> monsterModelNames = new List<string>();
    /// <summary>
    /// The first monster id found for each model in monsterModelNames, later sorted.
    /// </summary>
    List<int> monsterMondelId = new List<int>();
    List<int> skillId=new List<int>();
    UIToggle m_isDeath;
    UIToggle m_isMonsterDeath;
    UIToggle m_pre50;
    UITable heroParent;
    UITable armyParent;
    UITable monsterParent;
    UITable skillParent;


    public static VirtualView instance;
    void Awake()
    {
        instance = this;
        m_isDeath = transform.FindChild("Anchor_Left/IsDeath").GetComponent<UIToggle>();
        m_isMonsterDeath = transform.FindChild("Anchor_Right/IsDeath").GetComponent<UIToggle>();
        m_pre50 = transform.FindChild("Anchor_Left/Pre50").GetComponent<UIToggle>();
        // The toggles are reset before their onChange handlers are added further down, so these
        // resets call none of the handlers.
        m_isMonsterDeath.value = false;
        m_isDeath.value = false;
        m_pre50.value = false;
        heroParent = transform.FindChild("Anchor_Left/HeroHeadPanel/Table").GetComponent<UITable>();
        armyParent = transform.FindChild("Anchor_Left/ArmyHeadPanel/Table").GetComponent<UITable>();
        monsterParent= transform.FindChild("Anchor_Right/MonsterHeadPanel/Table").GetComponent<UITable>();
        skillParent = transform.FindChild("Anchor_Buttom/SkillPanel/Table").GetComponent<UITable>();
        int monster_model = 0;
        foreach (KeyValuePair<int, T_base_hero_Template> pair in XMLManager.heroDs.DataSet)
        {
            // Only hero keys below 20000 get a head.
            if (pair.Key < 20000)
            {
                GameObject emo = PoolManager.instrance.GetResource("VirtualHead", heroParent.transform, -1);
                VirtualHead vHead = emo.GetComponent<VirtualHead>();
                vHead.SetHead(pair.Key, 0);
            }
        }
        heroParent.repositionNow = true;

        foreach (KeyValuePair<int, T_base_army_Template> pair in XMLManager.armyDS.DataSet)
        {
            GameObject emo = PoolManager.instrance.GetResource("VirtualHead", armyParent.transform, -1);
            VirtualHead vHead = emo.GetComponent<VirtualHead>();
            vHead.SetHead(pair.Key, 1);
        }

        armyParent.repositionNow = true;
        int id = 110;
        // Boss heads are not pooled; they already sit in the boss table. The i-th one shows
        // monster_pic[0] of instance 110 + 100·i, so instances 110, 210, 310 and so on.
        VirtualHead[] bossHead = transform.FindChild("Anchor_Right/BossHeadPanel/Table").GetComponentsInChildren<VirtualHead>();
        for (int i = 0; i < bossHead.Length; i++)
        {
            VirtualHead vHead=bossHead[i];
            monster_model = XMLManager.GetbaseInstanceDSTplt(id).monster_pic[0];
            vHead.SetHead(monster_model, 2);
            id += 100;
        }

        foreach (KeyValuePair<int, T_base_monster_Template> pair in XMLManager.baseMonsterDS.DataSet)
        {
            // Monsters named "0" and those of type 3 are skipped. Among monsters sharing a
            // model_pic, only the first met in the data set's enumeration gets a head, so that
            // order decides which id stands for a model.
            if(pair.Value.name!="0" && pair.Value.monster_type!=3)
                if (!monsterModelNames.Contains(pair.Value.model_pic))
                {
                    monsterModelNames.Add(pair.Value.model_pic);
                    monsterMondelId.Add(pair.Key);
                }
        }
        // Ids are sorted ascending, so monster heads are placed in id order.
        monsterMondelId.Sort((int p, int q) => {
            if (p < q)
                return -1;
            else return 1;
        });
        for(int i=0;i<monsterMondelId.Count;i++){
            GameObject emo = PoolManager.instrance.GetResource("VirtualHead", monsterParent.transform, -1);
            VirtualHead vHead = emo.GetComponent<VirtualHead>();
            vHead.SetHead(monsterMondelId[i], 3);
        }

        foreach(KeyValuePair<int,T_base_skillcommon_Template> pair in XMLManager.baseSkillcommonDS.DataSet){
            // Only skills with a cd of zero are listed.
            if (pair.Value.cd == 0)
            {
                skillId.Add(pair.Key);
            }
        }
        for (int i = 0; i < skillId.Count; i++)
        {
            GameObject emo = PoolManager.instrance.GetResource("VirtualHead", skillParent.transform, -1);
            VirtualHead vHead = emo.GetComponent<VirtualHead>();
            vHead.SetHead(skillId[i], 4);
        }

        skillParent.repositionNow = true;
        EventDelegate.Add(m_isDeath.onChange, DeathLogic);
        EventDelegate.Add(m_pre50.onChange, HalfLife);
        EventDelegate.Add(m_isMonsterDeath.onChange, DeathMonsterLogic);

        CreateHeroSkillBtn();
        CreateMonsterSkillBtn();
    }

    private void CreateHeroSkillBtn()
    { 
        // The two hero skill buttons get 3 and 4, and the monster buttons below get the same
        // values.
        GameObject go = transform.FindChild("HeroSkill1").gameObject;
        VirtualHead head = go.GetComponent<VirtualHead>();
        head.SetHeroSkill(0+3);
        go = transform.FindChild("HeroSkill2").gameObject;
        head = go.GetComponent<VirtualHead>();
        head.SetHeroSkill(0 + 4);
    }

    private void CreateMonsterSkillBtn()
    { 
        GameObject go = transform.FindChild("MonsterSkill1").gameObject;
        VirtualHead head = go.GetComponent<VirtualHead>();
        head.SetMonsterSkill(0 + 3);
        go = transform.FindChild("MonsterSkill2").gameObject;
        head = go.GetComponent<VirtualHead>();
        head.SetMonsterSkill(0 + 4);
    }


    /// <summary>
    /// 永生或者不朽
    /// </summary>
    public void DeathLogic()
    {
        // The toggle value is copied to each hero in the battle list when it changes; heroes added
        // later keep their own isUnDead.
        if (m_isDeath.value)
        {
            int _size = BattleManager.instrance.heros.Count;
            for (int i = 0; i <_size; i++)
            {
                Controller controller = BattleManager.instrance.heros[i].GetComponent<Controller>();
                controller.status.statusCal.isUnDead = true;
            }
        }
        else
        {
            int _size = BattleManager.instrance.heros.Count;
            for (int i = 0; i < _size; i++)
            {
                Controller controller = BattleManager.instrance.heros[i].GetComponent<Controller>();
                controller.status.statusCal.isUnDead = false;
            }
        }
    }

    public void DeathMonsterLogic()
    {
        // Same as DeathLogic, but for the enemy list.
        if (m_isMonsterDeath.value)
        {
            int _size = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < _size; i++)
            {
                Controller controller = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                controller.status.statusCal.isUnDead = true;
            }
        }
        else
        {
            int _size = BattleManager.instrance.enemys.Count;
            for (int i = 0; i < _size; i++)
            {
                Controller controller = BattleManager.instrance.enemys[i].GetComponent<Controller>();
                controller.status.statusCal.isUnDead = false;
            }
        }
    }

    private void HalfLife()
    {
        if (m_pre50.value)
        {
            // VirtualManager.halfLife simply mirrors the toggle.
            VirtualManager.halfLife = true;
        }
        else VirtualManager.halfLife = false;
    }
}
