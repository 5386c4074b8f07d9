/*
 * Drives the seven-day challenge page. Awake builds one row per distinct day type from the
 * challenge table and wires the shop button. InitPage fills every row from the shared
 * sevenDayChallegeData on UIManager, and two notify events keep the page current while it is
 * enabled. RefreshData redraws the one row a reply names, RefreshShopRed recomputes the shop and
 * carnival red points, and both then raise the active-tips check. ShowShopPanel hides the shop
 * button, and RefreshShopRed or OnDisable shows it again.
 */
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class SevenChallege : View {

    private UIScrollView m_scrollView;
    private UIGrid m_grid;

    private UITexture m_titleBg;
    private GameObject m_shopPanel;
    private GameObject m_shopRedPoint;

    private GameObject m_shopBtn;
    /// <summary>
    /// Holds the base template for each day type at index day_type - 1, so InitPage can index it by
    /// day number.
    /// </summary>
    private List<T_base_activity_challenge_Template> m_baseTemplateList = new List<T_base_activity_challenge_Template>();

    /// <summary>
    /// Rows in grid order, one per distinct day type; its Count is the number of days InitPage
    /// rotates over.
    /// </summary>
    private List<SevenChallegeItem> m_itemList = new List<SevenChallegeItem>();

    void Awake()
    {
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_titleBg = transform.FindChild("TitleBg").GetComponent<UITexture>();
        m_shopPanel = transform.FindChild("Shop").gameObject;
        m_shopRedPoint = m_titleBg.transform.FindChild("ShopBtn/RedPoint").gameObject;
        m_shopBtn = m_titleBg.transform.FindChild("ShopBtn").gameObject;

        if (null == m_titleBg .mainTexture)
		{
            m_titleBg.mainTexture = Resources.Load("NewUI/Active/seven_fight") as Texture;
        }

        SevenChallegeItem item;
        int index = 0;
        // Only the first table entry met for each day type yields a row; later entries with the
        // same day type are skipped.
        List<int> typelist = new List<int>();
        foreach (var val in XMLManager.baseActiveChallege.DataSet)
        {
            if (typelist.Contains(val.Value.day_type))
            {
                continue;
            }
            typelist.Add(val.Value.day_type);
            // Insert at day_type - 1 puts each day's template at its day position; List.Insert
            // requires that index to be no larger than the list's current count.
            m_baseTemplateList.Insert(val.Value.day_type - 1,val.Value);
            item = PoolManager.instrance.GetResource("UI_SevenChallegeItem", m_grid.transform).GetComponent<SevenChallegeItem>();
            m_itemList.Add(item);
            index++;
        }
        m_grid.repositionNow = true;

        UIEventListener.Get(m_shopBtn).onClick = ShowShopPanel;
    }

    void OnEnable()
	{
		// Handlers exist only while the page is enabled and are removed in OnDisable, so a hidden
		// page ignores refresh events.
		NotifyManager.AddEventHandle(FunctionAction.Action_RefreshSevenChallege.ToString(), RefreshData);
        NotifyManager.AddEventHandle(FunctionAction.Action_RefreshSevenChallegeShopRed.ToString(), RefreshShopRed);
	}
	
	void OnDisable()
	{
		NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreshSevenChallege.ToString(), RefreshData);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreshSevenChallegeShopRed.ToString(), RefreshShopRed);
        // Closing the page also closes the shop and restores its button, so the next open starts
        // on the challenge list.
        if (m_shopPanel.activeSelf)
        {
            m_shopPanel.SetActive(false);
        }
        if (!m_shopBtn.activeSelf)
        {
            m_shopBtn.SetActive(true);
        }
    }

    public override void InitPage()
    {
        PlayerActivityMsg msg = null;
        bool redPointFlag = false;
        int total = m_itemList.Count;
        int baseTempIndex = 0;

        // Rows are rotated so the first row shows the current day. With curDay 3 and 7 rows, i
        // from 0 to 6 gives days 3, 4, 5, 6, 7, 1, 2, because values past total wrap by
        // subtracting total.
        for (int i = 0; i < total; ++i)
        {
            msg = null;
            baseTempIndex = UIManager .instance .sevenDayChallegeData.curDay + i;
            if (baseTempIndex > total)
			{
                baseTempIndex -= total;
            }
            // Days already reached look up the player's messages; later days show only their base
            // template.
            if (baseTempIndex <= UIManager.instance.sevenDayChallegeData.curDay)
            {
                for (int index = 0; index < UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count; ++index)
                {
                    T_base_activity_challenge_Template temp = XMLManager.GetActiveChallege(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].activityId);
                    // The red point is decided by scanning all messages, not just this day's: any
                    // message whose day has been reached and whose data is empty turns it on. Once
                    // it is set, the check is skipped.
                    if (!redPointFlag && temp .day_type<= UIManager.instance.sevenDayChallegeData.curDay && string .IsNullOrEmpty(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].data))
                    {
                        redPointFlag = true;
                    }

                    // Among this day's messages, the first one found is kept. A claimed pick
                    // (getTimes > 0) gives way to any unclaimed one or to one with a higher id. An
                    // unclaimed pick gives way only to an unclaimed one with a lower id. So the
                    // lowest-id unclaimed message wins, or the highest id when all are claimed.
                    if (baseTempIndex != temp.day_type )
                    {
                        continue;
                    }
                    if (msg == null)
                    {
                        msg = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index];
                    }
                    else if (msg.getTimes > 0)
                    {
                        if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].getTimes == 0 || UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].activityId > msg.activityId)
                        {
                            msg = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index];
                        }
                    }
                    else
                    {
                        if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].getTimes == 0 && UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].activityId < msg.activityId)
                        {
                            msg = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index];
                        }
                    }
                }
                if (msg != null)
                {
                    // An unclaimed message, or one with no follow-up task, is shown as is. A
                    // claimed one with a follow-up shows the follow-up template with no message,
                    // so the row moves on to the next task in the chain. These rows pass index 0,
                    // which always selects the first background sprite.
                    if (msg .getTimes == 0 || XMLManager .GetActiveChallege (msg .activityId).after_task == 0)
					{
					    m_itemList[i].SetInfo(XMLManager.GetActiveChallege(msg.activityId), m_scrollView, 0, msg);
                    }else 
					{
                        m_itemList[i].SetInfo(XMLManager.GetActiveChallege(XMLManager.GetActiveChallege(msg.activityId).after_task), m_scrollView, 0, null);
                    }
                }
                else
                {
                    // A reached day with no matching message shows its base template with a null
                    // message.
                    m_itemList[i].SetInfo(m_baseTemplateList[baseTempIndex - 1], m_scrollView, i, null);
                }
            }
            else
            {
                m_itemList[i].SetInfo(m_baseTemplateList[baseTempIndex - 1], m_scrollView, i, null);
            }
        }
        m_shopRedPoint.gameObject.SetActive(redPointFlag);
        // Scrolls the list back to its start after the rows are refilled.
        m_scrollView.ResetPosition();
    }

    void RefreshData(params object[] args)
    {
        // args[0] must be a PlayerActivityMsg. The row whose current template id equals its
        // activityId is redrawn, and at most one row is touched.
        PlayerActivityMsg msg = (PlayerActivityMsg)args[0];
        T_base_activity_challenge_Template temp = XMLManager.GetActiveChallege(msg.activityId);

        int total = m_itemList.Count;
        for (int i = 0; i < total; ++i)
        {
            if (m_itemList[i].m_template.id == msg.activityId)
            {
                if (temp.after_task == 0)
                {
                   m_itemList[i].SetInfo(temp, m_scrollView, i, msg);
                }
                else
                {
                    // When the task has a follow-up, the row switches to the follow-up template.
                    // It is paired with the follow-up's message from the shared list, or with null
                    // if that message is not there.
                    PlayerActivityMsg newMsg = null;
                    for (int index = 0; index < UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count; ++index)
                    {
                        if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index].activityId == temp.after_task)
                        {
                            newMsg = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[index];
                            break;
                        }
                    }
                    m_itemList[i].SetInfo(XMLManager.GetActiveChallege(temp.after_task), m_scrollView, i, newMsg);
                }
                break;
            }
        }

        // Carnival red point slot 3 is rebuilt from zero. It becomes 1 if any message for a
        // reached day is unclaimed (getTimes <= 0) or has empty data.
        GameManager.instrance.newCarnivalRedPointFlag[3] = 0;
        for (int i = 0; i < UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count; ++i)
        {
            temp = XMLManager.GetActiveChallege(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].activityId);
            if (temp.day_type <= UIManager.instance.sevenDayChallegeData.curDay)
            {
                if (UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].getTimes <= 0 || string.IsNullOrEmpty(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].data))
                {
                    GameManager.instrance.newCarnivalRedPointFlag[3] = 1;
                    break;
                }
            }
        }
        NotifyManager.RaiseEventHandle(FunctionAction.Action_CheckActiveTips.ToString());
    }

    void ShowShopPanel(GameObject obj)
    {
        // The button stays hidden while the shop is open. SevenChallegeShop.OnDisable raises the
        // event that runs RefreshShopRed, which shows it again.
        m_shopBtn.SetActive(false);
        m_shopPanel.SetActive(true);
        m_shopPanel.GetComponent<SevenChallegeShop>().SetInfo();
    }

    void RefreshShopRed(params object[] args)
    {
        m_shopBtn.SetActive(true);

        // Two flags are set here. Carnival slot 3 turns on for any reached-day message with empty
        // data or getTimes <= 0, while the shop red point turns on only for empty data.
        GameManager.instrance.newCarnivalRedPointFlag[3] = 0;
        int total = UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg.Count;
        bool redPointFlag = false;
        for (int i = 0; i < total; ++i)
        {
            T_base_activity_challenge_Template temp = XMLManager.GetActiveChallege(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].activityId);
            if (temp.day_type <= UIManager.instance.sevenDayChallegeData.curDay)
            {
                if (!redPointFlag && string.IsNullOrEmpty(UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].data))
                {
                    redPointFlag = true;
                    GameManager.instrance.newCarnivalRedPointFlag[3] = 1;
                }

                if (GameManager.instrance.newCarnivalRedPointFlag[3] == 0 && UIManager.instance.sevenDayChallegeData.sevenDayChallegeMsg[i].getTimes <= 0)
                {
                    GameManager.instrance.newCarnivalRedPointFlag[3] = 1;
                }
            }
        }
        m_shopRedPoint.gameObject.SetActive(redPointFlag);
        NotifyManager.RaiseEventHandle(FunctionAction.Action_CheckActiveTips.ToString());
    }
}
