/*
 * Shows one friend row in a team invite list with its own invite cooldown. Init fills the labels
 * and either resumes a countdown or resets the row to ready. A click sends an invite for playerId
 * and starts countTime. canInvite and coolDownTime are shared by Init, the click handler, the
 * close-event handler and the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 好友列表Item脚本
/// </summary>
public class TeamInvitationItem : MonoBehaviour {

    private UILabel m_friendName;   //好友名字
    private UILabel m_friendLv;     //好友等级
    private UILabel m_friendCombat; //好友战斗力
    private UISprite m_bg;        //背景底框
    private UISprite m_invitationBtn;  //邀请按钮
    private UILabel m_friendType;  //朋友类型
    [HideInInspector]
    public int playerId;            //ID
    private UILabel m_btnLab;

    [HideInInspector]
    public bool canInvite = true;    //是否能邀请

    [HideInInspector]
    public int coolDownTime = 15;     //邀请冷却时间/s

    void Awake() {
        m_friendName = transform.FindChild("PlayerName").GetComponent<UILabel>();
        m_friendLv = transform.FindChild("PlayerLv").GetComponent<UILabel>();
        m_friendCombat = transform.FindChild("CombatNum").GetComponent<UILabel>();
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_invitationBtn = transform.FindChild("InvitationBtn").GetComponent<UISprite>();
        m_friendType = transform.FindChild("FriendType").GetComponent<UILabel>();
        m_btnLab = m_invitationBtn.transform.FindChild("label").GetComponent<UILabel>();
        UIEventListener.Get(m_invitationBtn.gameObject).onClick = invitationFun;
    }

    /// <summary>
    /// Subscribes only while enabled, so a disabled row ignores the invite-close notification.
    /// </summary>
    void OnEnable() {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamInviteClose), setCool);
    }

    void OnDisable() {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamInviteClose), setCool);
    }

    /// <summary>
    /// 初始化创建好友条目
    /// </summary>
    /// <param name="info">结构体类型的好友信息</param>
    public void Init(TeamInviteInfo info,int index) {
        // The countdown is started by name, so stopping it by the same name cancels any countdown
        // left from this row's previous use.
        StopCoroutine("countTime");

        canInvite = info.canInvite;           //是否可邀请
        coolDownTime = info.coolDownTime;     //可邀请时间

        // A row that is still cooling down resumes from the given coolDownTime with the button
        // darkened. A ready row resets the time to 15.
        if (!canInvite) {  //判断是否能邀请
            m_invitationBtn.color = Color.black;
            StartCoroutine("countTime");
        } else {
            m_btnLab.text = XMLManager.GetContentDSTplt(2107);
            m_invitationBtn.color = Color.white;
            coolDownTime = 15;
        }

        m_friendName.text = info.name;
        m_friendLv.text = info.level.ToString();
        m_friendCombat.text = info.fight.ToString();
        playerId = info.playerId;


        // Alternates the background by row parity: even indexes such as 0 and 2 get one sprite,
        // and odd indexes get the other.
        if(index%2 ==0){
            m_bg.spriteName = "union_black_bg";
        } else {
            m_bg.spriteName = "union_black_bg2";
        }

        if (info.type == 0) {
            m_friendType.text = XMLManager.GetContentDSTplt(4007);
        } else if(info.type == 1) {
            m_friendType.text = XMLManager.GetContentDSTplt(2118);
        } else {
            m_friendType.text = string.Empty;
        }
    }

    /// <summary>
    /// Puts a ready row on cooldown without sending an invite. A row already counting keeps its
    /// timer.
    /// </summary>
    void setCool(params object[] arg) {
        if(canInvite){
            StopCoroutine("countTime");
            StartCoroutine("countTime");
            canInvite = false;
            m_invitationBtn.color = Color.black;
        }
    }
    /// <summary>
    /// 邀请按钮
    /// </summary>
    void invitationFun(GameObject obj) {
        // Only a ready row sends an invite. The raised event's true flag marks the start of the
        // cooldown for playerId.
        if (canInvite) {
            StopCoroutine("countTime");
            List<int> list = new List<int>();
            list.Add(playerId);
            TcpSend.ReqTeamRoomInvite(list);
            StartCoroutine("countTime");
            canInvite = false;
            list = null;
            m_invitationBtn.color = Color.black;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamCoolDowmTime), new object[] { true,playerId });
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2137));
        } else {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2113));
        }
    }

    /// <summary>
    /// 倒计时协程
    /// </summary>
    IEnumerator countTime() {
        // The loop count is fixed at the start, while coolDownTime is shown and then decremented
        // each tick. Starting at 15, the label reads 15 down to 1 over 15 seconds.
        int time = coolDownTime;
        for (int i =  time; i > 0; i--) {
            ComTool.SetReplaceLabel(m_btnLab,2135,coolDownTime);
            yield return new WaitForSeconds(1);
            coolDownTime--;
        }
        // After the last tick the row is ready again, the time resets to 15, and the event is
        // raised with false.
        m_btnLab.text = XMLManager.GetContentDSTplt(2107);
        canInvite = true;
        m_invitationBtn.color = Color.white;
        coolDownTime = 15;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TeamCoolDowmTime), new object[] { false, playerId });
    }

}
