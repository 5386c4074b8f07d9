/*
 * Drives one row of the friends list UI: Awake caches the row's child widgets and wires its clicks
 * once, Init repaints the row for a friend record in one of four FriendUIState modes, and ClickBtn
 * turns clicks into server requests or on-screen messages. Init and ClickBtn share fields such as
 * m_curState, m_isCanGetEnergy, m_isCanGiveEnergy and m_showInfo, so a click is judged against the
 * values from the latest Init. Display data comes from GameManager.friendMsgDic when it has an
 * entry for the record id, and from the record itself otherwise. A coroutine counts down the world
 * tree wait and may raise its indicator when the count ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendItem : MonoBehaviour
{
    /// <summary>
    /// Friend record from the latest Init. Its playerIdA/playerIdB pair holds the local player and
    /// the friend, and the code takes the friend to be whichever id is not
    /// GameManager.uInfo.playerId.
    /// </summary>
    FriendInfo m_friendInfo;

    UISprite m_icon;

    UILabel m_nameLab;
    UILabel m_vipLvLab;
    UILabel m_levelLab;

    FriendUIState m_curState;

    GameObject m_mailBtn;
    GameObject m_Btn1;
    GameObject m_Btn2;

    UILabel m_btnEnergyLab1;
    UILabel m_btnEnergyLab2;
    UISprite m_btnEnergyIcon1;
    UISprite m_btnEnergyIcon2;
    UILabel m_btnLab1;
    UILabel m_btnLab2;

    GameObject m_deleteBtn;

    /// <summary>
    /// Set only in the Main branch of Init, and read by ClickBtn only when m_curState is Main.
    /// </summary>
    bool m_isCanGetEnergy;
    bool m_isCanGiveEnergy;

    GameObject m_unreadFlag;
    GameObject m_worldTreeFlag;

    UISprite m_worldTreeBtn;

    UILabel m_playTimeLab;
    UILabel m_getTimeLab;

    /// <summary>
    /// Remaining world tree wait, decremented once per second by StartCountTime alongside its loop
    /// counter.
    /// </summary>
    int m_getTime;

    /// <summary>
    /// Null when friendMsgDic has no entry for the record. The WorldTreeBtn click treats that as
    /// the locked case.
    /// </summary>
    ShowFriendInfo m_showInfo;

    /// <summary>
    /// First value of the openWorldTreeLevel config, read once in Awake. It gates the friend's
    /// level for the lock colour and the local player's level for showing the button.
    /// </summary>
    int m_openLv;

    /// <summary>
    /// First value of the gainFriendCount config. It caps collecting energy through
    /// getPresentTimes.
    /// </summary>
    int m_gainGetFriendMax;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();

        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_vipLvLab = transform.FindChild("VIP").GetComponent<UILabel>();
        m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();

        m_mailBtn = transform.FindChild("MailBtn").gameObject;
        m_Btn1 = transform.FindChild("Btn1").gameObject;
        m_Btn2 = transform.FindChild("Btn2").gameObject;

        // Btn1 and Btn2 each hold an Energy label with its own Icon child and a plain Label. Init
        // shows one or the other depending on the mode.
        m_btnEnergyLab1 = m_Btn1.transform.FindChild("Energy").GetComponent<UILabel>();
        m_btnEnergyLab2 = m_Btn2.transform.FindChild("Energy").GetComponent<UILabel>();

        m_btnEnergyIcon1 = m_btnEnergyLab1.transform.FindChild("Icon").GetComponent<UISprite>();
        m_btnEnergyIcon2 = m_btnEnergyLab2.transform.FindChild("Icon").GetComponent<UISprite>();

        m_btnLab1 = m_Btn1.transform.FindChild("Label").GetComponent<UILabel>();
        m_btnLab2 = m_Btn2.transform.FindChild("Label").GetComponent<UILabel>();

        m_deleteBtn = transform.FindChild("DeleteBtn").gameObject;

        m_unreadFlag = m_mailBtn.transform.FindChild("Flag").gameObject;

        m_worldTreeBtn = transform.FindChild("WorldTreeBtn").GetComponent<UISprite>();
        m_worldTreeFlag = m_worldTreeBtn.transform.FindChild("Flag").gameObject;

        m_playTimeLab = transform.FindChild("PlayTime").GetComponent<UILabel>();
        m_getTimeLab = m_worldTreeBtn.transform.FindChild("Time").GetComponent<UILabel>();

        // All five buttons share ClickBtn, which tells them apart by GameObject name. Renaming
        // MailBtn, Btn1, Btn2, DeleteBtn or WorldTreeBtn in the prefab breaks both these lookups
        // and that dispatch.
        UIEventListener.Get(m_mailBtn).onClick = ClickBtn;
        UIEventListener.Get(m_Btn1).onClick = ClickBtn;
        UIEventListener.Get(m_Btn2).onClick = ClickBtn;
        UIEventListener.Get(m_deleteBtn).onClick = ClickBtn;
        UIEventListener.Get(m_worldTreeBtn.gameObject).onClick = ClickBtn;
        UIEventListener.Get(m_icon.gameObject).onClick = DoShowPlayerInfo;

        m_openLv = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
        m_gainGetFriendMax = XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0];
    }

    public void Init(FriendInfo info, FriendUIState state, bool show_msg)
    {
        // Stops a countdown left running by an earlier Init of this reused row, which would
        // otherwise keep writing the old friend's time into m_getTimeLab. Stopping by name only
        // matches coroutines started by name, as the StartCoroutine call below is.
        StopCoroutine("StartCountTime");

        m_friendInfo = info;
        m_curState = state;

        if (GameManager.friendMsgDic.ContainsKey(info.id))
        {
            m_showInfo = GameManager.friendMsgDic[info.id];

            m_nameLab.text = m_showInfo.friendName;
            m_vipLvLab.text = "VIP " + m_showInfo.friendVipLv;

            // VIP above zero gets the colour with RGB 255, 194, 4, and anything else gets white.
            m_vipLvLab.color = info.friendVipLv > 0 ? new Color(1, 194 / 255.0f, 4 / 255.0f) : Color.white;

            m_levelLab.text = m_showInfo.friendLv.ToString();

            m_icon.spriteName = m_showInfo.friendHeadIcon;
            
            m_playTimeLab.enabled = true;

            // A stored time of 0 maps to 0; otherwise the difference from curSysTime is used. For
            // example, curSysTime 5000 and lastOnlineTime 4700 give 300, while a result at or
            // below zero is shown as GetLoginTime(0).
            int time = m_showInfo.lastOnlineTime == 0 ? 0 : GameManager.instrance.curSysTime - (int)m_showInfo.lastOnlineTime;

            if (time > 0)
            {
                m_playTimeLab.text = MyTool.GetLoginTime(time);
            }
            else
            {
                m_playTimeLab.text = MyTool.GetLoginTime(0);
            }

            m_worldTreeFlag.SetActive(false);

            // The friend's level must reach m_openLv. A negative worldTreeTime shows the locked
            // look, a positive one starts the countdown, and zero shows the ready text. The flag
            // is raised only while friendGainWTNum is under the gainFriendCount cap.
            if (info.friendLv >= m_openLv)
            {
                m_getTime = (int)m_showInfo.worldTreeTime;

                if ((int)m_showInfo.worldTreeTime < 0)
                {
                    m_worldTreeBtn.color = Color.black;

                    ComTool.SetLabel(m_getTimeLab, 638);
                }
                else
                {
                    m_worldTreeBtn.color = Color.white;

                    int gainMaxNum = XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0];

                    if (m_getTime > 0)
                    {
                        StartCoroutine("StartCountTime");
                    }
                    else
                    {
                        if (GameManager.instrance.friendGainWTNum < gainMaxNum)
                        {
                            m_worldTreeFlag.SetActive(true);
                        }

                        ComTool.SetLabel(m_getTimeLab, 898);
                    }
                }
            }
            else
            {
                m_worldTreeBtn.color = Color.black;

                ComTool.SetLabel(m_getTimeLab, 638);
            }
        }
        else
        {
            // Without a friendMsgDic entry the row falls back to the record's own fields, hides
            // the online time and shows the world tree as locked.
            m_showInfo = null;

            m_nameLab.text = info.friendName;
            m_vipLvLab.text = "VIP " + info.friendVipLv;

            m_vipLvLab.color = info.friendVipLv > 0 ? new Color(1, 194/255.0f ,4/255.0f) : Color.white;

            m_levelLab.text = info.friendLv.ToString();

            m_icon.spriteName = info.friendHeadIcon;

            m_playTimeLab.enabled = false;

            m_worldTreeBtn.color = Color.black;

            ComTool.SetLabel(m_getTimeLab, 638);
        }

        switch (state)
        {
            case FriendUIState.Main:

                // Collecting needs getPresentTimes below the cap and the flag on the local
                // player's side set to 1: presentA when the local player is playerIdA, presentB
                // when it is playerIdB.
                if (GameManager.uInfo.getPresentTimes < m_gainGetFriendMax)
                {
                    if ((GameManager.uInfo.playerId == info.playerIdA && info.presentA == 1) || (GameManager.uInfo.playerId == info.playerIdB && info.presentB == 1))
                    {
                        m_isCanGetEnergy = true;
                    }
                    else
                    {
                        m_isCanGetEnergy = false;
                    }
                }
                else
                {
                    m_isCanGetEnergy = false;
                }
                
                // Giving is allowed when the flag on the friend's side is 0: presentB if the local
                // player is playerIdA, presentA if the local player is playerIdB. For example,
                // local id 7 as playerIdA with presentB 0 yields true.
                if ((GameManager.uInfo.playerId == info.playerIdA && info.presentB == 0) || (GameManager.uInfo.playerId == info.playerIdB && info.presentA == 0))
                {
                    m_isCanGiveEnergy = true;
                }
                else
                {
                    m_isCanGiveEnergy = false;
                }
                
                m_deleteBtn.SetActive(false);

                // This branch tests the local player's level, while the lock colour set above
                // tests the friend's level.
                if (GameManager.uInfo.level >= m_openLv)
                {
                    m_worldTreeBtn.gameObject.SetActive(true);
                }
                else
                {
                    m_worldTreeBtn.gameObject.SetActive(false);
                }
                
                m_mailBtn.SetActive(true);
                m_Btn1.SetActive(true);
                m_Btn2.SetActive(true);
                
                // In this mode Btn1 gives and Btn2 collects. A black icon marks the action as
                // unavailable, but the button stays clickable so ClickBtn can show the reason.
                m_btnEnergyIcon1.color = m_isCanGiveEnergy ? Color.white : Color.black;
                m_btnEnergyIcon2.color = m_isCanGetEnergy ? Color.white : Color.black;

                m_btnEnergyLab1.gameObject.SetActive(true);
                m_btnEnergyLab2.gameObject.SetActive(true);

                m_btnLab1.enabled = false;
                m_btnLab2.enabled = false;

                ComTool.SetReplaceLabel(m_btnEnergyLab1, 888, info.presentTimes);
                ComTool.SetReplaceLabel(m_btnEnergyLab2, 888, info.presentMTimes);

                break;
            // With FriendView.addFriendState 0 both buttons show, and ClickBtn makes Btn2 ask for
            // recommendations. Otherwise only Btn2 shows and acts as the apply button.
            case FriendUIState.Add:
                m_deleteBtn.SetActive(false);
               
                m_worldTreeBtn.gameObject.SetActive(false);

                m_mailBtn.SetActive(false);

                m_Btn2.SetActive(true);
                m_btnLab2.enabled = true;

                m_btnEnergyLab1.gameObject.SetActive(false);
                m_btnEnergyLab2.gameObject.SetActive(false);

                if (FriendView.addFriendState == 0)
                {
                    m_btnLab1.enabled = true;
                    m_Btn1.SetActive(true);

                    ComTool.SetLabel(m_btnLab1, 778);
                    ComTool.SetLabel(m_btnLab2, 207);
                }
                else
                {
                    m_Btn1.SetActive(false);

                    ComTool.SetLabel(m_btnLab2, 778);
                }

                break;

            // Delete mode leaves only the delete button visible.
            case FriendUIState.Delete:
                m_worldTreeBtn.gameObject.SetActive(false);

                m_mailBtn.SetActive(false);
                m_Btn1.SetActive(false);
                m_Btn2.SetActive(false);

                m_deleteBtn.SetActive(true);
                break;

            // In Request mode Btn1 rejects the application and Btn2 accepts it, per ClickBtn.
            case FriendUIState.Request:
                m_deleteBtn.SetActive(false);
                
                m_worldTreeBtn.gameObject.SetActive(false);

                m_btnEnergyLab1.gameObject.SetActive(false);
                m_btnEnergyLab2.gameObject.SetActive(false);

                m_btnLab1.enabled = true;
                m_btnLab2.enabled = true;

                m_mailBtn.SetActive(false);
                m_Btn1.SetActive(true);
                m_Btn2.SetActive(true);
                ComTool.SetLabel(m_btnLab1, 781);
                ComTool.SetLabel(m_btnLab2, 780);
                break;
        }

        // The unread dot is hidden for the friend whose chat is selected when show_msg is set;
        // otherwise it mirrors isHaveChatInfo == 1.
        if (UIManager.instance.selectFriendInfo != null && UIManager.instance.selectFriendInfo.id == m_friendInfo.id && show_msg)
        {
            m_unreadFlag.SetActive(false);
        }
        else
        {
            m_unreadFlag.SetActive(info.isHaveChatInfo == 1);
        }
    }

    /// <summary>
    /// Dispatches first on the clicked object's name, then on m_curState. idList wraps the single
    /// record id for requests that take a list.
    /// </summary>
    void ClickBtn(GameObject obj)
    {
        List<int> idList = new List<int>();
        idList.Add(m_friendInfo.id);
        switch (obj.name)
        {
            case "MailBtn":
                Debugger.Log("打开聊天", "#00ff00");
                UIManager.instance.selectFriendInfo = m_friendInfo;
                // Chat is requested with the other player in the pair. The unread mark is then
                // cleared on this record and on the friendList entry with the same id, so the dot
                // stays off when rows are rebuilt from that list.
                TcpSend.ReqChatPlayerContent(GameManager.uInfo.playerId == m_friendInfo.playerIdA ? m_friendInfo.playerIdB : m_friendInfo.playerIdA);

                m_friendInfo.isHaveChatInfo = 0;

                for (int i = 0, num = GameManager.friendList.Count; i < num; ++i)
                {
                    if (GameManager.friendList[i].id == m_friendInfo.id)
                    {
                        GameManager.friendList[i].isHaveChatInfo = 0;
                        break;
                    }
                }

                m_unreadFlag.SetActive(false);

                break;

            case "Btn1":
                if (m_curState == FriendUIState.Main)
                {
                    Debugger.Log("赠送体力", "#00ff00");

                    // Uses the flag from the last Init, so giving is blocked without a request
                    // when Init found it not allowed.
                    if (!m_isCanGiveEnergy)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(992));

                        return;
                    }
                    
                    TcpSend.ReqPresentEnergy(idList);
                }
                else if (m_curState == FriendUIState.Request)
                {
                    Debugger.Log("拒绝申请", "#00ff00");

                    TcpSend.ReqAgreeFriendApply(idList, 0);
                }
                else if (m_curState == FriendUIState.Add)
                {
                    Debugger.Log("添加好友", "#00ff00");

                    // Refuses when a pending request already involves this player: each request's
                    // other id is compared with playerIdA under state 2 or with playerIdB under
                    // state 3.
                    if (GameManager.requestFriendList != null && GameManager.requestFriendList.Count > 0)
                    {
                        for (int i = 0, num = GameManager.requestFriendList.Count; i < num; ++i)
                        {
                            int friendId = GameManager.uInfo.playerId == GameManager.requestFriendList[i].playerIdA ? GameManager.requestFriendList[i].playerIdB : GameManager.requestFriendList[i].playerIdA;
                            if ((friendId == m_friendInfo.playerIdA && GameManager.requestFriendList[i].state == 2) || (friendId == m_friendInfo.playerIdB && GameManager.requestFriendList[i].state == 3))
                            {
                                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1662));

                                return;
                            }
                        }
                    }

                    // The check uses >=, so 50 friends against a cap of 50 already blocks. The
                    // message is shown and the last panel's View reloads its page.
                    if (GameManager.friendList.Count >= XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0])
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));

                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else if (m_friendInfo.playerIdA == GameManager.uInfo.playerId && m_friendInfo.playerIdB == GameManager.uInfo.playerId)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(809));
                    }
                    else
                    {
                        // Scans every friendship for a pairing of the local player with either id
                        // of this record. It returns on the first match, so no application is sent
                        // for an existing friend.
                        for (int i = 0, num = GameManager.friendList.Count; i < num; ++i)
                        {
                            if ((GameManager.friendList[i].playerIdA == m_friendInfo.playerIdA && GameManager.friendList[i].playerIdB == GameManager.uInfo.playerId)
                                || (GameManager.friendList[i].playerIdA == m_friendInfo.playerIdB && GameManager.friendList[i].playerIdB == GameManager.uInfo.playerId)
                                || (GameManager.friendList[i].playerIdB == m_friendInfo.playerIdA && GameManager.friendList[i].playerIdA == GameManager.uInfo.playerId)
                                || (GameManager.friendList[i].playerIdB == m_friendInfo.playerIdB && GameManager.friendList[i].playerIdA == GameManager.uInfo.playerId))
                            {
                                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1398));

                                return;
                            }
                        }

                        // Applies to whichever id in the pair is not the local player.
                        TcpSend.ReqApplyFriend(m_friendInfo.playerIdA == GameManager.uInfo.playerId ? m_friendInfo.playerIdB : m_friendInfo.playerIdA);
                    }
                }

                break;

            case "Btn2":
                if (m_curState == FriendUIState.Main)
                {
                    Debugger.Log("领取体力", "#00ff00");

                    // The cap is checked again at click time and before the availability flag, so
                    // the cap message wins when both conditions fail.
                    if (GameManager.uInfo.getPresentTimes >= m_gainGetFriendMax)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1357));

                        return;
                    }

                    if (!m_isCanGetEnergy)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(993));

                        return;
                    }

                    TcpSend.ReqGetPresentEnergy(idList);
                }
                else if (m_curState == FriendUIState.Request)
                {
                    Debugger.Log("同意申请", "#00ff00");

                    // Accepting is refused at the friend cap; rejecting through Btn1 has no such
                    // check.
                    if (GameManager.friendList.Count >= XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0])
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));
                    }
                    else
                    {
                        TcpSend.ReqAgreeFriendApply(idList, 1);
                    }
                }
                else if (m_curState == FriendUIState.Add)
                {
                    // With addFriendState 0, Btn2 does not apply. After the cap and own-record
                    // checks, it sets addFriendState to 1, asks for recommendations and returns
                    // before the apply path below.
                    if (FriendView.addFriendState == 0)
                    {
                        if (GameManager.friendList.Count >= XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0])
                        {
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));

                            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                        }
                        else if (m_friendInfo.playerIdA == GameManager.uInfo.playerId && m_friendInfo.playerIdB == GameManager.uInfo.playerId)
                        {
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(809));
                        }
                        else
                        {
                            FriendView.addFriendState = 1;

                            TcpSend.ReqRecommendFriend(1);
                        }

                        return;
                    }

                    Debugger.Log("添加好友", "#00ff00");

                    // Here Btn2 is the only visible button and runs the apply checks, without the
                    // pending-request and existing-friend scans done for Btn1.
                    if (GameManager.friendList.Count >= XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0])
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));
                        
                        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
                    }
                    else if (m_friendInfo.playerIdA == GameManager.uInfo.playerId && m_friendInfo.playerIdB == GameManager.uInfo.playerId)
                    {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(809));
                    }
                    else
                    {
                        TcpSend.ReqApplyFriend(m_friendInfo.playerIdA == GameManager.uInfo.playerId ? m_friendInfo.playerIdB : m_friendInfo.playerIdA);
                    }
                }
                break;

            case "WorldTreeBtn":
                // Proceeds only when friendMsgDic supplied data and the timer is not negative.
                // selectFriendInfo is set even if the local level check below then skips the
                // request.
                if (m_showInfo != null && m_showInfo.worldTreeTime >= 0)
                {
                    Debugger.Log("打开世界之树", "#00ff00");

                    UIManager.instance.selectFriendInfo = m_friendInfo;

                    if (GameManager.uInfo.level >= XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0])
                    {
                        TcpSend.RequestWorldTreeShow(m_friendInfo.playerIdA == GameManager.uInfo.playerId ? m_friendInfo.playerIdB : m_friendInfo.playerIdA, true, ActivityRequestType.Hall);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(638));
                }

                break;

            // The delete request is sent immediately with the record id; no confirmation step
            // happens in this handler.
            case "DeleteBtn":
                Debugger.Log("发送删除好友协议", "#00ff00");
                TcpSend.ReqDeleteFriend(m_friendInfo.id);
                break;
        }
    }

    /// <summary>
    /// Sends the same delete request as the DeleteBtn branch of ClickBtn.
    /// </summary>
    void SureDeleteFriend()
    {
        Debugger.Log("发送删除好友协议", "#00ff00");

        TcpSend.ReqDeleteFriend(m_friendInfo.id);
    }

    /// <summary>
    /// Counts down one step per second, writing content 889 with TimeFormat(i, 3) each step. For
    /// example, m_getTime 3 shows 3, 2 and 1, then ends with m_getTime at 0. At the end it shows
    /// content 898 and raises the flag if friendGainWTNum is still under the cap at that moment.
    /// </summary>
    IEnumerator StartCountTime()
    {
        for (int i = m_getTime; i > 0; --i)
        {
            m_getTime--;

            ComTool.SetReplaceLabel(m_getTimeLab, 889, MyTool.TimeFormat(i, 3));

            yield return new WaitForSeconds(1.0f);
        }

        ComTool.SetLabel(m_getTimeLab, 898);

        int gainMaxNum = XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0];

        if (GameManager.instrance.friendGainWTNum < gainMaxNum)
        {
            m_worldTreeFlag.SetActive(true);
        }

        yield return null;
    }

    /// <summary>
    /// Clicking the head icon opens the profile of the other player in the pair.
    /// </summary>
    void DoShowPlayerInfo(GameObject go)
    {
        UIManager.instance.ShowPlayerMsg(m_friendInfo.playerIdA == GameManager.uInfo.playerId ? m_friendInfo.playerIdB : m_friendInfo.playerIdA, 0);
    }
}
