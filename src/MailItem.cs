/*
 * Renders one row of the mail list and turns its clicks into requests or events. Init stores the
 * MailData and fills in the icon, read flag, date and alternating background. DoOpenMail rereads
 * the mail from GameManager.mailList by id. The delete button goes through DeleteMail, asking for
 * confirmation first when an attachment is unclaimed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailItem : MonoBehaviour
{

    UISprite m_icon = null;

    UILabel m_titleLab = null;

    UILabel m_timeLab = null;

    MailData m_data = null;

    UISprite m_Bg = null;

    UILabel m_mailFlag = null;

    [HideInInspector]
    public string m_content = "";
    [HideInInspector]
    public long m_time = 0;
    void Awake ()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_titleLab = transform.FindChild("Title").GetComponent<UILabel>();
        m_timeLab = transform.FindChild("Time").GetComponent<UILabel>();
        m_mailFlag = transform.FindChild("MailFlag").GetComponent<UILabel>();
        m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();
        UIEventListener.Get(m_Bg.gameObject).onClick = DoOpenMail;
        UIEventListener.Get(transform.FindChild("DeleteBtn").gameObject).onClick = DoDeleteMail;
    }

    public void Init(MailData data,int index)
    {
        m_data = data;
        m_icon.spriteName = (data.state == 0) ? "emai_unread" : "email_read";
        // Even indices use common_black_bg and odd ones common_black_bg2, striping the list.
        m_Bg.spriteName = (index % 2 == 0) ? "common_black_bg" : "common_black_bg2";
        m_titleLab.text = data.theme;
        if (data.state == 0)
        {
            m_mailFlag.text = "(" + XMLManager.GetContentDSTplt(628) + ")";
            m_mailFlag.color = Color.green;
        }
        else
        {
            m_mailFlag.text = "(" + XMLManager.GetContentDSTplt(629) + ")";
            m_mailFlag.color = Color.white;
        }

        // The receive time is receiveDate plus the CHAT_TIMER offset, counted in seconds after
        // GameManager.startTime and shown as a date only.
        m_time = data.receiveDate+ GlobelManager.CHAT_TIMER;

        System.DateTime dt = GameManager.startTime.AddSeconds(m_time);
        m_timeLab.text = dt.ToString("yyyy/MM/dd");
        m_content = data.content;
    }

    void DoOpenMail(GameObject obj)
    {
        if (GameManager.mailList.ContainsKey(m_data.mailId))
        {
            
            MailData md = GameManager.mailList[m_data.mailId];
            // An unread mail without attachments is not opened directly; a read request is sent
            // instead. Unread mails with attachments, and all read mails, raise the open event
            // with id and type. A mail id no longer in the dictionary is ignored.
            if (md.state == 0)
            {
                if (null != md.itemId && md.itemId.Length >0)
                {
                    NotifyManager.RaiseEventHandle(FunctionAction.Action_MailOpen.ToString(),m_data.mailId,m_data.type);
                }
                else
                {
                    TcpSend.RequestReadMail(GameManager.uInfo.playerId, m_data.mailId, m_data.type);
                }
            }
            else
            {
                NotifyManager.RaiseEventHandle(FunctionAction.Action_MailOpen.ToString(), m_data.mailId, m_data.type);
            }
        }
    }

    void DoDeleteMail(GameObject obj)
    {
        if (m_data.haveAttachment == 1 && m_data.haveReceiveAttachment == 0)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(890), DeleteMail, null, XMLManager.GetContentDSTplt(1124));
        }
        else
        {
            DeleteMail();
        }
    }

    void DeleteMail()
    {
        List<int> m_normalList = new List<int>();
        List<int> m_privateList = new List<int>();

        // Type 0 goes into the normal list and any other type into the private list, so one
        // request is sent with one of the lists empty.
        if (m_data.type == 0)
        {
            m_normalList.Add(m_data.mailId);
        }
        else
        {
            m_privateList.Add(m_data.mailId);
        }

        TcpSend.RequestDeleteMail(m_normalList, m_privateList);
    }

}
