/*
 * One view serves three gift activities, chosen by the serialized tags: m_NewTag Giftpacks uses
 * recharge templates of type 1, otherwise m_ActiveTag Recharge uses UIManager.rechargeData and
 * Consume uses consumeData. Awake picks the title texture and creates one pooled GiftpacksItem per
 * entry of the chosen source. InitPage then binds the same source to those items in the same order
 * and fills the total, tips and date labels. Rows are created only in Awake, so InitPage binds no
 * more entries than existed then.
 */
using System.Collections.Generic;
using UnityEngine;

//礼包活动
public class GiftpacksView : View
{
    //活动标题标记
    public ActiveTag m_ActiveTag;
    /// <summary>
    /// 新活动标签
    /// </summary>
    public NewCarnivalTag m_NewTag;

    private UILabel m_timeLab;
    private UILabel m_rechargeLab;
    private UIScrollView m_scrollView;
    private UITable m_table;
    private UITexture m_titleBg;
    private UILabel m_titletips;
    private UISprite m_diamondIcon;
    private GameObject m_rechargeBtn;

    /// <summary>
    /// Pooled rows created in Awake; InitPage binds data to them by position.
    /// </summary>
    private List<GiftpacksItem> m_itemList = new List<GiftpacksItem>();

    void Awake()
    {
        m_timeLab = transform.FindChild("Time").GetComponent<UILabel>();
        m_rechargeLab = transform.FindChild("Recharge").GetComponent<UILabel>();
        m_scrollView = transform.FindChild("Panel").GetComponent<UIScrollView>();
        m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_titleBg = transform.FindChild("Title").GetComponent<UITexture>();
        m_titletips = transform.FindChild("Tips").GetComponent<UILabel>();
        m_diamondIcon = m_rechargeLab.transform.FindChild("Icon").GetComponent<UISprite>();

        m_rechargeBtn = transform.FindChild("Btn").gameObject;

        // After each table layout the scroll view is reset, so its bounds follow the new content.
        m_table.onReposition = () =>
        {
            m_scrollView.ResetPosition();
        };

        if (null == m_titleBg.mainTexture)
        {
            string path =string.Empty;
            // m_NewTag is tested first, so it takes precedence over m_ActiveTag for both the title
            // and the item source.
            if (m_NewTag == NewCarnivalTag.Giftpacks)
            {
                path = "RechargeGift";
            }
            else if (m_ActiveTag == ActiveTag.Consume)
            {
                path = "expense";
            }
            else if (m_ActiveTag == ActiveTag.Recharge)
            {
                path = "TopUp_title";
            }
            m_titleBg.mainTexture = Resources.Load("NewUI/Active/" + path) as Texture;
            
        }
        UIEventListener.Get(m_rechargeBtn).onClick = ShowRechargeUI;
        int index = 0;
        // 新版礼包活动
        if (m_NewTag == NewCarnivalTag.Giftpacks)
        {
            foreach (KeyValuePair<int, T_base_activity_recharge_Template> pair in XMLManager.baseActivityRecharge.DataSet)
            {
                // Only type 1 templates become rows; InitPage applies the same filter to the same
                // dictionary, so the order of rows and data matches.
                if (pair.Value.type == 1)
                {
                    GiftpacksItem item = PoolManager.instrance.GetResource("UI_ActiveGiftpacksItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<GiftpacksItem>();
                    m_itemList.Add(item);
                    index++;
                }
            }
        }
        // 旧版消费礼包活动
        else if (m_ActiveTag == ActiveTag.Consume)
        {

            for (int i = 0; i < UIManager.instance.consumeData.Count; i++)
            {
                GiftpacksItem item = PoolManager.instrance.GetResource("UI_ActiveGiftpacksItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<GiftpacksItem>();
                m_itemList.Add(item);
                index++;
            }
        }
        // 旧版充值礼包活动
        else if (m_ActiveTag == ActiveTag.Recharge)
        {
            for (int i = 0; i < UIManager.instance.rechargeData.Count; i++)
            {
                GiftpacksItem item = PoolManager.instrance.GetResource("UI_ActiveGiftpacksItem", m_table.transform, LayerMask.NameToLayer("UI")).GetComponent<GiftpacksItem>();
                m_itemList.Add(item);
                index++;
            }
        }
  
    }

    public override void InitPage()
    {
        int index = 0;
        // 新版礼包活动
        if (m_NewTag == NewCarnivalTag.Giftpacks)
        {
            foreach (KeyValuePair<int, T_base_activity_recharge_Template> pair in XMLManager.baseActivityRecharge.DataSet)
            {
                if (pair.Value.type == 1)
                {
                    m_itemList[index].Init(pair.Value, m_scrollView, index, m_ActiveTag, m_NewTag);
                    index++;
                    // The break stops binding once every created row is filled, so entries beyond
                    // the rows are ignored.
                    if (index == m_itemList.Count) break;
                }
            }
            m_rechargeBtn.SetActive(true);

            // The new and old recharge branches fill the total label from different fields:
            // activityRecharge here, activityRecycleRecharge in the old branch.
            ComTool.SetReplaceLabel(m_rechargeLab, 1255, GameManager.uInfo.activityRecharge);
            m_diamondIcon.enabled = false;
            ComTool.SetLabel(m_titletips, 1253);


            // Days left are 7 minus curDay, so day 3 shows 4; from day 7 on the label is cleared.
            if (UIManager.instance.sevenDayChallegeData.curDay < 7)
            {
                ComTool.SetReplaceLabel(m_timeLab, 1440, 7 - UIManager.instance.sevenDayChallegeData.curDay);
            }
            else
            {
                m_timeLab.text = string.Empty;
            }
        }
        //旧版充值活动
        else if (m_ActiveTag == ActiveTag.Recharge)
        {
            // The loop is bounded by both the data count and the row count, so neither list is
            // indexed past its end.
            for (int i = 0; i < UIManager.instance.rechargeData.Count && index < m_itemList.Count; i++)
            {

                m_itemList[index].Init(UIManager.instance.rechargeData[i], m_scrollView, index, m_ActiveTag, m_NewTag);
                index++;
                if (index == m_itemList.Count) break;
            }
            m_rechargeBtn.SetActive(true);

            ComTool.SetReplaceLabel(m_rechargeLab, 1255, GameManager.uInfo.activityRecycleRecharge);
            m_diamondIcon.enabled = false;
            ComTool.SetLabel(m_titletips, 1253);

            if (!string.IsNullOrEmpty(UIManager.instance.chargeOpenTimeStr))
            {
                // The open-time string is parsed to ints, and the first two are offsets in seconds
                // added to GameManager.startTime. The label shows the start and end month and day.
                List<int> list = MyTool.GetXmlChild(UIManager.instance.chargeOpenTimeStr);

                System.DateTime startTime = GameManager.startTime.AddSeconds(list[0]);
                System.DateTime endTime = GameManager.startTime.AddSeconds(list[1]);

                ComTool.SetReplaceLabel(m_timeLab, 936, startTime.Month, startTime.Day, endTime.Month, endTime.Day);
            }
            else
            {
                m_timeLab.text = string.Empty;
            }
        }
        //旧版消费活动
        else
        {
            // This branch also runs when neither tag matches; Awake creates no rows in that case,
            // so the loop does nothing.
            for (int i = 0; i < UIManager.instance.consumeData.Count && index < m_itemList.Count; i++)
            {
                m_itemList[index].Init(UIManager.instance.consumeData[i], m_scrollView, index, m_ActiveTag, m_NewTag);
                index++;
                if (index == m_itemList.Count) break;
            }

            m_rechargeBtn.SetActive(false);
            // Consumption shows the raw activityConsume number with the diamond icon and hides the
            // recharge button, unlike the other two branches.
            m_rechargeLab.text = GameManager.uInfo.activityConsume.ToString();
            m_diamondIcon.enabled = true;
            ComTool.SetLabel(m_titletips, 1254);

            if (!string.IsNullOrEmpty(UIManager.instance.consumeOpenTimeStr))
            {
                List<int> list = MyTool.GetXmlChild(UIManager.instance.consumeOpenTimeStr);

                System.DateTime startTime = GameManager.startTime.AddSeconds(list[0]);
                System.DateTime endTime = GameManager.startTime.AddSeconds(list[1]);

                ComTool.SetReplaceLabel(m_timeLab, 936, startTime.Month, startTime.Day, endTime.Month, endTime.Day);
            }
            else
            {
                m_timeLab.text = string.Empty;
            }
        }

        m_scrollView.ResetPosition();

        int count = m_itemList.Count;
        for (int i = 0; i < count; i++)
        {
            // Each row's position is reset after the scroll view's, once every row holds its new
            // data.
            m_itemList[i].ResetPoisiton();
        }
    }

    /// <summary>
    /// 进入充值界面
    /// </summary>
    /// <param name="obj"></param>
    private void ShowRechargeUI(GameObject obj)
    {
        // Opens the recharge panel, then switches it to tab 0 when the new last panel has a
        // RechargeView.
        UIManager.instance.SetState(UIState.UI_RechargePanel,false);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) 
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }
}
