/*
 * Drives one numbered registration slot of the camp event panel. InitData scans the shared apply
 * list in GameManager for entries of this slot's group, fills the three hero slots, sums their
 * combat power and picks a button state from the event stage. ShowCampAtt then lays out the
 * button, flag, badge and name label from that state. DoApply acts on the chosen state when the
 * button is clicked, and a press on the lineup area starts a short timer that shows a tip about
 * the registered lineup type. BtnState and m_TeamUid carry over between calls unless overwritten,
 * or in the case of BtnState reset by RestData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//报名队伍数据
public class CampApplyAttribute : MonoBehaviour {

    /// <summary>
    /// Result of the last InitData pass, read by ShowCampAtt for layout and by DoApply for the
    /// click action. InitData does not reset it at the start, so when no branch assigns it the
    /// previous value (or None after RestData) is kept.
    /// </summary>
    CampApplyBtnState BtnState;
    UISprite m_ApplyBtn;//报名按钮
    UILabel m_ApplyBtnDesc;//报名按钮【报名或查看】
    UISprite m_Flag;//报名队伍标识
    UISprite m_HaseApply;//您已经报名标识
    GameObject m_HeroTips;
    UILabel m_ApplyBattleName;//报名阵容名称
    UILabel m_FightNum;//总战力
    UISprite m_BattleState;//状态图标
    UILabel m_name;//队伍名字
    /// <summary>
    /// Group index from the last ShowCampAtt call, passed to CampView.OpenApply when applying.
    /// </summary>
    int m_index;
    //存储阵容信息
    List<CampHeroFightInfo> herInfoList = new List<CampHeroFightInfo>();
    GameObject m_TipBattle;
    GameObject m_BattleBg;
    /// <summary>
    /// Team id of the last matching apply entry. The value "-1" marks a slot with no lineup. It is
    /// never cleared here, so it carries over into later InitData calls.
    /// </summary>
    string m_TeamUid;
    int m_myFactionType;//阵营类型
    int m_isPromotion = 0;//是否已经晋级 0否1是
    UILabel m_rankLab;//报名玩家段位名称
    UILabel m_noBattleTips;//公轮赛0进1
    /// <summary>
    /// ShowCampAtt sets it to -1 before InitData. It stays -1 when no entry matches, which selects
    /// the no-lineup tip, while 1 to 3 select the lineup name texts.
    /// </summary>
    int m_battltType;//报名类型
    /// <summary>
    /// Written by InitData and SetButtonState; DoApply only opens the apply view when it is true.
    /// </summary>
    bool m_isOverApply;//当前是否可以报名
	void Awake () {
        m_ApplyBtn = transform.FindChild("ApplyBtn").GetComponent<UISprite>();
        m_ApplyBtnDesc = transform.FindChild("ApplyBtn/Label").GetComponent<UILabel>();
        m_Flag = transform.FindChild("Flag").GetComponent<UISprite>();
        m_HaseApply = transform.FindChild("HaseApply").GetComponent<UISprite>();
        m_name = transform.FindChild("GroupName").GetComponent<UILabel>();
        m_TipBattle = transform.FindChild("BattlInfo/HeroTips/Bg").gameObject;

        // The three hero slots are children named 0, 1 and 2 under HeroIconList, and their order
        // in this list is the order InitData fills them.
        herInfoList.Clear();
        for (int i = 0;i < 3; i++)
        {
            CampHeroFightInfo item = transform.FindChild("HeroIconList/" + i).gameObject.GetComponent<CampHeroFightInfo>();
            herInfoList.Add(item);
            item = null;
        }

        m_HeroTips = transform.FindChild("BattlInfo/HeroTips").gameObject;
        m_ApplyBattleName = transform.FindChild("BattlInfo/BattleName").GetComponent<UILabel>();
        m_BattleState = transform.FindChild("BattlInfo/BattleState").GetComponent<UISprite>();
        m_FightNum = transform.FindChild("BattlInfo/BattleName/fight").GetComponent<UILabel>();
        m_BattleBg = transform.FindChild("BattlInfo/BattleName/Bg").gameObject;
        m_rankLab = transform.FindChild("BattlInfo/Rank").GetComponent<UILabel>();
        m_noBattleTips = transform.FindChild("BattlInfo/NoBattleTips").GetComponent<UILabel>();
        // Clicks go to DoApply, and presses on either tip background start or stop the long-press
        // tip in ShowMsgTips.
        UIEventListener.Get(m_ApplyBtn.gameObject).onClick = DoApply;
        UIEventListener.Get(m_TipBattle.gameObject).onPress = ShowMsgTips;
        UIEventListener.Get(m_BattleBg.gameObject).onPress = ShowMsgTips;
    }


    public void InitData(int groudIndex, CampState mState,ref int tips,bool is_overApply)
    {
        // Every hero slot is emptied first, so a group with fewer entries than last time shows no
        // stale heroes.
        for (int j = 0;j < herInfoList.Count;j++)
        {
            herInfoList[j].SetData(null);
        }

        m_isOverApply = is_overApply;
        int HeroNum = 0;
        int totalCom = 0;
        // With the event off, nothing but the tips check at the end runs, so labels and icons keep
        // what they last showed.
        if (mState == CampState.None)
        {
            BtnState = CampApplyBtnState.None;
        }
        else
        {
            // Each apply entry is one registered hero. Matching entries fill hero slots in list
            // order, and the flag, team id, faction and type come from the last matching entry.
            // For example, three matching heroes with power 1200, 900 and 800 give totalCom 2900.
            for (int a = 0; a < GameManager.instrance.m_ApplyInofList.Count; a++)
            {
                ApplyInfo mData = GameManager.instrance.m_ApplyInofList[a];
                if (mData.mGroud == groudIndex)
                {
                    m_Flag.spriteName = "camp_flag_" + mData.m_CampType;
                    herInfoList[HeroNum].SetData(mData.mInfo, true);
                    totalCom += mData.mInfo.combatPower;
                    m_TeamUid = mData.mTeamUid;
                    m_myFactionType = mData.m_CampType;
                    m_battltType = mData.mBattleType;
                    HeroNum++;
                    BtnState = CampApplyBtnState.HaseApply;
                    // The status icon depends on the stage: fighting during qualifiers, fighting
                    // or lost during finals by promotion flag, win or lose during the rest period,
                    // and a rank display once the event has ended.
                    if (mState == CampState.QualifyDuring)
                    {
                        m_rankLab.enabled = false;
                        m_BattleState.enabled = true;
                        m_BattleState.spriteName = "camp_fighting";
                    }
                    else if (mState == CampState.FinalsDuring)
                    {
                        //如果是有晋级 且是当前时间此次比赛正在进行 显示系的报名数据   否则显示正在战斗中
                        m_rankLab.enabled = false;
                        m_BattleState.enabled = true;
                        m_isPromotion = mData.mIsPromotion;
                        if (m_isPromotion == 0)
                        {
                            m_BattleState.spriteName = "camp_lose";
                        }
                        else
                        {
                            m_BattleState.spriteName = "camp_fighting";
                        }
                    }
                    else if (mState == CampState.RestDuring)
                    {
                        //根据当前阵容是否晋级判断当前阵容的状态  战斗中 晋级失败  继续比赛
                        m_rankLab.enabled = false;
                        m_BattleState.enabled = true;
                        m_BattleState.spriteName = mData.mIsPromotion == 0 ? "camp_lose" : "camp_win";
                        m_isPromotion = mData.mIsPromotion;
                    }
                    else if (mState == CampState.BattleEnd)
                    {
                        m_isPromotion = mData.mIsPromotion;
                        if (m_isPromotion == 0)
                        {
                            m_BattleState.enabled = true;
                            m_BattleState.spriteName = "camp_lose";
                        }
                        else
                        {
                            // A final rank of 0 shows text 6223 in the label, and ranks 1 to 3
                            // show a medal sprite. Larger ranks are formatted into the label; for
                            // example, rank 7 is passed to SetReplaceLabel with template 1079.
                            int rankNum = mData.mFinalRank;
                            if (rankNum == 0)
                            {
                                m_BattleState.enabled = false;
                                m_rankLab.enabled = true;
                                m_rankLab.text = XMLManager.GetContentDSTplt(6223);
                            }
                            else if (rankNum <= 3)
                            {
                                m_rankLab.enabled = false;
                                m_BattleState.enabled = true;
                                if (rankNum == 1)
                                {
                                    m_BattleState.spriteName = "campfirst";
                                }
                                if (rankNum == 2)
                                {
                                    m_BattleState.spriteName = "campsecond";
                                }
                                if (rankNum == 3)
                                {
                                    m_BattleState.spriteName = "campthird";
                                }
                            }
                            else
                            {
                                m_BattleState.enabled = false;
                                m_rankLab.enabled = true;
                                ComTool.SetReplaceLabel(m_rankLab, 1079, rankNum);
                            }
                        }
                    }
                }
            }
            // Resizes the status icon to the sprite chosen above.
            m_BattleState.MakePixelPerfect();
            m_noBattleTips.enabled = false;
            // A team id of "-1" takes priority over the stage: the status icon is replaced by the
            // no-battle tip and the slot is treated as closed.
            if (!string.IsNullOrEmpty(m_TeamUid) && m_TeamUid.Equals("-1"))
            {
                m_BattleState.enabled = false;
                m_noBattleTips.enabled = true;
                BtnState = CampApplyBtnState.OverApply;
            }
            else if (mState >= CampState.BattleEnd)
            {
                if (BtnState == CampApplyBtnState.HaseApply)
                {
                    BtnState = CampApplyBtnState.CheckIn;
                }
                else
                {
                    BtnState = CampApplyBtnState.OverApply;
                }
            }
            else if (mState == CampState.CanApply && BtnState != CampApplyBtnState.HaseApply)
            {
                int totalNum = GameManager.instrance.m_ApplyInofList.Count;
                if (totalNum < 9)
                {
                    //判断自己拥有的英雄数量
                    if (totalNum < GameManager.heroDic.Count)
                    {
                        BtnState = CampApplyBtnState.CanApply;
                    }
                    else
                    {
                        BtnState = CampApplyBtnState.NotEnoughHero;
                    }
                }
            }

            // With no matching heroes totalCom stays 0, and the power label keeps its previous
            // text.
            if (totalCom > 0)
            {
                m_FightNum.text = totalCom + "";
            }
        }

        // tips is only ever set to 0 here: a caller passing 1 keeps 1 only if this slot ends up
        // OverApply.
        if (BtnState != CampApplyBtnState.OverApply)
        {
            tips = 0;
        }
    }

    /// <summary>
    /// 报名
    /// </summary>
    /// <param name="go"></param>
    void DoApply(GameObject go)
    {
        if (BtnState == CampApplyBtnState.NotEnoughHero)
        {
            //提示：报名的英雄数量不够   
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6072));
        }
        else if (BtnState == CampApplyBtnState.None)
        {
            //提示：当前系统没有开启
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6073));
        }
        else if (BtnState == CampApplyBtnState.OverApply)
        {
            //提示：报名时间已经结束
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6074));
        }
        else if (BtnState == CampApplyBtnState.CheckIn)
        {
            //点击查看比赛详情
            Debug.Log("查看");
            // CheckIn with no team id has nothing to show, so it stops with a message.
            if (string.IsNullOrEmpty(m_TeamUid))
            {
                //提示：没有对阵详情
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6075));
                return;
            }
            // The war panel is opened first and then initialised through UIManager's last panel
            // with a positional array: three times from CampView, then team id, faction, lineup
            // type and promotion flag.
            UIManager.instance.SetState(UIState.UI_CampWarPanel, false);
            UIManager.instance.m_lastPanel.GetComponent<View>().
                InitPage(new object[] {CampView.instance.m_qualifyEndTime,CampView.instance.m_finalsStarTime,CampView.instance.m_finalsEndTime, m_TeamUid,m_myFactionType, m_battltType, m_isPromotion });
        }
        else
        {
            ////点击报名按钮
            if (!m_isOverApply) //这样做主要是可以生成报名数据  方便后面点击操作
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6076));
                return;
            }
            // Reached for CanApply, and for HaseApply, whose button ShowCampAtt hides, once clicks
            // are allowed. Opens the apply view for this slot's index.
            CampView.instance.OpenApply(m_index);
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void RestData()
    {
        // Only BtnState is reset. The team id, promotion flag and lineup data stay until a later
        // matching entry overwrites them.
        BtnState = CampApplyBtnState.None;
    }

    //赋值
    public void ShowCampAtt(int index,CampState mState,ref int tips,bool is_overApply)
    {
        // The icon is hidden and the type set to -1 before InitData, so a slot with no matching
        // entry shows neither a stale status nor a stale lineup name.
        m_BattleState.enabled = false;
        m_battltType = -1;
        InitData(index, mState,ref tips, is_overApply);

        // Stored after InitData, which does not read it; DoApply uses it later.
        m_index = index;
        m_name.text = string.Format(XMLManager.GetContentDSTplt(685), index);
        m_ApplyBtn.color = Color.white;
        // NotEnoughHero hides the button entirely rather than showing a tinted one.
        if (BtnState == CampApplyBtnState.NotEnoughHero)
        {
            m_ApplyBtn.gameObject.SetActive(false);
            m_HaseApply.enabled = false;
        }
        else if (BtnState == CampApplyBtnState.None||BtnState == CampApplyBtnState.CanApply)
        {
            // The button is hidden while the no-battle tip is shown.
            if (m_noBattleTips.enabled)
            {
                m_ApplyBtn.gameObject.SetActive(false);
            }
            else
            {
                m_ApplyBtn.gameObject.SetActive(true);
                m_ApplyBtn.spriteName = "common_yellow_btn";
                if (BtnState == CampApplyBtnState.None)
                {
                    // None keeps the yellow sprite but tints it black, the same tint
                    // SetButtonState uses when clicks are not allowed.
                    m_ApplyBtn.color = Color.black;
                }
                else
                {
                    ComTool.SetButtonLabColor(ref m_ApplyBtnDesc, LabEffectColor.Yellow);
                }
                m_ApplyBtnDesc.text = XMLManager.GetContentDSTplt(1605);
            }
            m_Flag.enabled = false;
            m_HaseApply.enabled = false;
            m_HeroTips.SetActive(BtnState == CampApplyBtnState.None || BtnState == CampApplyBtnState.CanApply);
            m_name.transform.localPosition = new Vector3(m_name.transform.localPosition.x, -11, 0);
        }
        else if (BtnState == CampApplyBtnState.OverApply)
        {
            if (m_noBattleTips.enabled)
            {
                m_ApplyBtn.gameObject.SetActive(false);
            }
            else
            {
                m_ApplyBtn.gameObject.SetActive(true);
                m_ApplyBtn.spriteName = "common_yellow_btn";
                // Inside this branch BtnState is OverApply, so the button is tinted black and the
                // hero tips are hidden.
                if (BtnState == CampApplyBtnState.None || BtnState == CampApplyBtnState.OverApply)
                {
                    m_ApplyBtn.color = Color.black;
                }
                else
                {
                    ComTool.SetButtonLabColor(ref m_ApplyBtnDesc, LabEffectColor.Yellow);
                }
                m_ApplyBtnDesc.text = XMLManager.GetContentDSTplt(1605);
            }
            m_Flag.enabled = false;
            m_HaseApply.enabled = false;
            m_HeroTips.SetActive(BtnState == CampApplyBtnState.None || BtnState == CampApplyBtnState.CanApply);
            m_name.transform.localPosition = new Vector3(m_name.transform.localPosition.x, -11, 0);
        }
        else if (BtnState == CampApplyBtnState.HaseApply)
        {
            m_HeroTips.SetActive(false);
            m_HaseApply.enabled = true;
            m_ApplyBtn.gameObject.SetActive(false);
            m_Flag.enabled = true;
            // Slots with a registration place the name at y 73, while open or closed slots place
            // it at y -11.
            m_name.transform.localPosition = new Vector3(m_name.transform.localPosition.x, 73, 0);
        }
        else if (BtnState == CampApplyBtnState.CheckIn)
        {
            m_HeroTips.SetActive(false);
            m_ApplyBtn.gameObject.SetActive(true);
            // The blue sprite and text 1317 mark the view-details action, as opposed to the yellow
            // apply button with text 1605.
            m_ApplyBtn.spriteName = "common_blue_btn";
            if (BtnState == CampApplyBtnState.OverApply)
            {
                m_ApplyBtn.color = Color.black;
            }
            else
            {
                ComTool.SetButtonLabColor(ref m_ApplyBtnDesc, LabEffectColor.Blue);
            }
            m_ApplyBtnDesc.text = XMLManager.GetContentDSTplt(1317);
            m_HaseApply.enabled = false;
            m_Flag.enabled = true;
            m_name.transform.localPosition = new Vector3(m_name.transform.localPosition.x, 73, 0);
        }
        // Types 1 to 3 pick the lineup name text. Any other positive type shows the label with its
        // previous text, and -1 or 0 hides it.
        m_ApplyBattleName.gameObject.SetActive(m_battltType > 0);
        if (m_battltType > 0)
        {
            switch (m_battltType)
            {
                case 1:m_ApplyBattleName.text = XMLManager.GetContentDSTplt(1607);
                    break;
                case 2:m_ApplyBattleName.text = XMLManager.GetContentDSTplt(1608);
                    break;
                case 3: m_ApplyBattleName.text = XMLManager.GetContentDSTplt(1609);
                    break;
            }
        }
    }

    /// <summary>
    /// 显示战报
    /// </summary>
    public void ShowMsgTips(GameObject go, bool ispress)
    {
        // The coroutine is started by name so that the release can stop it by the same name.
        // Releasing before 0.15 seconds shows nothing, and every release hides the tip.
        if (ispress)
        {
            StartCoroutine("CheckLongPress");
        }
        else
        {
            StopCoroutine("CheckLongPress");
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    IEnumerator CheckLongPress()
    {
        // The press must last 0.15 seconds before any tip appears.
        yield return new WaitForSeconds(0.15f);
        // -1 means no entry matched in InitData, so the generic tip 1614 is shown. Otherwise the
        // type text is inserted into template 1625, and a type outside 1 to 3 inserts null.
        if (m_battltType == -1)
        {
            UIManager.instance.ShowMsgTips(XMLManager.GetContentDSTplt(1614), "UI_SingMsgTipsPanel");
        }
        else
        {
            string showInfo = null;
            if (m_battltType == 1)
            {
                showInfo = XMLManager.GetContentDSTplt(1622);
            }
            else if (m_battltType == 2)
            {
                showInfo = XMLManager.GetContentDSTplt(1623);
            }
            else if (m_battltType == 3)
            {
                showInfo = XMLManager.GetContentDSTplt(1624);
            }

            UIManager.instance.ShowMsgTips(string.Format(XMLManager.GetContentDSTplt(1625), showInfo), "UI_SingMsgTipsPanel");
        }
        // Turning the tip object off and on again makes Unity run its OnDisable and OnEnable
        // handlers anew for the new text.
        UIManager.msgTipsObj.SetActive(false);
        UIManager.msgTipsObj.SetActive(true);
    }

    /// <summary>
    /// Only the stored click flag and the tint change; BtnState and the button's visibility stay as
    /// ShowCampAtt left them.
    /// </summary>
    public void SetButtonState(bool can_click)
    {
        m_isOverApply = can_click;
        m_ApplyBtn.color = can_click ? Color.white : Color.black;
    }
}
