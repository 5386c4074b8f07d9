using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where-to-get panel of a material (UIManager.OpenInstanceInfo): the item, how many the player
/// holds, and one row per stage that drops it (its drop_tip), each with go/sweep buttons. It opens
/// over the current screen as UIManager.SoulStonePanel when the sweep reply arrives, with the sweep
/// count and its cool-down; ClosePanel puts it back.
/// </summary>
public class SoulStoneView : View
{
    private UISprite m_icon;
    private UILabel m_nameLab;
    private UILabel m_numLab;
    private UITable m_table;
    private GameObject m_accountPanel;
    private GameObject m_supplementSweepTimes;
    private List<SoulStoneItem> m_itemList = new List<SoulStoneItem>();
    private List<int> m_mapIdList = new List<int>();
    private int m_sweepTimes;

    void Awake()
    {
        m_icon = transform.FindChild("Panel/Item/Icon").GetComponent<UISprite>();
        m_nameLab = transform.FindChild("Panel/Item/Name").GetComponent<UILabel>();
        m_numLab = transform.FindChild("Panel/Item/Num").GetComponent<UILabel>();
        m_table = transform.FindChild("Panel/ItemList/Table").GetComponent<UITable>();
        m_accountPanel = transform.FindChild("Panel/FBSettleAccount").gameObject;
        m_accountPanel.GetComponent<FBSettleAccount>().DoAwake();
        m_supplementSweepTimes = transform.FindChild("Panel/SupplementSweepTimes").gameObject;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = DoClose;
        UIEventListener.Get(transform.FindChild("Panel/FBSettleAccount/CloseBtn").gameObject).onClick = CloseAccount;
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenFBAccount), ShowSettleAccount);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenBuySweepTimes), ShowBuySweepTimes);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HideSoulTag), HideSoulTag);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenFBAccount), ShowSettleAccount);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulStoneOpenBuySweepTimes), ShowBuySweepTimes);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HideSoulTag), HideSoulTag);
    }

    /// <summary>
    /// args are the sweep count left and its cool-down, from the sweep reply.
    /// </summary>
    public override void InitPage(params object[] args)
    {
        m_accountPanel.SetActive(false);
        m_supplementSweepTimes.SetActive(false);
        T_base_item_Template item = XMLManager.GetBaseItemSDTplt(GameManager.instrance.itemId);
        m_icon.spriteName = item.pic_id;
        m_nameLab.text = item.name;

        // drop_tip lists the stage ids that drop the item; "0" means none.
        m_mapIdList.Clear();
        for (int i = 0; i < item.drop_tip.Count; i++)
        {
            int map_id = int.Parse(item.drop_tip[i]);
            if (map_id != 0)
            {
                m_mapIdList.Add(map_id);
            }
        }
        for (int i = 0; i < m_mapIdList.Count; i++)
        {
            if (i >= m_itemList.Count)
            {
                m_itemList.Add(PoolManager.instrance.GetResource("UI_SoulStoneItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<SoulStoneItem>());
            }
            m_itemList[i].gameObject.SetActive(true);
        }
        for (int i = m_mapIdList.Count; i < m_itemList.Count; i++)
        {
            m_itemList[i].gameObject.SetActive(false);
        }
        RefreshPanel((int)args[0], (int)args[1]);
    }

    /// <summary>
    /// New sweep count (and its cool-down) from a sweep reply: the rows are filled again.
    /// </summary>
    public void RefreshPanel(int sweep_times, int cd_time)
    {
        m_sweepTimes = sweep_times;
        for (int i = 0; i < m_mapIdList.Count; i++)
        {
            int chapter = XMLManager.GetbaseInstanceDSTplt(m_mapIdList[i]).chapter[0];
            m_itemList[i].DoShow(chapter, m_mapIdList[i], i, m_sweepTimes);
        }
        RefreshPanel();
    }

    /// <summary>
    /// Redraws the held count and the rows' buttons after a sweep, a purchase or a bag change.
    /// </summary>
    public void RefreshPanel()
    {
        int need = UIManager.instance.soulStoneNum;
        int have = GameManager.instrance.GetItemNum(GameManager.instrance.itemId);
        m_numLab.text = need > 0 ? have + "/" + need : have.ToString();
        for (int i = 0; i < m_mapIdList.Count; i++)
        {
            m_itemList[i].UpdateBtnState(m_sweepTimes);
        }
        TableReposition();
    }

    public void TableReposition()
    {
        m_table.repositionNow = true;
    }

    public void ClosePanel()
    {
        // The army detail effects that were switched off when the panel opened come back.
        if (null != ArmyDetailView.instance && ArmyDetailView.instance.m_armyDetail.gameObject.activeSelf)
        {
            ArmyDetailView.instance.m_armyDetail.EffectSwitch(true);
        }
        PoolManager.instrance.RecycleResource(gameObject, false);
        UIManager.SoulStonePanel = null;
    }

    private void DoClose(GameObject obj)
    {
        ClosePanel();
    }

    private void HideSoulTag(params object[] args)
    {
        ClosePanel();
    }

    private void ShowSettleAccount(params object[] args)
    {
        m_accountPanel.SetActive(true);
        m_accountPanel.GetComponent<FBSettleAccount>().Init((BattleEndInfo)args[0], GameManager.instrance.instanceId);
    }

    private void CloseAccount(GameObject obj)
    {
        m_accountPanel.SetActive(false);
    }

    private void ShowBuySweepTimes(params object[] args)
    {
        m_supplementSweepTimes.SetActive(true);
        m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().Init(m_sweepTimes);
        m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().AddHideEnvent(HideBuySweepTimes);
    }

    private void HideBuySweepTimes()
    {
        m_supplementSweepTimes.SetActive(false);
    }
}
