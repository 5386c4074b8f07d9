/*
 * Drives the right-hand panel of the copter screen. Awake caches labels, sprites and buttons from
 * fixed child paths, and DoAwake fills them from GameManager.instrance.copterInfo and the lineup
 * lists. Clicks on buttons and popups go through DoClickBtn and DoClickTip, which check the copter
 * state locally before sending TcpSend requests for challenge, sweep, reset or attribute
 * unassignment. Server results arrive through NotifyManager events that are subscribed in OnEnable
 * and removed in OnDisable: RefreshAttribute redraws the attribute labels and MopUpAward builds
 * the reward list. The isBattle flag, cleared by the SetBattleTime coroutine, keeps repeated
 * challenge requests from going out within two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class CopterRightController : MonoBehaviour {
    private UILabel m_lifeLab;
    private UILabel m_attackLab;
    private UILabel m_armorLab;
    private UILabel m_criticalLab;
    private UILabel m_dodgeLab;
    private UILabel m_arpLab;
    private UILabel m_parryLab;
    private UILabel m_reflectLab;
    private UILabel resetTipLab;
    private UILabel mopupTicketLab;          //扫荡券
    private UILabel needMopupDiamondLab;        //扫荡需要的钻石数
    private UILabel mopUpLab;               //扫荡文字提示
    private UITable rankShowTable;
    /// <summary>
    /// Three slots in display order: index 0 is the rank above the player, 1 is the player's own
    /// rank and 2 is the rank below. rankCount holds the matching counts at the same indices.
    /// </summary>
    private UILabel[] rankNum = new UILabel[3];
    private UILabel[] rankCount = new UILabel[3];
    private UISprite sweepBtn;//扫荡
    private UISprite resetBtn;//重置
    private GameObject attributeView;
    
    private GameObject sweepObj;//扫荡
    private GameObject resetObj;//重置
    private GameObject mopupTip;
    private UISprite m_SetValueBtn;
    private UILabel m_glod;
    private GameObject m_effect;
    private Transform m_effectPanel;

    /// <summary>
    /// Set when a challenge request is sent and cleared two seconds later by SetBattleTime. While
    /// it is set, further challenge clicks are ignored.
    /// </summary>
    private bool isBattle;//正在进入战斗

	/// <summary>
	/// Every lookup uses a fixed child path, so renaming or moving a child in the prefab makes
	/// FindChild return null and this method throw. The main buttons share DoClickBtn and the sweep
	/// popup buttons share DoClickTip, and each handler tells its sender apart by the GameObject
	/// name.
	/// </summary>
	private void Awake () {
        attributeView = transform.FindChild("SetAttribute").gameObject;
        m_lifeLab = transform.FindChild("Attribute/Table/Life").GetComponent<UILabel>();
        m_attackLab = transform.FindChild("Attribute/Table/Attack").GetComponent<UILabel>();
        m_armorLab = transform.FindChild("Attribute/Table/Armor").GetComponent<UILabel>();
        m_criticalLab = transform.FindChild("Attribute/Table/Critical").GetComponent<UILabel>();
        m_dodgeLab = transform.FindChild("Attribute/Table/Dodge").GetComponent<UILabel>();
        m_arpLab = transform.FindChild("Attribute/Table/Arp").GetComponent<UILabel>();
        m_parryLab = transform.FindChild("Attribute/Table/Parry").GetComponent<UILabel>();
        m_reflectLab = transform.FindChild("Attribute/Table/Reflect").GetComponent<UILabel>();
        mopUpLab = transform.FindChild("Buttons/SweepBtn/Label").GetComponent<UILabel>();
        sweepBtn = transform.FindChild("Buttons/SweepBtn").GetComponent<UISprite>();
        resetBtn = transform.FindChild("Buttons/RestBtn").GetComponent<UISprite>();
        resetTipLab = transform.FindChild("Buttons/resetTipLab").GetComponent<UILabel>();
        mopupTicketLab = transform.FindChild("Buttons/ticketCount").GetComponent<UILabel>();
        m_SetValueBtn = transform.FindChild("Attribute/SetValueBtn").gameObject.GetComponent<UISprite>();
        m_effectPanel = transform.FindChild("Effect");
        mopupTip = transform.FindChild("mopupTip").gameObject;
        needMopupDiamondLab = transform.FindChild("mopupTip/PayGold").GetComponent<UILabel>();

        rankNum[0] = transform.FindChild("RankInfo/Table/forwardRank").GetComponent<UILabel>();
        rankCount[0] = transform.FindChild("RankInfo/Table/forwardRank/count").GetComponent<UILabel>();
        rankNum[1] = transform.FindChild("RankInfo/Table/myRank").GetComponent<UILabel>();
        rankCount[1] = transform.FindChild("RankInfo/Table/myRank/count").GetComponent<UILabel>();
        rankNum[2] = transform.FindChild("RankInfo/Table/backRank").GetComponent<UILabel>();
        rankCount[2] = transform.FindChild("RankInfo/Table/backRank/count").GetComponent<UILabel>();
        rankShowTable = transform.FindChild("RankInfo/Table").GetComponent<UITable>();
        m_glod = attributeView.transform.FindChild("PayGold").GetComponent<UILabel>();

        UIEventListener.Get(attributeView.transform.FindChild("Button").gameObject).onClick = UnassignAttributes;
        UIEventListener.Get(attributeView.transform.FindChild("Cancel").gameObject).onClick = CloseAttributeView;
        UIEventListener.Get(attributeView.transform.FindChild("Cancel1").gameObject).onClick = CloseAttributeView;

        UIEventListener.Get(transform.FindChild("ChangeLine").gameObject).onClick = ClickHero;


        UIEventListener.Get(m_SetValueBtn.gameObject).onClick = DoClickBtn;
        UIEventListener.Get(transform.FindChild("Buttons/ChallegeBtn").gameObject).onClick = DoClickBtn;
        UIEventListener.Get(transform.FindChild("Buttons/RestBtn").gameObject).onClick = DoClickBtn;
        // Uses onPress rather than onClick so the item tip stays up only while the ticket icon is
        // held.
        UIEventListener.Get(transform.FindChild("Buttons/ticketCount/ticket").gameObject).onPress = DoPressTicket;
        UIEventListener.Get(transform.FindChild("mopupTip/Button").gameObject).onClick = DoClickTip;
        UIEventListener.Get(transform.FindChild("mopupTip/Cancel").gameObject).onClick = DoClickTip;
        UIEventListener.Get(transform.FindChild("mopupTip/Cancel1").gameObject).onClick = DoClickTip;
        UIEventListener.Get(sweepBtn.gameObject).onClick = DoClickBtn;
        UIEventListener.Get(resetBtn.gameObject).onClick = DoClickBtn;
    }

    /// <summary>
    /// Handlers are added here and removed in OnDisable, so attribute and award events reach the
    /// panel only while it is active. When GameManager.instrance.CopterNextLevel is set, the flag
    /// is cleared and a challenge request is sent at once with the same steps as the challenge
    /// button, so the next level starts without a click.
    /// </summary>
    private void OnEnable() {
        isBattle = false;
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Award), MopUpAward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_RefreshAttribte), RefreshAttribute);
        if (GameManager.instrance.CopterNextLevel) {
            GameManager.instrance.CopterNextLevel = false;
            if (isBattle == false) {
                isBattle = true;
                GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                GameManager.enter_fight_state = FightType.Copter;
                TcpSend.ReqCopterChallenge();
                // Started by name, so the string must match the coroutine method SetBattleTime.
                StartCoroutine("SetBattleTime");
            }
        }
    }

    private void OnDisable() {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_Award), MopUpAward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_Copter_RefreshAttribte), RefreshAttribute);
    }
    #region logic

    /// <summary>
    /// Must run after Awake has cached the references; CopterView.InitPage calls it each time the
    /// page opens. It redraws every part of the panel from the current GameManager data, so it can
    /// be called again whenever that data changes.
    /// </summary>
    public void DoAwake() {
        attributeView.SetActive(false);
        for (int i = 0; i < 3; i++) {
            GameObject heroObj = transform.FindChild("Hero/" + i).gameObject;
            // Each of the three slots shows the head picture of the lineup entry at the same
            // index. Slots past the list's count have their sprite disabled, e.g. with two heroes,
            // slot 2 is hidden.
            if (i < GameManager.lineUpHeroList.Count) {
                heroObj.GetComponent<UISprite>().enabled = true;
                heroObj.GetComponent<UISprite>().spriteName = XMLManager.GetHeroTplt(GameManager.lineUpHeroList[i].heroId).head_pic;
            }
            else {
                heroObj.GetComponent<UISprite>().enabled = false;
            }
            GameObject armyObj = transform.FindChild("Army/" + i).gameObject;
            if (i < GameManager.lineUpArmyList.Count) {
                armyObj.GetComponent<UISprite>().enabled = true;
                armyObj.GetComponent<UISprite>().spriteName = XMLManager.GetArmyTplt(GameManager.lineUpArmyList[i].armyId).head_pic;
            }
            else {
                armyObj.GetComponent<UISprite>().enabled = false;
            }
        }

        //排序技能（天赋）列表（根据T_common_skill_ds_Template表中show_order排序）
        UIManager.instance.SortOtcSkillList();
        for (int i = 0; i < 3; i++) {
            GameObject skillObj = transform.FindChild("OtcSkill/" + i).gameObject;
            if (i < GameManager.otcSkillList.Count) {
                skillObj.GetComponent<UISprite>().enabled = true;
                // The common skill template is keyed by skillId divided by 100 with integer
                // division, so skillId 12305 looks up template 123.
                skillObj.GetComponent<UISprite>().spriteName = XMLManager.GetSkillCommonDSTplt(GameManager.otcSkillList[i].skillId / 100).pic;
            }
            else {
                skillObj.GetComponent<UISprite>().enabled = false;
            }
        }

        RefreshAttribute();

        // The sweep label is built from two content strings with allowLevel placed between them.
        mopUpLab.text = XMLManager.GetContentDSTplt(6227) + GameManager.instrance.copterInfo.allowLevel.ToString() + XMLManager.GetContentDSTplt(6103);
        // The sweep button is drawn dark when the current level is beyond allowLevel, the same
        // test DoClickBtn makes before sending a sweep. MopUpAward repeats this tint after a
        // sweep.
        if (GameManager.instrance.copterInfo.currentLevel > GameManager.instrance.copterInfo.allowLevel) {
            sweepBtn.color = Color.black;
        }
        else {
            sweepBtn.color = Color.white;
        }
        // Integer division: current level 0 or 1 gives 0 and dims the button, while level 2 or
        // higher enables it. DoClickBtn uses the same value to decide whether the popup opens.
        int value = GameManager.instrance.copterInfo.currentLevel / 2;
        if (value == 0) {
            m_SetValueBtn.color = Color.black;
        }
        else {
            m_SetValueBtn.color = Color.white;
        }

        // The three rows show the neighbouring ranks, e.g. myRank 5 gives 4, 5 and 6.
        rankNum[0].text = (GameManager.instrance.copterInfo.myRank - 1).ToString();
        rankNum[1].text = GameManager.instrance.copterInfo.myRank.ToString();
        rankNum[2].text = (GameManager.instrance.copterInfo.myRank + 1).ToString();
        rankCount[0].text = GameManager.instrance.copterInfo.forwardCount.ToString();
        rankCount[1].text = GameManager.instrance.copterInfo.myCopterCount.ToString();
        rankCount[2].text = GameManager.instrance.copterInfo.backCount.ToString();
        // The row above is hidden when the player is first or nobody is ahead. The row below is
        // hidden when nobody is behind.
        if (GameManager.instrance.copterInfo.myRank == 1 || GameManager.instrance.copterInfo.forwardCount == 0) {
            rankNum[0].gameObject.SetActive(false);
        }
        else {
            rankNum[0].gameObject.SetActive(true);
        }
        if (GameManager.instrance.copterInfo.backCount == 0) {
            rankNum[2].gameObject.SetActive(false);
        }
        else {
            rankNum[2].gameObject.SetActive(true);
        }

        // Overrides the rank written above, so a player with rank 0 or count 0 shows 0.
        if (GameManager.instrance.copterInfo.myRank == 0 || GameManager.instrance.copterInfo.myCopterCount == 0) {
            rankNum[1].text = "0";
        }
        // Called after the rows are shown or hidden so the table lays out only the active rows.
        rankShowTable.Reposition();

        //重置提示文本
        ComTool.SetReplaceLabel(resetTipLab, 1754, GameManager.instrance.copterInfo.resetNeedVIP.ToString());
        // Reset is drawn enabled only when resetIsFirst is 1 and the level is not 1. DoClickBtn
        // needs these same two conditions before it offers the reset confirmation.
        resetBtn.color = (GameManager.instrance.copterInfo.resetIsFirst == 1 && GameManager.instrance.copterInfo.currentLevel != 1) ? Color.white : Color.black;
        //显示当前扫荡券的数量
        mopupTicketLab.text = "[83FF22]" + GameManager.instrance.GetItemNum(297).ToString() + "[-]" +  "/1";
    }

    #region chick object

    //按下时显示道具提示tips，松开时隐藏
    private void DoPressTicket(GameObject obj, bool isPress) {
        if (isPress) {
            UIManager.instance.ShowMsgTips(297, false, 0, false, 0, string.Empty, 1);
        }
        else {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    //扫荡提示弹框监听处理
    private void DoClickTip(GameObject obj) {
        // Branches on the clicked GameObject's name. "Button" is the confirm button of the sweep
        // popup.
        switch (obj.name) {
            //花钻石直接扫荡的情况
            case "Button":
                mopupTip.SetActive(false);
                // Compares the player's diamonds with resetNeedDiamond, the same value the sweep
                // button writes into the popup. With enough diamonds, the level is checked again
                // before the sweep request is sent. Otherwise a dialog appears whose confirm
                // action opens the recharge panel and points it at entry 0.
                if (GameManager.uInfo.diamond >= GameManager.instrance.copterInfo.resetNeedDiamond) {
                    if (GameManager.instrance.copterInfo.currentLevel <= GameManager.instrance.copterInfo.allowLevel) {
                        TcpSend.ReqCopterMopUp();
                    }
                    else {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1275));
                    }
                }
                else {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => {
                        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    });
                }
                break;
            case "Cancel1":
            case "Cancel":
                mopupTip.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Handles the main buttons, told apart by GameObject name. Each case checks copterInfo locally
    /// and shows a fly text when the action is not allowed, so a request is sent only after those
    /// checks pass.
    /// </summary>
    private void DoClickBtn(GameObject obj) {
        switch (obj.name) {
            //增幅按钮，显示增幅弹框，如果可以增幅的话
            case "SetValueBtn":
                // Same level halving as in DoAwake: levels below 2 give 0 and show a message
                // instead of the popup. Otherwise the popup shows reset_cost from the copter
                // template for the current level.
                int num = GameManager.instrance.copterInfo.currentLevel / 2;
                if (num == 0) {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1099));
                }
                else {
                    attributeView.SetActive(true);
                    m_glod.text = XMLManager.GetCopterInstance(GameManager.instrance.copterInfo.currentLevel).reset_cost.ToString();
                }
                break;
            case "SweepBtn":
                // Checks run in order: no allowed level, sweeping blocked by sweepCanNot, then the
                // current level against allowLevel. When item 297 is at zero, the diamond popup
                // opens instead of a request being sent, and its confirm button goes through
                // DoClickTip.
                if (GameManager.instrance.copterInfo.allowLevel == 0) {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1760));
                    return;
                }
                if (GameManager.instrance.copterInfo.sweepCanNot == 1) {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1765));
                    return;
                }
                if (GameManager.instrance.copterInfo.currentLevel <= GameManager.instrance.copterInfo.allowLevel) {
                    //如果有扫荡券的话直接发送扫荡协议
                    if (GameManager.instrance.GetItemNum(297) == 0) {
                        mopupTip.SetActive(true);
                        ComTool.SetReplaceLabel(needMopupDiamondLab, 1764, GameManager.instrance.copterInfo.resetNeedDiamond);
                    }
                    else {
                        TcpSend.ReqCopterMopUp();
                    }
                }
                else {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1275));
                }
                break;
            case "ChallegeBtn":
                // Guards against double sends: a second click within two seconds of the first does
                // nothing, because SetBattleTime clears the flag only after that time.
                if (isBattle == false) {
                    isBattle = true;
                    GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                    GameManager.enter_fight_state = FightType.Copter;
                    GameManager.instrance.PlaySound("Zhandou");
                    TcpSend.ReqCopterChallenge();
                    StartCoroutine("SetBattleTime");
                }
                break;
            case "RestBtn":
                // Below the required VIP level, a dialog offers the recharge panel. At or above
                // it, a first reset at level 1 and a reset that is not the first each get their
                // own message. Only a level above 1 with resetIsFirst 1 opens the confirm dialog
                // that sends the reset request. With a level below 1 and resetIsFirst 1, none of
                // the branches act.
                if (GameManager.uInfo.vipLv >= GameManager.instrance.copterInfo.resetNeedVIP) {
                    if (GameManager.instrance.copterInfo.currentLevel == 1 && GameManager.instrance.copterInfo.resetIsFirst == 1) {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1756));
                        return;
                    }
                    if (GameManager.instrance.copterInfo.resetIsFirst != 1) {
                        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1757));
                        return;
                    }
                    if (GameManager.instrance.copterInfo.currentLevel > 1 && GameManager.instrance.copterInfo.resetIsFirst == 1) {
                        UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1758), () => {
                            TcpSend.ReqCopterReset();
                        });
                    }

                }
                else {
                    UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1755), GameManager.instrance.copterInfo.resetNeedVIP.ToString()), () => {
                        UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>()) {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    });
                }
                break;
        }
    }


    /// <summary>
    /// Switches the UI to the squad panel in normal mode.
    /// </summary>
    private void ClickHero(GameObject obj) {
        UIManager.instance.m_squadState = SquadState.Normal;
        UIManager.instance.SetState(UIState.UI_SquadPanel, false);
    }

    /// <summary>
    /// Finds the label for an attribute name; names not in the switch fall back to m_lifeLab. With
    /// isAdd, the bonus is appended as colored "+value" text, and when is_fresh is set it is also
    /// shown as a fly text with the attribute's display name. Otherwise type 0 overwrites the
    /// label, and type 1 parses the current text and adds to it, so the label must still hold a
    /// plain number when type 1 runs.
    /// </summary>
    private void SetValue(string name, int tvalue, bool isAdd, bool is_fresh, int type = 0) {
        UILabel label = m_lifeLab;
        string text;
        switch (name) {
                //拥有的属性
            case "apHp":
                label = m_lifeLab;
                break;
            case "apAttact":
                label = m_attackLab;
                break;
            case "apDef":
                label = m_armorLab;
                break;
            case "apCritical":
                label = m_criticalLab;
                break;
            case "apDodge":
                label = m_dodgeLab;
                break;
            case "apParry":
                label = m_parryLab;
                break;
        }
        if (isAdd) {
            label.text = label.text + "[00ff00]" + "+" + tvalue.ToString();
            if (is_fresh) {
                text = SetAttName(name);
                UIManager.instance.CreateFlyText(text + "[00ff00]" + "+" + tvalue.ToString());
            }
        }
        else {
            if (type == 0) {
                label.text = tvalue.ToString();
            }
            else if (type == 1) {   //附赠的属性
                // Example: after a base apHp of 100 has been written, a rank bonus of 20 turns the
                // label into 120.
                label.text = (int.Parse(label.text) + tvalue).ToString();
            }
        }
    }

    /// <summary>
    /// 设置每个属性的名字
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private string SetAttName(string name) {
        string showValue = string.Empty;
        switch (name) {
            case "apHp":
                showValue = XMLManager.GetContentDSTplt(1148);
                break;
            case "apAttact":
                showValue = XMLManager.GetContentDSTplt(1149);
                break;
            case "apDef":
                showValue = XMLManager.GetContentDSTplt(1150);
                break;
            case "apCritical":
                showValue = XMLManager.GetContentDSTplt(1151);
                break;
            case "apDodge":
                showValue = XMLManager.GetContentDSTplt(1152);
                break;
            case "apParry":
                showValue = XMLManager.GetContentDSTplt(1153);
                break;
        }
        return showValue;
    }

    /// <summary>
    /// Registered for the refresh event and also called from DoAwake with no arguments. It resets
    /// all eight labels to 0, writes base values, adds rank bonuses, then appends the fight bonus
    /// last. The order matters because a label carrying the appended colored text can no longer be
    /// parsed by the type 1 addition.
    /// </summary>
    private void RefreshAttribute(params object[] args) {
        bool isAddAtt = false;
        // The fight bonus fly text appears only when the level differs from the one stored on the
        // previous refresh. Storing the level right away keeps a repeat refresh at the same level
        // from showing it again.
        if (GameManager.instrance.copterLastLv != GameManager.instrance.copterInfo.currentLevel) {
            isAddAtt = true;
        }
        GameManager.instrance.copterLastLv = GameManager.instrance.copterInfo.currentLevel;

        // A true first argument plays the allocation effect. Any pending RemoveEffect is cancelled
        // and the old effect recycled first, so a quick second event neither stacks effects nor
        // lets the old timer recycle the new one early. The new effect is removed after 2.5
        // seconds.
        if (args.Length > 0 && ((bool)args[0])) {
            CancelInvoke("RemoveEffect");
            RemoveEffect();
            m_effect = PoolManager.instrance.GetResource("FX_Ui_ShuXingFenPei", m_effectPanel, LayerMask.NameToLayer("UI"));
            Invoke("RemoveEffect", 2.5f);
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(822));
        }
        string defText = "0";
        m_lifeLab.text = defText;
        m_attackLab.text = defText;
        m_armorLab.text = defText;
        m_criticalLab.text = defText;
        m_dodgeLab.text = defText;
        m_arpLab.text = defText;
        m_parryLab.text = defText;
        m_reflectLab.text = defText;
        for (int i = 0; i < GameManager.instrance.copterInfo.attribute.param.Count; i++) {
            SetValue(GameManager.instrance.copterInfo.attribute.param[i].name, GameManager.instrance.copterInfo.attribute.param[i].value, false, false);
        }

        //附赠的属性，名次奖励
        for (int i = 0; i < GameManager.instrance.copterInfo.attribute.rankAddParam.Count; i++) {
            SetValue(GameManager.instrance.copterInfo.attribute.rankAddParam[i].name, GameManager.instrance.copterInfo.attribute.rankAddParam[i].value, false, false, 1);
        }

        if (GameManager.instrance.copterInfo.attribute.addFightParam.value > 0) {
            // Example: base apHp 100, rank bonus 20 and fight bonus 5 leave the life label as 120
            // followed by a colored +5.
            SetValue(GameManager.instrance.copterInfo.attribute.addFightParam.name, GameManager.instrance.copterInfo.attribute.addFightParam.value, true, isAddAtt, 0);
        }
    }

    /// <summary>
    /// Nulls the field after recycling, so a second call, whether from the timer or from
    /// RefreshAttribute, does nothing.
    /// </summary>
    private void RemoveEffect() {
        if (null != m_effect) {
            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;
        }
    }

    //扫荡获得奖励
    private void MopUpAward(params object[] args) {
        Debug.Log("5关后奖励");
        // The event's first argument must be a CopterAwardInfo, or the cast throws. Items keep
        // their server id, count and type, and both branches take the icon from the base item
        // template.
        CopterAwardInfo awardInfo = (CopterAwardInfo)args[0];
        List<ArenRewardItem> rewardItemDataModel = new List<ArenRewardItem>();

        for (int i = 0; i < awardInfo.item.Count; i++) {
            ArenRewardItem dataModel = new ArenRewardItem();
            dataModel.id = awardInfo.item[i].itemId;
            dataModel.itemNum = awardInfo.item[i].num;
            dataModel.type = (RewardType)awardInfo.item[i].type;
            if (dataModel.type == RewardType.Item) {
                T_base_item_Template fileItem = XMLManager.GetBaseItemSDTplt(dataModel.id);
                dataModel.strName = fileItem.pic_id;
            }
            else {
                T_base_item_Template fileOther = XMLManager.GetBaseItemSDTplt(dataModel.id);
                dataModel.strName = fileOther.pic_id;
            }
            rewardItemDataModel.Add(dataModel);
        }

        //军勋
        if (awardInfo.gold > 0) {
            // Currencies are added after the items, each only when its amount is above zero, with
            // a fixed id and a fixed icon sprite name.
            ArenRewardItem dataModel = new ArenRewardItem();
            dataModel.id = 10000;
            dataModel.type = RewardType.Gold;
            dataModel.strName = "common_gold2";
            dataModel.itemNum = awardInfo.gold;
            rewardItemDataModel.Add(dataModel);
        }

        //钻石
        if (awardInfo.diamond > 0) {
            ArenRewardItem dataModel = new ArenRewardItem();
            dataModel.id = 20000;
            dataModel.type = RewardType.Diamond;
            dataModel.strName = "common_diamond2";
            dataModel.itemNum = awardInfo.diamond;
            rewardItemDataModel.Add(dataModel);
        }

        //威望
        if (awardInfo.reputation > 0) {
            ArenRewardItem dataModel = new ArenRewardItem();
            dataModel.id = 30000;
            dataModel.type = RewardType.Honor;
            dataModel.strName = "common_honor2";
            dataModel.itemNum = awardInfo.reputation;
            rewardItemDataModel.Add(dataModel);
        }

        // Tints the sweep button again, since the current level may have changed after the sweep.
        if (GameManager.instrance.copterInfo.currentLevel > GameManager.instrance.copterInfo.allowLevel) {
            sweepBtn.color = Color.black;
        }
        else {
            sweepBtn.color = Color.white;
        }

        // The reward window is parented to the GuideManager transform rather than to this panel.
        GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, rewardItemDataModel, null);

        //更新扫荡券的数量,点击扫荡的时候不会扣减扫荡券
        TcpSend.ReqCopterInfo();
    }

    /// <summary>
    /// 重置属性
    /// </summary>
    /// <param name="obj"></param>
    private void UnassignAttributes(GameObject obj) {
        // Sends the unassign request and closes the popup at once; the labels are redrawn later
        // through the refresh event.
        TcpSend.ReqCopterUnassignAttributes();
        attributeView.SetActive(false);
    }

    /// <summary>
    /// 关闭属性界面
    /// </summary>
    /// <param name="obj"></param>
    private void CloseAttributeView(GameObject obj) {
        attributeView.SetActive(false);
    }

    /// <summary>
    /// Waits two seconds of scaled time, then lets the challenge button send again.
    /// </summary>
    private IEnumerator SetBattleTime() {
        yield return new WaitForSeconds(2);
        isBattle = false;
    }
    #endregion
}
#endregion
