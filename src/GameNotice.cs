/*
 * Drives the game notice panel: a scrolling list of notice titles and, for the selected title,
 * either a text notice with dates and reward icons or a seven-day reward table that is built only
 * once. Titles and contents come from GameManager's shared lists. Selecting a title shows its
 * content at once if it is cached; otherwise a server request is sent, and ShowNoticeText is also
 * registered for the Action_GameNoticeText event. OnEnable adds both event handlers and OnDisable
 * removes them. OnDisable also clears the selection, so the next InitPage auto-selects the first
 * title.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GameNotice : View
{
    private UITable m_GameNoticeList;
    private UIScrollView m_ScrollView;
    private List<GameNoticeItem> m_gameNoticeItemList = new List<GameNoticeItem>();
    /// <summary>
    /// The currently highlighted row; null means nothing is selected, which InitPage treats as a
    /// fresh open.
    /// </summary>
    private GameNoticeItem m_lastSelectItem;
    private UIScrollView m_contentScrollView;
    private UILabel m_TitleTip;
    private UILabel m_NoticeTimeDesp;
    private UILabel m_NoticeTimerCon;
    private UILabel m_NoticeConType;
    private UILabel m_NoticeContent;
    private UITable m_AwardTable;
    /// <summary>
    /// Id of the title last clicked, set in ShowGameNoticeMsg before the cache check or server
    /// request.
    /// </summary>
    private int m_RecordId;
    /// <summary>
    /// Holds the content entry ShowNoticeText is examining; it is reassigned for each list entry
    /// checked during the search.
    /// </summary>
    private GameNoticeContent m_noticeContent = new GameNoticeContent();
    /// <summary>
    /// Pooled award icons under m_AwardTable, reused by index and grown as needed by SetShowAward.
    /// </summary>
    private List<LadderRewardItem> m_awardItemList = new List<LadderRewardItem>();
    /// <summary>
    /// Scratch list of reward data that SetShowAward builds from the raw item rows.
    /// </summary>
    private List<ArenRewardItem> awardList = new List<ArenRewardItem>();
    private GameObject obj;
    private UILabel m_SevenTitle;
    private GameObject m_SevenParent;
    private UIGrid m_SevenGrid;
    /// <summary>
    /// Set once the seven-day reward rows exist, so they are created only for the first type 2
    /// notice shown.
    /// </summary>
    private bool isExistSevenAward = false;
    private UIScrollView m_SevenScrollView;
    void Awake()
    {
        m_GameNoticeList = transform.FindChild("NoticeListBtn/Table").GetComponent<UITable>();
        m_ScrollView = transform.FindChild("NoticeListBtn").GetComponent<UIScrollView>();
        m_contentScrollView = transform.FindChild("NoticeParent").GetComponent<UIScrollView>();
        m_TitleTip = transform.FindChild("NoticeParent/TitleTip").GetComponent<UILabel>();
        m_NoticeTimeDesp = transform.FindChild("NoticeParent/NoticeTimeDesp/timerLable").GetComponent<UILabel>();
        m_NoticeTimerCon = transform.FindChild("NoticeParent/NoticeTimeDesp/timer").GetComponent<UILabel>();
        m_NoticeConType = transform.FindChild("NoticeParent/NoticeContentDesp/ContentDesp").GetComponent<UILabel>();
        m_NoticeContent = transform.FindChild("NoticeParent/NoticeContentDesp/content").GetComponent<UILabel>();
        m_AwardTable = transform.FindChild("NoticeParent/NoticeContentDesp/Table").GetComponent<UITable>();
        //七日大奖
        m_SevenParent = transform.FindChild("SevenAwardParent").gameObject;
        m_SevenScrollView = transform.FindChild("SevenAwardParent/SevenAward").GetComponent<UIScrollView>();
        m_SevenTitle = transform.FindChild("SevenAwardParent/TitleTip").GetComponent<UILabel>();
        m_SevenGrid = transform.FindChild("SevenAwardParent/SevenAward/Table").GetComponent<UIGrid>();
        // Whenever the title table repositions (after rows are added, shown or hidden), the title
        // list scrolls back to the top.
        m_GameNoticeList.onReposition = ResetTitlePos;
        m_gameNoticeItemList.Clear();
    }
    
	public override void InitPage()
	{
		// Title items are pooled once and only ever grown, never removed; when the title list is
		// shorter, the extra items are hidden.
		if (m_gameNoticeItemList.Count == 0)
		{
			for (int i = 0; i < GameManager.gameNoticeTitlelList.Count; i++)
			{
				GameObject obj = PoolManager.instrance.GetResource("UI_GameNoticeItem", m_GameNoticeList.transform,LayerMask.NameToLayer("UI"));
				GameNoticeItem item = obj.GetComponent<GameNoticeItem>();
				m_gameNoticeItemList.Add(item);
				// Every row shares one click handler, which finds the row from the clicked
				// GameObject.
				UIEventListener.Get(obj).onClick = ShowGameNoticeMsg;
				obj = null;
				item = null;
			}
			m_GameNoticeList.repositionNow = true;
		}
		else
		{
			// Only the shortfall is created: with 5 rows pooled and 7 titles, m_num is 2; with
			// fewer titles it is zero or negative and no rows are made.
			int m_num = GameManager.gameNoticeTitlelList.Count - m_gameNoticeItemList.Count;
			for (int i = 0; i < m_num; i++)
			{
				GameObject obj = PoolManager.instrance.GetResource("UI_GameNoticeItem", m_GameNoticeList.transform,LayerMask.NameToLayer("UI"));
				GameNoticeItem item = obj.GetComponent<GameNoticeItem>();
				m_gameNoticeItemList.Add(item);
				UIEventListener.Get(obj).onClick = ShowGameNoticeMsg;
				obj = null;
				item = null;
			}
			if (m_num > 0)
			{
				m_GameNoticeList.repositionNow = true;
			}
		}

		for (int i = 0; i < m_gameNoticeItemList.Count; i++)
		{
			bool show = i < GameManager.gameNoticeTitlelList.Count;
			// Visibility is changed only when it differs, so a reposition is requested only when a
			// row actually appears or disappears.
			if (m_gameNoticeItemList[i].gameObject.activeSelf != show)
			{
				m_gameNoticeItemList[i].gameObject.SetActive(show);
				m_GameNoticeList.repositionNow = true;
			}
			if (show)
			{
				m_gameNoticeItemList[i].InitData(GameManager.gameNoticeTitlelList[i]);
			}
		}
		// Only a fresh open (OnDisable clears the selection) auto-selects the first title; with no
		// titles at all, nothing is selected.
		if (null == m_lastSelectItem && GameManager.gameNoticeTitlelList.Count > 0)
		{
			// If the first title's content is already cached, it is shown straight away;
			// otherwise the click path requests it from the server.
			if (IsContentCached(m_gameNoticeItemList[0].GetNoticeId()))
			{
				m_gameNoticeItemList[0].IsSelect = true;
				m_lastSelectItem = m_gameNoticeItemList[0];
				ShowNoticeText(m_lastSelectItem.GetNoticeId());
			}
			else
			{
				// Setting m_lastSelectItem first does no harm: ShowGameNoticeMsg deselects it and
				// then selects the same row.
				m_lastSelectItem = m_gameNoticeItemList[0];
				ShowGameNoticeMsg(m_lastSelectItem.gameObject);
			}
		}
	}

    /// <summary>
    /// Linear search of the cached content list by id; an empty list returns false.
    /// </summary>
    private bool IsContentCached(int id)
    {
        for (int i = 0; i < GameManager.gameNoticeContentList.Count; i++)
        {
            if (GameManager.gameNoticeContentList[i].id == id)
            {
                return true;
            }
        }
        return false;
    }

    void OnEnable()
    {
        // Scrolls the title list back to the top each time the panel opens.
        m_ScrollView.ResetPosition();
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GameNoticeText), ShowNoticeText);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGameNotice), RefreshGameNotice);
    }

    void OnDisable()
    {
        if (null != m_lastSelectItem)
        {
            m_lastSelectItem.IsSelect = false;
            m_lastSelectItem = null;
        }
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGameNotice);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_GameNoticeText), ShowNoticeText);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGameNotice), RefreshGameNotice);
    }
    /// <summary>
    /// Click handler for a title row. Clicking the already-selected row does nothing. Otherwise the
    /// highlight moves to the clicked row and its id is recorded. The content is then shown from
    /// the cache or, when it is missing, requested with ReqGameNoticeContentMsg. Reading the id
    /// through GetNoticeId also sets that title's statu to 1.
    /// </summary>
    void ShowGameNoticeMsg(GameObject obj)
    {
        if (obj.GetComponent<GameNoticeItem>().IsSelect)
        {
            return;
        }
        if (null != m_lastSelectItem)
        {
            m_lastSelectItem.IsSelect = false;
        }
        m_lastSelectItem = obj.GetComponent<GameNoticeItem>();
        m_lastSelectItem.IsSelect = true;
        m_RecordId = obj.GetComponent<GameNoticeItem>().GetNoticeId();
        //变色了
        for (int i = 0; i < GameManager.gameNoticeContentList.Count; i++)
        {
            if (m_RecordId == GameManager.gameNoticeContentList[i].id)
            {
                ShowNoticeText(m_RecordId);
                return;
            }
        }
        TcpSend.ReqGameNoticeContentMsg(m_RecordId);
    }
    /// <summary>
    /// Shows the content whose id is in args[0], which must be a boxed int or the cast throws. If
    /// no cached content has that id, nothing is changed on screen. Type 2 switches to the
    /// seven-day reward view; any other type fills the text view.
    /// </summary>
    void ShowNoticeText(params object[] args)
    {
        int id = (int)args[0];
        for (int i = 0; i < GameManager.gameNoticeContentList.Count; i++)
        {
            m_noticeContent = GameManager.gameNoticeContentList[i];
            if (id == m_noticeContent.id)
            {
                if (m_noticeContent.type == 2)
                {
                    m_SevenParent.gameObject.SetActive(true);
                    m_contentScrollView.gameObject.SetActive(false);
                    if (!isExistSevenAward)//是否已经加载过大奖
                    {
                        isExistSevenAward = true;
                        //title
                        m_SevenTitle.text = string.Format(XMLManager.GetContentDSTplt(1412), m_noticeContent.days);
                        // Rows get a running index 0, 1, 2 and so on, which GameNoticeSevenAward
                        // uses to alternate backgrounds.
                        int index = 0;
                        foreach (var keyVar in XMLManager.baseActivityLevel.DataSet)
                        {
                            obj = PoolManager.instrance.GetResource("UI_SevenAwardItemDes", m_SevenGrid.transform, LayerMask.NameToLayer("UI"));
                            GameNoticeSevenAward item = obj.GetComponent<GameNoticeSevenAward>();
                            item.SetData(keyVar.Value, index);
                            index++;
                        }
                        m_SevenGrid.repositionNow = true;
                    }
                    else
                    {
                        // For later type 2 notices the rows already exist, so only the scroll
                        // position is reset.
                        m_SevenScrollView.ResetPosition();
                    }
                }
                else
                {
                    // The title comes from the title entry with the same id; there is no break, so
                    // if ids repeat, the last match wins.
                    for (int j = 0; j < GameManager.gameNoticeTitlelList.Count; j++)
                    {
                        if (GameManager.gameNoticeTitlelList[j].id == id)
                        {
                            m_TitleTip.text = GameManager.gameNoticeTitlelList[j].title;
                        }
                    }
                    m_SevenParent.gameObject.SetActive(false);
                    m_contentScrollView.gameObject.SetActive(true);
                    // Types 0 and 1 use different label templates; any other type keeps whatever
                    // the labels showed before.
                    if (m_noticeContent.type == 0)
                    {
                        m_NoticeTimeDesp.text = XMLManager.GetContentDSTplt(6183);
                        m_NoticeConType.text = XMLManager.GetContentDSTplt(6184);
                    }
                    else if (m_noticeContent.type == 1)
                    {
                        m_NoticeTimeDesp.text = XMLManager.GetContentDSTplt(6185);
                        m_NoticeConType.text = XMLManager.GetContentDSTplt(6186);
                    }
                    // Dashes in both times become slashes, and the two times are joined by a text
                    // template.
                    m_NoticeTimerCon.text = m_noticeContent.startTime.Replace("-", "/") + XMLManager.GetContentDSTplt(6187) + m_noticeContent.endTime.Replace("-", "/");

                    // Turns each literal backslash-n pair in the stored content into a real line
                    // break.
                    m_NoticeContent.text = m_noticeContent.content.Replace("\\n","\n"); ;
                    if (null != m_noticeContent.itemList)
                    {
                        SetShowAward(m_noticeContent.itemList);
                    }
                    else
                    {
                        // With no reward rows, every pooled award icon is hidden.
                        for (int j = 0; j < m_awardItemList.Count; j++)
                        {
                            m_awardItemList[j].gameObject.SetActive(false);
                        }
                    }
                    m_contentScrollView.ResetPosition();
                }
                break;
            }
        }
    }

    /// <summary>
    /// 奖励
    /// </summary>
    void SetShowAward(List<List<string>> itemList)
    {
        // Each row is a list of strings: [0] is the reward type number, and [1] and [2] are the
        // two ints passed to GetRewardItem. Rows that are null or have an empty [0] are skipped; a
        // non-numeric field makes int.Parse throw.
        if (null != itemList)
        {
            awardList.Clear();
            for (int i = 0; i < itemList.Count; i++)
            {
                if ((null != itemList[i]) && (!string.IsNullOrEmpty(itemList[i][0])))
                {
                    ArenRewardItem arenRewardItem = UIManager.instance.GetRewardItem(int.Parse(itemList[i][1]), int.Parse(itemList[i][2]), (RewardType)(int.Parse(itemList[i][0])));
                    awardList.Add(arenRewardItem);
                }
            }
        }

        // All pooled icons are hidden first, then the first awardList.Count icons are reused or
        // created in order. Example: with 3 pooled and 5 awards, 3 are reused and 2 created; with
        // 3 pooled and 2 awards, the third stays hidden.
        for (int i = 0; i < m_awardItemList.Count; i++)
        {
            m_awardItemList[i].gameObject.SetActive(false);
        }
        int length = awardList.Count;
        for (int i = 0; i < length; i++)
        {
            if (i >= m_awardItemList.Count)
            {
                obj = PoolManager.instrance.GetResource("UI_NoitceAwardItem", m_AwardTable.transform, LayerMask.NameToLayer("UI"));
                m_awardItemList.Add(obj.GetComponent<LadderRewardItem>());
            }
            else
            {
                m_awardItemList[i].gameObject.SetActive(true);
            }
            m_awardItemList[i].InitData(awardList[i]);
        }
        m_AwardTable.repositionNow = true;
    }
    /// <summary>
    /// 放到最顶
    /// </summary>
    void ResetTitlePos()
    {
        m_ScrollView.ResetPosition();
    }
    /// <summary>
    /// 刷新推送消息
    /// </summary>
    void RefreshGameNotice(params object[] args)
    {
        // If the panel is open, the list is rebuilt in place; otherwise only the same button-tip
        // event that OnDisable sends is raised.
        if (gameObject.activeSelf)
        {
            InitPage();
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGameNotice);
        }
    }
}
