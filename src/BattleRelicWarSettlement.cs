/*
 * Shows the result screen for a relic-war battle, listing reward items when the result uses the
 * Win panel. Awake caches the child widgets and wires both back buttons to BackEvent.
 * ShowBattleEndInfo stops the game audio, stores the result code and fills either the Win or the
 * Lose panel. Reward items come from the pool, are placed under the Win table and are tracked in
 * awardListitem. BackEvent returns those items to the pool, picks the next view from the stored
 * code and then recycles the screen itself.
 */
using UnityEngine;
using selvavel.proto.message;
using System.Collections.Generic;

public class BattleRelicWarSettlement : MonoBehaviour {

    GameObject m_BackBtn;
    GameObject m_Lose;
    GameObject m_Win;
    UILabel m_LostDesc;
    UILabel m_WineDesc;
    /// <summary>
    /// Result code saved by ShowBattleEndInfo; BackEvent reads it to pick the next view.
    /// </summary>
    int m_GetResourt;
    UITable m_Table;
    GameObject m_awards;
    List<AreanRewardItem> rankAwardItemList = new List<AreanRewardItem>();
    /// <summary>
    /// Holds the pooled reward objects spawned under m_Table until BackEvent recycles them.
    /// </summary>
    List<GameObject> awardListitem = new List<GameObject>();
  
    void Awake()
    {
        m_Lose = transform.FindChild("Lose").gameObject;
        m_Win = transform.FindChild("Win").gameObject;
        m_LostDesc = transform.FindChild("Lose/LoseDesc").GetComponent<UILabel>();
        m_WineDesc = transform.FindChild("Win/WineDesc").GetComponent<UILabel>();
        m_awards = transform.FindChild("Lose/awards").gameObject;
        m_Table = transform.FindChild("Win/Table").GetComponent<UITable>();
        UIEventListener.Get(transform.FindChild("Win/BackBtn").gameObject).onClick = BackEvent;
        UIEventListener.Get(transform.FindChild("Lose/BackBtn").gameObject).onClick = BackEvent;
    }
    // 战斗结果
    public void ShowBattleEndInfo(ResRelicwarBattleEndMsg battleEndMsg)
    {
        // The shared audio source is stopped only when it exists, before this screen plays its own
        // result sound.
        if (null != GameManager.instrance.audioSource)
        {
            GameManager.instrance.audioSource.Stop();
        }
        m_GetResourt = battleEndMsg.result;
        // Codes 0 and 3 show the Win panel with damage and rewards; code 1 shows Lose with the
        // player name and the award block; codes 4 and 6 show Lose with fixed text and the awards
        // hidden; other codes change no panel.
        if (battleEndMsg.result == 0 || battleEndMsg.result == 3)
        {
            GameManager.instrance.PlaySound("Pveshengli");
            m_Lose.SetActive(false);
            m_Win.SetActive(true);
            m_WineDesc.text = string.Format(XMLManager.GetContentDSTplt(1603), battleEndMsg.hurt);
            rankAwardItemList.Clear();
            // One pooled UI_MailRewardItem is created per award, parented to the table and given
            // id, num and type cast to RewardType. An empty award list leaves the table empty.
            // Items are appended without clearing the list first, so they pile up until BackEvent
            // runs.
            for (int i = 0; i < battleEndMsg.awards.Count; i++)
            {
                GameObject item = PoolManager.instrance.GetResource("UI_MailRewardItem", m_Table.transform, -1).gameObject;
                item.GetComponent<MailRewardItem>().Init(battleEndMsg.awards[i].id, battleEndMsg.awards[i].num, (RewardType)battleEndMsg.awards[i].type);
                awardListitem.Add(item);
                item = null;
            }
            // Asks the UITable to lay out its children again so the newly added items get
            // arranged.
            m_Table.repositionNow = true;
        }
        else if (battleEndMsg.result == 1)
        {
            GameManager.instrance.PlaySound("Pveshibai");
            m_LostDesc.text = string.Format(XMLManager.GetContentDSTplt(1604), battleEndMsg.playerName);
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
            // The award block is switched for each branch because all three Lose results share the
            // same panel.
            m_awards.SetActive(true);
        }
        else if (battleEndMsg.result == 4)
        {
            m_LostDesc.text = (XMLManager.GetContentDSTplt(1631));
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
            m_awards.SetActive(false);
        }
        else if (battleEndMsg.result == 6)
        {
            m_LostDesc.text = (XMLManager.GetContentDSTplt(2175));
            m_Lose.SetActive(true);
            m_Win.SetActive(false);
            m_awards.SetActive(false);
        }
     }

    //返回按钮行为
    void BackEvent(GameObject obj)
    {
        // Reward items go back to the pool before the screen does, and each slot is nulled before
        // the list is cleared.
        for (int i = 0; i < awardListitem.Count; i++)
        {
            PoolManager.instrance.RecycleResource(awardListitem[i], false);
            awardListitem[i] = null;
        }
        awardListitem.Clear();
  
        NGUITools.StopSound();
        // Code 6 returns to the hall; every other stored code returns to the RelicWar view.
        if (m_GetResourt == 6)
        {
            GameManager.instrance.switchId = SwitchView.hall;
        }
        else
        {
            GameManager.instrance.switchId = SwitchView.RelicWar;
        }
        GameManager.instrance.fightChoose = 1;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
}
