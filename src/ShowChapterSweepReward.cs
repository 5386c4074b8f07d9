/*
 * Shows the chapter sweep result: pooled RewardItemScript cells for item rewards and one
 * BattleSettlementHeroItem row per hero for the experience gained. Reward cells are fetched fresh
 * on every show and recycled on close or disable. Hero rows are kept in m_heroList across shows,
 * reused by index, and hidden when a new message has fewer heroes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using UnityEngine;

public class ShowChapterSweepReward : MonoBehaviour
{
    private UIGrid m_RewardTable;
    List<GameObject> m_RewardItemObjList = new List<GameObject>();
    /// <summary>
    /// Kept across shows. Neither OnDisable nor CloseRewardUI recycles these rows.
    /// </summary>
    List<GameObject> m_heroList = new List<GameObject>(); 

    private GameObject m_obj;
    private UITable m_heroParent;


    // Use this for initialization
    void Awake()
    {
        m_RewardTable = transform.FindChild("Reward/Plane/Table").GetComponent<UIGrid>();
        m_heroParent = transform.FindChild("Reward/HeroTable").GetComponent<UITable>();

        UIEventListener.Get(transform.FindChild("Mask/Mask").gameObject).onClick =
                (UIEventListener.VoidDelegate)CloseRewardUI;
        UIEventListener.Get(transform.FindChild("Mask/Bg1").gameObject).onClick =
                    (UIEventListener.VoidDelegate)CloseRewardUI;
    }

    void OnDisable()
    {


        for (int i = 0, max = m_RewardItemObjList.Count; i < max; i++)
        {
            PoolManager.instrance.RecycleResource(m_RewardItemObjList[i].gameObject);
        }
        m_RewardItemObjList.Clear();
    }


    /// <summary>
    /// Recycles the reward cells and then the popup itself. The hero rows stay under the hero
    /// table.
    /// </summary>
    void CloseRewardUI(GameObject obj)
    {
        for (int i = 0; i < m_RewardItemObjList.Count; i++)
        {

            PoolManager.instrance.RecycleResource(m_RewardItemObjList[i], true);
        }

        m_RewardItemObjList.Clear();
        PoolManager.instrance.RecycleResource(gameObject);


    }

    public void ShowRewardUI(List<ArenRewardItem> list, selvavel.proto.message.ResSweepChapterMsg info)
    {
        GameManager.instrance.PlaySound("Huodewupin");
        m_RewardItemObjList.Clear();
        // Unlike RewardShowUI, cells are not deactivated here, so every reward is shown together
        // instead of one after another.
        for (int j = 0; j < list.Count; j++)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_ShowRewardItem", m_RewardTable.transform, LayerMask.NameToLayer("UI"));
            obj.name = j.ToString();
            m_RewardItemObjList.Add(obj);

            m_RewardItemObjList[j].GetComponent<RewardItemScript>().Init(list[j]);

            obj = null;
        }

        if (list.Count < m_RewardItemObjList.Count)
        {
            for (int j = m_RewardItemObjList.Count, k = list.Count; k < j; k++)
            {
                m_RewardItemObjList[k].SetActive(false);
            }
        }
        m_RewardTable.repositionNow = true;


        // Each hero entry is copied into a new HeroBattleReward. The first m_heroList.Count heroes
        // reuse existing rows, and each extra hero gets a new pooled row that is added to the
        // list.
        int itemLen = info.heroRewardMsg.Count;
        for (int i = 0; i < itemLen; i++)
        {
            HeroBattleReward hbr = new HeroBattleReward();
            hbr.uId = info.heroRewardMsg[i].uId;
            hbr.addexp = info.heroRewardMsg[i].addexp;
            hbr.beforeLv = info.heroRewardMsg[i].beforeLv;
            hbr.nowLv = info.heroRewardMsg[i].nowLv;
            hbr.nowExp = info.heroRewardMsg[i].nowExp;
            if ( i< m_heroList.Count)
            {
                m_heroList[i].SetActive(true);
                m_heroList[i].GetComponent<BattleSettlementHeroItem>().SetInfo(hbr,0.2f);
            }
            else
            {
                m_obj = PoolManager.instrance.GetResource("UI_BattleSettlementHeroItem", m_heroParent.transform, LayerMask.NameToLayer("UI"));
                m_obj.GetComponent<BattleSettlementHeroItem>().SetInfo(hbr, 0.2f);
                m_heroList.Add(m_obj);
            }
        }
        m_heroParent.repositionNow = true;
        // Rows past the current hero count are hidden. For example, 4 stored rows and 2 heroes
        // hide rows 2 and 3.
        for (int j = m_heroList.Count, k = itemLen; k < j; k++)
        {
            m_heroList[k].SetActive(false);
        }
        

    }
}
