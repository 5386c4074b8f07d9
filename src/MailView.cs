using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Mailbox list. Unread mail is listed before read mail, at most 50 are kept, and this view
/// switches between the list and the content panel.
/// </summary>
public class MailView : View
{
    UIScrollView m_itemScrollView = null;
    
    UITable m_itemListTable = null;


    GameObject m_contentObj = null;

    UISprite m_onekeyOpen = null;
    UISprite m_onekeyDelete = null;


    GameObject m_obj = null;

    List<MailItem> m_mailItemList = new List<MailItem>();


    GameObject m_CloseBtn = null;

    List<MailData> m_unreadMailData = new List<MailData>();
    List<MailData> m_readedMailData = new List<MailData>();

    bool m_isReset = true;
    public void Awake()
    {
        m_itemScrollView = transform.FindChild("Panel/MailItemList").GetComponent<UIScrollView>();

        m_itemListTable = m_itemScrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_itemListTable.onReposition = ResetCullContent;

        m_contentObj = transform.FindChild("Panel/Content").gameObject;
        m_contentObj.GetComponent<MailContent>().DoAwake();

        m_onekeyOpen = transform.FindChild("Panel/OneKeyOpen").GetComponent<UISprite>();
        m_onekeyDelete = transform.FindChild("Panel/OneKeyDelete").GetComponent<UISprite>();
        m_CloseBtn = transform.FindChild("Panel/CloseBtn").gameObject;
        // Ten rows are pre-pooled, and ShowItem adds more as needed.
        for (int i = 0; i < 10; ++i)
        {
            m_obj = PoolManager.instrance.GetResource("UI_MailItem", m_itemListTable.transform, LayerMask.NameToLayer("UI"));
            m_mailItemList.Add(m_obj.GetComponent<MailItem>());
        }
        
        UIEventListener.Get(m_onekeyOpen.gameObject).onClick = DoOnekeyOpen;
        UIEventListener.Get(m_onekeyDelete.gameObject).onClick = DoOnekeyDelete;
        UIEventListener.Get(m_CloseBtn).onClick = DoCloseMailUI;
    }





    /// <summary>
    /// The handlers are registered only while enabled and removed in OnDisable, so a hidden mailbox
    /// ignores these events.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_MailOpen.ToString(), OpenEmail);
        NotifyManager.AddEventHandle(FunctionAction.Action_MailMenu.ToString(), ShowItem);
        NotifyManager.AddEventHandle(FunctionAction.Action_MailRefresh.ToString(), RefeshEmail);
    }

    /// <summary>
    /// The list is not rebuilt while a mail is open, so the content panel stays in place.
    /// </summary>
    public override void InitPage(params object[] args)
    {
        if (!m_contentObj.activeSelf)
        {
            ShowItem((bool)args[0]);
        }
    }
    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MailOpen.ToString(), OpenEmail);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MailMenu.ToString(), ShowItem);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_MailRefresh.ToString(), RefeshEmail);

        InitDiasable();
    }

    public void InitDiasable()
    {
        m_contentObj.SetActive(false);
    }
    void ShowItem(params object[] args)
    {
        // args[0] controls whether the scroll position is reset once the table repositions;
        // ResetCullContent reads it.
        m_isReset = (bool)args[0];

        m_unreadMailData.Clear();
        m_readedMailData.Clear();

        // Culling is paused while rows change, and ResetCullContent resumes it once the table has
        // repositioned.
        m_itemListTable.GetComponent<UICullContent>().working = false;

        foreach (var m in GameManager.mailList)
        {
            if (m.Value.state == 0)
            {
                m_unreadMailData.Add(m.Value);
            }
            else
            {
                m_readedMailData.Add(m.Value);
            }
        }
        // The sort order comes from MailData's own comparison.
        m_unreadMailData.Sort();
        m_readedMailData.Sort();

        m_onekeyOpen.color = m_unreadMailData.Count > 0 ? Color.white : Color.black;
        m_onekeyDelete.color = GameManager.mailList.Count > 0 ? Color.white : Color.black;
        //50封邮件
        if (GameManager.mailList.Count > 50)
        {
            int num = GameManager.mailList.Count;
            for (int i = 50; i < num; ++i)
            {
                if (m_readedMailData.Count > 0)
                {
                    GameManager.mailList.Remove(m_readedMailData[m_readedMailData.Count - 1].mailId);
                    m_readedMailData.RemoveAt(m_readedMailData.Count - 1);
                }
                else
                {
                    GameManager.mailList.Remove(m_unreadMailData[m_unreadMailData.Count - 1].mailId);
                    m_unreadMailData.RemoveAt(m_unreadMailData.Count - 1);
                }
            }
        }
        m_contentObj.SetActive(false);
        int temp = 0;//做修改使用
        int listCount = m_unreadMailData.Count;
        for (int i = 0; i < listCount; ++i)
        {
            if (temp < m_mailItemList.Count)
            {
                m_mailItemList[temp].gameObject.SetActive(true);

                m_mailItemList[temp].Init(m_unreadMailData[i], i);
            }
            else
            {
                m_obj = PoolManager.instrance.GetResource("UI_MailItem", m_itemListTable.transform, LayerMask.NameToLayer("UI"));
                MailItem mail_item = m_obj.GetComponent<MailItem>();
                mail_item.Init(m_unreadMailData[i], i);
                m_mailItemList.Add(mail_item);
            }
            temp++;
        }

        // Read rows continue after the unread rows in the same pooled list. temp keeps counting,
        // so they fill the next slots.
        listCount = m_readedMailData.Count;
        for (int i = 0; i < listCount; ++i)
        {
            if (temp < m_mailItemList.Count)
            {
                m_mailItemList[temp].gameObject.SetActive(true);

                m_mailItemList[temp].Init(m_readedMailData[i], i);
            }
            else
            {
                m_obj = PoolManager.instrance.GetResource("UI_MailItem", m_itemListTable.transform, LayerMask.NameToLayer("UI"));
                MailItem mail_item = m_obj.GetComponent<MailItem>();
                mail_item.Init(m_readedMailData[i], i);
                m_mailItemList.Add(mail_item);
            }
            temp++;
        }

        if (temp < m_mailItemList.Count)
        {
            listCount = m_mailItemList.Count;
            for (int i = temp; i < listCount; ++i)
            {
                m_mailItemList[i].gameObject.SetActive(false);
            }
        }
        m_itemListTable.repositionNow = true;
    }

    /// <summary>
    /// Runs after the table repositions: it optionally rewinds the scroll, re-collects the children
    /// for culling, re-enables it, and restores the default reset for the next rebuild.
    /// </summary>
    void ResetCullContent()
    {
        if (m_isReset)
        {
            m_itemScrollView.ResetPosition();
        }

        m_itemListTable.GetComponent<UICullContent>().CollectChild();

        m_itemListTable.GetComponent<UICullContent>().working = true;
        m_isReset = true;
        m_itemScrollView.UpdatePosition();
    }

    void OpenEmail(params object[] args)
    {
        int mail_id = (int)args[0];
        int mail_type = (int)args[1];

        if (GameManager.mailList.ContainsKey(mail_id))
        {
            m_contentObj.SetActive(true);
            m_contentObj.GetComponent<MailContent>().Init(mail_id, mail_type);
        }
    }

    void RefeshEmail(params object[] args)
    {
        // Rebuilds without resetting the scroll, then clears the mail red dot and broadcasts the
        // change.
        InitPage(false);

        GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = false;

        NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(), BtnTipStyle.BtnEmail, GameManager.instrance.redPointState[BtnTipStyle.BtnEmail]);
    }


    void DoOnekeyOpen(GameObject obj)
    {
        if (m_unreadMailData.Count <= 0) return;

        TcpSend.RequestReadAllMail();
 
    }

    void DoOnekeyDelete(GameObject obj)
    {
        if (GameManager.mailList.Count <= 0) return;

        // Only unread mail is checked for unclaimed attachments before asking to confirm deleting
        // all.
        int num=m_unreadMailData.Count;
        for (int i = 0; i < num; ++i)
        {
            if (m_unreadMailData[i].haveAttachment == 1 && m_unreadMailData[i].haveReceiveAttachment == 0)
            {
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(890), DeleteAllMail, string.Empty, XMLManager.GetContentDSTplt(1124));
                return;
            }
        }

        DeleteAllMail();
    }

    void DeleteAllMail()
    {
        List<int> m_normalList = new List<int>();
        List<int> m_privateList = new List<int>();

        foreach (var m in GameManager.mailList)
        {
            if (m.Value.type == 0)
            {
                m_normalList.Add(m.Value.mailId);
            }
            else
            {
                m_privateList.Add(m.Value.mailId);
            }
        }

        TcpSend.RequestDeleteMail(m_normalList, m_privateList);
    }

    void DoCloseMailUI(GameObject obj)
    {
        // Alpha is set to 0.2 before hiding the panel, so it reopens at that alpha.
        gameObject.GetComponent<UIPanel>().alpha = 0.2f;
        gameObject.SetActive(false);
        HallView.instance.CloseMask();
        HallView.instance.OpenSurprisePanel();
    }
}
