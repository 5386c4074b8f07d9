/*
 * A list of notifications. InitPage takes the entries from CityView.GetRedPoint, fills one pooled
 * NotificationItem per entry, hides the surplus items and requests a grid reposition. When the
 * grid finishes, EndTableReset resets the scroll view and plays the opening scale tween. The close
 * button and the mask both run DoClose.
 */
using UnityEngine;
using System.Collections.Generic;

public class NotificationPanel : View
{
    protected GameObject m_closeBtn;
    protected GameObject m_maskBtn;
    protected UIGrid m_parent;
    private UIScrollView m_ScorllView;

    protected List<NotificationItem> m_itemList = new List<NotificationItem>();
    private List<NoticeListState> m_noticeList = new List<NoticeListState>();

    public bool heroActive;
    public bool armyActive;
    void Awake()
    {
        m_closeBtn = transform.FindChild("ClosePanel/CloseBtn").gameObject;
        m_maskBtn = transform.FindChild("Mask").gameObject;
        m_parent = transform.FindChild("Panel/Table").GetComponent<UIGrid>();
        m_ScorllView = transform.FindChild("Panel").GetComponent<UIScrollView>();

        // The tween is played from this callback, so the panel opens only after the rows are laid
        // out.
        m_parent.onReposition = EndTableReset;
        UIEventListener.Get(m_closeBtn).onClick = DoClose;
        UIEventListener.Get(m_maskBtn).onClick = DoClose;
    }

    /// <summary>
    /// 重新计算关卡表的长度与ScrollView长度
    /// </summary>
    private void EndTableReset()
    {
        m_ScorllView.enabled = true;
        m_ScorllView.ResetPosition();
        // Fewer than 5 entries fix the list in place; 5 or more leave it scrollable.
        if (m_noticeList.Count < 5) 
        {
            m_ScorllView.enabled = false;
        }
        else 
        {
            m_ScorllView.enabled = true;
        }
        this.GetComponent<TweenScale>().PlayForward();
    }

    public override void InitPage()
    {
        GetNoticList();
        // The tween is rewound here and played forward in EndTableReset.
        GetComponent<TweenScale>().ResetToBeginning();

        // Items are reused by index, and only indexes beyond the cache take a new one from the
        // pool.
        for (int i = 0; i < m_noticeList.Count; i++)
        {
            if (i >= m_itemList.Count)
            {
                GameObject gobj = PoolManager.instrance.GetResource("UI_NotificationItem", m_parent.transform, -1);
                m_itemList.Add(gobj.GetComponent<NotificationItem>());
            }
            else
            {
                if (!m_itemList[i].gameObject.activeSelf)
                {
                    m_itemList[i].gameObject.SetActive(true);
                }
            }
            m_itemList[i].SetInfo(m_noticeList[i]);
        }

        if (m_noticeList.Count < m_itemList.Count)
        {
            for (int i = m_noticeList.Count; i < m_itemList.Count; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }

        m_parent.repositionNow = true;
    }

    //------------ 刷新列表 -------------//
    private void GetNoticList()
    {
        m_noticeList = CityView.instance.GetRedPoint();
    }
    
    /**------------ 关闭界面 -------------**/
    private void DoClose(GameObject go)
    {
        // The mask is closed and this panel hidden before HallView is asked to open its surprise
        // panel.
        HallView.instance.CloseMask();
        gameObject.SetActive(false);
        HallView.instance.OpenSurprisePanel();
    }
    

    /// <summary>
    /// Only stores the flags; note that the army flag comes first in the parameters.
    /// </summary>
    public void SetArmyAndHeroActive(bool army_active, bool hero_active)
    {
        heroActive = hero_active;
        armyActive = army_active;
    }
}
