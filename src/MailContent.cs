/*
 * Shows one mail in a detail panel. DoAwake must run first, because it caches the child widgets
 * and wires the clicks. Init then fills the title, body, sender and a pooled set of reward cells
 * from GameManager.mailList. It keeps the mail in m_curMailData for the click handlers, which
 * claim attachments, close the panel, open the sender's profile or request friendship. The reward
 * button's colour doubles as the claimed flag that DoGetReward reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailContent : MonoBehaviour
{
    /// <summary>
    /// Reward cells kept across Init calls; the list only grows, and surplus cells are hidden
    /// rather than returned.
    /// </summary>
    List<MailRewardItem> m_rewardList = new List<MailRewardItem>();
    MailData m_curMailData = null;

    int m_curMailType = -1;

    UILabel m_titleLab = null;

    UILabel m_contentLab = null;

    UISprite m_getRewardBtn = null;

    UILabel m_getRewardBtnLab = null;

    GameObject m_rewardPanel = null;

    UITable m_rewardTable = null;

    GameObject m_backBtn = null;

    GameObject m_obj = null;

    UISprite m_bg = null;

    UIScrollView m_contentScrollView = null;

    UILabel m_sendName = null;

    GameObject m_rewardLine = null;
    
    BoxCollider m_nameCollider = null;

    float m_updateTime = 0.0f;


    UILabel m_AddFriendlab = null;
    public void DoAwake()
    {
        m_titleLab = transform.FindChild("Title").GetComponent<UILabel>();

        m_getRewardBtn = transform.FindChild("GetRewardBtn").GetComponent<UISprite>();
        m_getRewardBtnLab = m_getRewardBtn.transform.FindChild("Label").GetComponent<UILabel>();
        
        m_contentScrollView = transform.FindChild("ContentPanel").GetComponent<UIScrollView>();
        m_contentLab = m_contentScrollView.transform.FindChild("Content").GetComponent<UILabel>();
        m_nameCollider = m_contentLab.transform.FindChild("collider").GetComponent<BoxCollider>();

        m_sendName = transform.FindChild("Name").GetComponent<UILabel>();

        m_rewardPanel = transform.FindChild("RewardPanel").gameObject;
        m_rewardTable = m_rewardPanel.transform.FindChild("RewardList").GetComponent<UITable>();
        m_backBtn = transform.FindChild("BackBtn").gameObject;

        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_rewardLine = transform.FindChild("Line2").gameObject;

        m_AddFriendlab = m_sendName.transform.FindChild("AddFriend").GetComponent<UILabel>();
        
        m_rewardTable.repositionNow = true;

        UIEventListener.Get(m_getRewardBtn.gameObject).onClick = DoGetReward;
        UIEventListener.Get(m_backBtn).onClick = ShowMailMenu;
        UIEventListener.Get(m_nameCollider.gameObject).onClick = DoShowPlayerInfo;
        UIEventListener.Get(m_AddFriendlab.gameObject).onClick = DoAddFriend;



    }


    void OnEnable()
    {
        GetComponent<TweenScale>().ResetToBeginning();
        GetComponent<TweenScale>().PlayForward();
        //当邮件界面被打开的时候，重置刷新计时。
        m_updateTime = 0;
        }


    void Update()
    {
        // For the first half second after OnEnable resets the timer, the body is snapped back to
        // its start every frame; after that the player can scroll it freely.
        if (m_updateTime < 0.5)
        {
            m_updateTime += Time.deltaTime;
            m_contentScrollView.ResetPosition();
        }
    }
	public void Init (int mail_id,int mail_type)
    {
        m_curMailData = null;


        m_curMailType = mail_type;
        // This is a dictionary lookup by id, so the mail must already be in GameManager.mailList
        // or the indexer throws.
        m_curMailData = GameManager.mailList[mail_id];

        m_sendName.text = m_curMailData.senderName;

        // Mails with attachments get the taller background (height 956), the reward panel and its
        // divider; without attachments the button just closes the panel.
        if (null != m_curMailData.itemId && m_curMailData.itemId.Length > 0)
        {
            m_bg.height = 956;
            m_rewardPanel.SetActive(true);
            m_rewardLine.SetActive(true);
            if (0 == m_curMailData.haveReceiveAttachment)
            {
                ComTool.SetLabel(m_getRewardBtnLab, 771);
            }
            else if(1==m_curMailData.haveReceiveAttachment)
            {
                ComTool.SetLabel(m_getRewardBtnLab, 772);
            }
           

            // itemNum and itemType are read at the same indices, so each needs at least as many
            // entries as itemId, and every entry must parse as an int.
            int num = m_curMailData.itemId.Length;

            
            // Existing cells are reused first, and new ones come from the pool only past the list
            // end. For example, after a 5-reward mail, a 3-reward mail reinitialises cells 0 to 2
            // and the loop below hides cells 3 and 4.
            for (int i = 0; i < num; ++i)
            {
                if (i < m_rewardList.Count)
                {
                    m_rewardList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", m_rewardTable.transform, LayerMask.NameToLayer("UI"));
                    m_rewardList.Add(m_obj.GetComponent<MailRewardItem>());
                }

                m_rewardList[i].Init(int.Parse(m_curMailData.itemId[i]), int.Parse(m_curMailData.itemNum[i]), (RewardType)(int.Parse(m_curMailData.itemType[i])));
            }
            m_rewardTable.repositionNow = true;

            int count = m_rewardList.Count;
            if (num < count)
            {
                for (int i = num; i < count; ++i)
                {
                    m_rewardList[i].gameObject.SetActive(false);
                }
            }

            // A claimed attachment turns the button black; DoGetReward compares against this
            // colour to refuse a second claim.
            if (1 == m_curMailData.haveReceiveAttachment)
            {
                m_getRewardBtn.color = Color.black;
            }
            else
            {
                m_getRewardBtn.color = Color.white;
            }
            m_rewardPanel.GetComponent<UIScrollView>().ResetPosition();
            // Scrolling is enabled only with more than four rewards: 5 rewards scroll, while 4
            // stay fixed.
            m_rewardPanel.GetComponent<UIScrollView>().enabled = num > 4 ? true : false;
        }
        else
        {
            // A mail without attachments counts as read as soon as it is shown, and the red-dot
            // recount in DoGetReward relies on this.
            m_curMailData.state = 1;
            ComTool.SetLabel(m_getRewardBtnLab, 206);
            m_getRewardBtn.color = Color.white;
            m_rewardPanel.SetActive(false);
            m_rewardLine.SetActive(false);
        }

        m_titleLab.text = m_curMailData.theme;
        m_contentLab.text = m_curMailData.content;

        if (m_curMailType == 2)
        {
            m_nameCollider.enabled = true;

            // The name width is estimated from UTF-16 bytes: a zero byte adds 0.5 and any other
            // byte adds 1, so an ASCII character counts 1.5. For example, "Tom" gives 4.5, which
            // yields a collider 72 wide centred at x = 52.
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(m_curMailData.senderName);

            float numNum = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                if (bytes[i] == 0)
                {
                    numNum += 0.5f;
                }
                else
                {
                    numNum += 1;
                }
            }
            m_nameCollider.size = new Vector3(numNum * 16, 32, 0);
            m_nameCollider.center = new Vector3(numNum * 16 / 2 + 16, -16, 0);


            // The collider moves right by 33 units per character before the first '[' in the body.
            // For example, "Hi [x]" gives x = 99, and a body without '[' uses its full length.
            string[] sends = m_curMailData.content.Split('[');
            m_nameCollider.transform.localPosition = new Vector3(sends[0].Length * 33, 0, 0);
        }
        else
        {
            m_nameCollider.enabled = false;
        }

        // Hidden by default; shown only for type 3 mails from a nonzero sender who is not yet in
        // the friend list.
        m_AddFriendlab.enabled = false;
        if(m_curMailType==3&&m_curMailData.senderId!=0)
        {
            if(!UIManager.instance.CheckFriendList(m_curMailData.senderId))
            {
                m_AddFriendlab.enabled = true;
            }
        }
        m_contentScrollView.ResetPosition();
    }


    //获取奖励发送消息
    void DoGetReward(GameObject obj)
    {
        // With no attachments, the button closes the panel. The email red dot is then recomputed,
        // staying on only if some mail still has state 0, and the tip event is raised.
        if (null == m_curMailData.itemId || m_curMailData.itemId.Length == 0)
        {
            ShowMailMenu(null);
            GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = false;
            if (GameManager.mailList.Count > 0)
            {
                foreach (var item in GameManager.mailList)
                {
                    if (item.Value.state == 0)
                    {
                        GameManager.instrance.redPointState[BtnTipStyle.BtnEmail] = true;
                        break;
                    }
                }
            }

            NotifyManager.RaiseEventHandle(FunctionAction.Action_ButtonTip.ToString(), BtnTipStyle.BtnEmail);
            return;
        }
        else
        {
            // Black means Init found the attachment already received, so a floating message is
            // shown instead of sending the request.
            if (m_getRewardBtn.color == Color.black)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(759));
                return ;
            }
        }

        TcpSend.RequestReceiveAttachment(GameManager.uInfo.playerId, m_curMailData.mailId, m_curMailType);
    }

    //返回主界面
    void ShowMailMenu(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(FunctionAction.Action_MailMenu.ToString(), false);
    }

	void DoShowPlayerInfo (GameObject go)//玩家信息
	{
        Debug.Log(m_curMailData.senderId);
		UIManager.instance.ShowPlayerMsg(m_curMailData.senderId);
	}

    void DoAddFriend(GameObject go)
    {
        Debug.Log("邮件添加好友");
        TcpSend.ReqApplyFriend(m_curMailData.senderId);
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(812));

    }


}
