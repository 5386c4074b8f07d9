/*
 * Shows the player's own occupied relic node and keeps its timers running. Awake caches the labels
 * and sprites at fixed child paths and wires the button handlers. SetInfo fills the view from a
 * node message, turns server timestamps into remaining seconds, and restarts the CountDown
 * coroutine, which ticks the timers once a second. The buttons raise NotifyManager events or send
 * TcpSend requests, and most paths end in ClosePanel. SetInfo must run before any handler,
 * SetSquad or RefreshSelfInfo, because they all dereference m_relicInfo.
 */
using selvavel.proto.message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RelicPlayerMsg : MonoBehaviour
{
    private UILabel m_occupyPlayerNameLab;  //玩家名
    private UILabel m_outputLab; //获产量labe
    private UILabel m_occupyTimeLab;    //占领时间labe
    private UILabel m_protectTimeLab;    //保护时间labe
    private UILabel m_getBaseAwardTimeLab;   //下次获得基础奖励时间
    private UISprite m_leftBtn; //左边按钮
    private UILabel m_leftBtnLab;   //左边按钮文字
    private UISprite m_changeBtn;   //变阵按钮
    private GameObject m_addTimeBtn;    //增加占领时间按钮
    private GameObject m_baseAwardGo;   //基础奖励资源
    private UILabel m_baseAwardNumLab;  //基础奖励数量
    private int m_occupyTime;   //占领时间
    private int m_protectTime;    //保护时间
    private int m_getBaseAwardTime; //下次获得基础奖励时间
    private bool m_hasBaseAward = false;    //是否有基础奖励
    private List<UISprite> m_heroIconList = new List<UISprite>();   //武将头像
    private List<UISprite> m_armyIconList = new List<UISprite>();   //军机头像
    private List<UISprite> m_skillIconList = new List<UISprite>();  //计谋头像
    /// <summary>
    /// Last message passed to SetInfo. The handlers read it, and SetSquad changes its lists and
    /// power in place.
    /// </summary>
    private ResRelicwarNodeInfoMsg m_relicInfo;

    public int RelicId
    {
        // Returns 0 until SetInfo has stored a message.
        get { return m_relicInfo != null ? m_relicInfo.node.relicwarId : 0; }
    }

    private void Awake()
    {
        // These paths must match the prefab hierarchy, because FindChild returns null for a
        // missing child and the chained GetComponent then throws in Awake.
        m_occupyPlayerNameLab = transform.FindChild("Panel/PlayerName").GetComponent<UILabel>();
        Transform trans = transform.FindChild("Panel/LeftPanel");
        m_outputLab = trans.transform.FindChild("OutPut").GetComponent<UILabel>();
        m_occupyTimeLab = trans.transform.FindChild("OccupyTime").GetComponent<UILabel>();
        m_protectTimeLab = trans.transform.FindChild("ProtectTime").GetComponent<UILabel>();
        m_getBaseAwardTimeLab = trans.transform.FindChild("NextRewardTime").GetComponent<UILabel>();
        
        m_addTimeBtn = trans.FindChild("Button").gameObject;
        m_baseAwardGo = trans.transform.FindChild("BaseAward").gameObject;
        m_baseAwardNumLab = m_baseAwardGo.transform.FindChild("Num").GetComponent<UILabel>();

        UIEventListener.Get(m_addTimeBtn).onClick = DoAddOccupyTime;
        // onPress fires with true on touch and false on release, so the tip stays up only while
        // held. onDragOut hides it when the finger slides off.
        UIEventListener.Get(m_baseAwardGo).onPress = DoShowBaseAwardMsg;
        UIEventListener.Get(m_baseAwardGo).onDragOut = DoHideBaseAwardMsg;

        trans = transform.FindChild("Panel/RightPanel");
        m_leftBtn = trans.transform.FindChild("AutoSetSquad").GetComponent<UISprite>();
        m_leftBtnLab = m_leftBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_changeBtn = trans.transform.FindChild("ChangeSquad").GetComponent<UISprite>();

        // Three slots per row. SetInfo and SetSquad index these lists by slot, so message lists
        // with more than three entries would go out of range.
        for (int i = 0; i < 3; i++)
        {
            m_heroIconList.Add(trans.FindChild("Hero/" + i).GetComponent<UISprite>());
            m_armyIconList.Add(trans.FindChild("Army/" + i).GetComponent<UISprite>());
            m_skillIconList.Add(trans.FindChild("OtcSkill/" + i).GetComponent<UISprite>());
        }

        UIEventListener.Get(m_leftBtn.gameObject).onClick = DoClickLeftBtn;
        UIEventListener.Get(m_changeBtn.gameObject).onClick = DoChangeSquad;
        UIEventListener.Get(transform.FindChild("Panel/CloseBtn").gameObject).onClick = ClosePanel;
        // The name comes from the local user, not from the node, and is set only once here.
        m_occupyPlayerNameLab.text = GameManager.uInfo.name;
    }

    public void SetInfo(ResRelicwarNodeInfoMsg info)
    {
        // Stopping by name cancels the countdown started by the earlier
        // StartCoroutine("CountDown"), so repeated SetInfo calls do not stack several timers on
        // the same fields.
        StopCoroutine("CountDown");
        m_relicInfo = info;
        // The loop count comes from occupyHeroids, so occupyArmyids and occupySkills must be at
        // least as long. An id of zero or below hides that icon.
        for (int i = 0; i < info.node.occupyHeroids.Count; i++)
        {
            if (info.node.occupyHeroids[i] > 0)
            {
                m_heroIconList[i].enabled = true;
                m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(info.node.occupyHeroids[i]).head_pic;
            }
            else
            {
                m_heroIconList[i].enabled = false;
            }

            if (info.node.occupyArmyids[i] > 0)
            {
                m_armyIconList[i].enabled = true;
                m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(info.node.occupyArmyids[i]).head_pic;
            }
            else
            {
                m_armyIconList[i].enabled = false;
            }

            // The skill entry is parsed into ints. The icon shows only when there are at least two
            // values and the first is positive. Integer division by 100 gives the template id, for
            // example 1203 becomes 12.
            List<int> temp = MyTool.GetXmlChild(info.node.occupySkills[i]);
            if (temp.Count > 1 && temp[0] > 0)
            {
                m_skillIconList[i].enabled = true;
                m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(temp[0] / 100).pic;
            }
            else
            {
                m_skillIconList[i].enabled = false;
            }
        }

        // With isEmbattle at 0 the left button gets one label and the change button stays white.
        // Otherwise it gets the other label and the change button is tinted black, matching
        // DoChangeSquad's refusal when isEmbattle is 1.
        if (info.isEmbattle == 0)
        {
            ComTool.SetLabel(m_leftBtnLab, 1454);
            m_changeBtn.color = Color.white;
        }
        else
        {
            ComTool.SetLabel(m_leftBtnLab, 1455);
            m_changeBtn.color = Color.black;
        }

        // The add-time button is visible only while addTimes is 0.
        m_addTimeBtn.SetActive(0 == info.node.addTimes);
        m_outputLab.text = info.node.totalAward.ToString();
        // Remaining seconds are the end timestamp minus the current server time, for example 1000
        // − 400 = 600. A past end time gives a negative value, so CountDown skips its loop and
        // closes the panel at once.
        m_occupyTime = (int)(info.node.occupyOverTime - GameManager.uInfo.sysCurrentTime);
        m_protectTime = (int)(info.node.protectOverTime - GameManager.uInfo.sysCurrentTime);
        m_occupyTimeLab.text = MyTool.TimeFormat(m_occupyTime);
        if (m_protectTime <= 0)
        {
            m_protectTimeLab.gameObject.SetActive(false);
        }
        else
        {
            m_protectTimeLab.gameObject.SetActive(true);
            m_protectTimeLab.text = MyTool.TimeFormat(m_protectTime);
        }

        // A base award exists when the first base_award entry holds more than one value. Its
        // second value is the shown count.
        if (XMLManager.GetBaseRelic(info.node.relicwarId).base_award[0].Count > 1)
        {
            m_getBaseAwardTimeLab.gameObject.SetActive(true);
            m_baseAwardGo.SetActive(true);
            m_baseAwardNumLab.text = XMLManager.GetBaseRelic(info.node.relicwarId).base_award[0][1].ToString();
            // The clock time is startTime plus the current server time plus CHAT_TIMER seconds.
            // The wait is the configured hours in seconds minus the time elapsed in the current
            // two-hour block. For a config of 2 at 13:25 that is 7200 − (3600 + 1500) = 2100.
            // Clock seconds are ignored.
            DateTime dateTime = GameManager.startTime.AddSeconds(GameManager.uInfo.sysCurrentTime + GlobelManager.CHAT_TIMER);
            m_getBaseAwardTime = XMLManager.GetBaseConfigDSTplt("relicwarBaseAwardTime").config_value[0] * 3600 - (dateTime.Hour % 2 * 3600 + dateTime.Minute * 60);
            m_getBaseAwardTimeLab.text = MyTool.TimeFormat(m_getBaseAwardTime);
            m_hasBaseAward = true;
        }
        else
        {
            m_hasBaseAward = false;
            m_getBaseAwardTimeLab.gameObject.SetActive(false);
            m_baseAwardGo.SetActive(false);
        }

        StartCoroutine("CountDown");
    }

    /// <summary>
    /// 增加一小时占领时间
    /// </summary>
    /// <param name="obj"></param>
    private void DoAddOccupyTime(GameObject obj)
    {
        // The relic id is passed as the single event argument. ClosePanel(null) then closes
        // without the confirmation dialog.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAddOccupyTime), new object[] { m_relicInfo.node.relicwarId });
        ClosePanel(null);
    }

    /// <summary>
    /// 自动配置部队或则取消阵法
    /// </summary>
    /// <param name="obj"></param>
    private void DoClickLeftBtn(GameObject obj)
    {
        // With isEmbattle at 0 this raises the auto-squad event with 1, the occupying ids and the
        // relic id. With 1 it asks for confirmation before sending the cancel-occupy request. Any
        // other value does nothing.
        if (m_relicInfo.isEmbattle == 0)
        {
            UIManager.instance.m_squadState = SquadState.RelicDefence;
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicAutoSquadRelic), new object[]
                {1, m_relicInfo.node.occupyHeroids, m_relicInfo.node.occupyArmyids, m_relicInfo.node.relicwarId});
        }
        else if (m_relicInfo.isEmbattle == 1)
        {
            UIManager.instance.ShowButtonTips(
                string.Format(XMLManager.GetContentDSTplt(1467), XMLManager.GetBaseConfigDSTplt("relicwarCannelOccupyTime").config_value[0]),
                new Action(() =>
                {
                    TcpSend.ReqRelicwarCannelOccupy(m_relicInfo.node.relicwarId);
                }), XMLManager.GetContentDSTplt(1462), " ", XMLManager.GetContentDSTplt(1463));
        }
    }

    /// <summary>
    /// 点击变阵按钮
    /// </summary>
    /// <param name="obj"></param>
    private void DoChangeSquad(GameObject obj)
    {
        if (m_relicInfo.isEmbattle == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1456));
            return;
        }

        // The squad view's selection is reset only when an instance already exists.
        if (SquadView.Instance != null)
        {
            SquadView.Instance.SelectTag = -1;
        }
        // The relic context is written to UIManager before SetState switches panels. SetSquad
        // later reads m_relicPower back.
        UIManager.instance.m_relicSquadRelicId = m_relicInfo.node.relicwarId;
        UIManager.instance.m_relicPower = m_relicInfo.node.power;
        UIManager.instance.m_relicEquipPower = m_relicInfo.node.equipPowers;
        UIManager.instance.m_squadState = SquadState.RelicDefence;
        UIManager.instance.SetState(UIState.UI_SquadPanel);
        // The protection time is forwarded only when it is positive and the switch really reached
        // the squad panel. m_lastPanel then needs a SquadView component.
        if (m_protectTime > 0 && UIManager.instance.uiState == UIState.UI_SquadPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<SquadView>().SetProtectTime(m_protectTime);
        }
        ClosePanel(null);
    }

    /// <summary>
    /// obj is non-null only for a close-button click. Internal callers pass null to skip
    /// confirmation. When not embattled, the close happens only after the player confirms, which
    /// also sends the embattle confirmation. Cancelling leaves the panel open.
    /// </summary>
    private void ClosePanel(GameObject obj)
    {
        if (null != obj && m_relicInfo.isEmbattle == 0)
        {
            UIManager.instance.ShowButtonTips(
                XMLManager.GetContentDSTplt(1459),
                new Action(() =>
                {
                    TcpSend.ReqRelicEmbattleSure(m_relicInfo.node.relicwarId);
                    NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel));
                }), XMLManager.GetContentDSTplt(1460), " ", XMLManager.GetContentDSTplt(1461));
        }
        else
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RelicCloseBossPanel));
        }
    }

    /// <summary>
    /// Replaces the node's self lineup with the message's parallel lists. msg.armyids and
    /// msg.skillids must be at least as long as msg.heroids. Power is taken from
    /// UIManager.m_relicPower, as set in DoChangeSquad.
    /// </summary>
    public void SetSquad(ReqRelicwarEmbattleMsg msg)
    {
        m_relicInfo.node.selfHeroids.Clear();
        m_relicInfo.node.selfArmyids.Clear();
        m_relicInfo.node.selfSkills.Clear();
        m_relicInfo.node.power = UIManager.instance.m_relicPower;

        for (int i = 0; i < msg.heroids.Count; i++)
        {
            m_relicInfo.node.selfHeroids.Add(msg.heroids[i]);
            m_relicInfo.node.selfArmyids.Add(msg.armyids[i]);
            m_relicInfo.node.selfSkills.Add(msg.skillids[i]);
            if (msg.heroids[i] > 0)
            {
                m_heroIconList[i].enabled = true;
                m_heroIconList[i].spriteName = XMLManager.GetHeroTplt(msg.heroids[i]).head_pic;
                // The lookup returns null for ids not in the dictionary, and those are skipped.
                // Owned heroes and armies are marked with useType 1.
                HeroInfo heroInfo = GameManager.instrance.IsContain(msg.heroids[i], GameManager.heroDic);
                if (heroInfo != null)
                {
                    heroInfo.useType = 1;
                }
            }
            else
            {
                m_heroIconList[i].enabled = false;
            }

            if (msg.armyids[i] > 0)
            {
                m_armyIconList[i].enabled = true;
                m_armyIconList[i].spriteName = XMLManager.GetArmyTplt(msg.armyids[i]).head_pic;
                ArmyInfo armyInfo = GameManager.instrance.IsContain(msg.armyids[i], GameManager.armyDic);
                if (armyInfo != null)
                {
                    armyInfo.useType = 1;
                }
            }
            else
            {
                m_armyIconList[i].enabled = false;
            }

            List<int> temp = MyTool.GetXmlChild(msg.skillids[i]);
            if (temp.Count > 1 && temp[0] > 0)
            {
                m_skillIconList[i].enabled = true;
                m_skillIconList[i].spriteName = XMLManager.GetSkillCommonDSTplt(temp[0] / 100).pic;
            }
            else
            {
                m_skillIconList[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// 显示基础奖励Tips
    /// </summary>
    /// <param name="go"></param>
    /// <param name="press"></param>
    private void DoShowBaseAwardMsg(GameObject go, bool press)
    {
        if (press)
        {
            // A press shows the tip and the release hides it, so it stays visible only while held.
            UIManager.instance.ShowMsgTips(60000, false, 0, false, 0);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    /// <summary>
    /// 隐藏基础奖励Tips
    /// </summary>
    /// <param name="go"></param>
    private void DoHideBaseAwardMsg(GameObject go)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }

    public void RefreshSelfInfo(int relic_id)
    {
        // Only refreshes when the id matches the shown node. m_relicInfo must already be set.
        if (relic_id == m_relicInfo.node.relicwarId)
        {
            TcpSend.ReqRelicwarNodeInfo(relic_id);
        }
    }

    /// <summary>
    /// Counts down once a second while occupation time remains. When protection reaches exactly
    /// zero, its label hides and node info is requested. That happens once, because the value keeps
    /// falling below zero and the negative branch is skipped. The base-award wait restarts at the
    /// full configured period once it drops below zero. After the occupation ends, the relic list
    /// is requested and the panel closes without confirmation.
    /// </summary>
    System.Collections.IEnumerator CountDown()
    {
        while (m_occupyTime > 0)
        {
            yield return new WaitForSeconds(1);
            m_occupyTime--;
            m_protectTime--;
            m_occupyTimeLab.text = MyTool.TimeFormat(m_occupyTime);
            if (m_protectTime == 0)
            {
                m_protectTimeLab.gameObject.SetActive(false);
                TcpSend.ReqRelicwarNodeInfo(m_relicInfo.node.relicwarId);
            }
            else if (m_protectTime > 0)
            {
                m_protectTimeLab.gameObject.SetActive(true);
                m_protectTimeLab.text = MyTool.TimeFormat(m_protectTime);
            }

            if (m_hasBaseAward)
            {
                m_getBaseAwardTime--;
                if (m_getBaseAwardTime < 0)
                {
                    m_getBaseAwardTime = XMLManager.GetBaseConfigDSTplt("relicwarBaseAwardTime").config_value[0] * 3600;
                }
            }

            // This runs even without a base award, when the label is hidden and the value
            // unchanged.
            m_getBaseAwardTimeLab.text = MyTool.TimeFormat(m_getBaseAwardTime);
        }
        TcpSend.ReqRelicwarList(0);
        ClosePanel(null);
        yield return null;
    }
}
