/*
 * Runs the equipment strengthening panel. The selected piece (UIManager.instance.selectEquipInfo)
 * is shown with its exp bar and attributes, and other bag equipment is listed as pooled
 * EquipStrengthenItem rows that can be picked as material. Picks arrive through the
 * Action_EquipAddStrengthenItem notification in AddStrengthenItem, which updates m_addEquipUidList
 * and m_addExp. GetExpAddLv then turns that exp into a predicted level gain, the exp text and the
 * gold cost, and the StartCountTime coroutine animates the bar from m_lastExp to m_nextExp,
 * stepping across level boundaries through m_UpLv and lastLv. The strengthen buttons send the
 * picked uids with TcpSend.RequestEquipStr, and Action_EquipStrengthenSuccess plays an effect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Overrides InitPage from InnerView, which rebuilds the whole panel each time it is shown. Awake
/// may also be called from InitPage, and the isActive guard makes sure widget lookups and the 20
/// pooled rows are created only once.
/// </summary>
public class EquipStrengthen : InnerView
{
    /// <summary>
    /// Public and never assigned in this class. AddStrengthenItem ignores every notification unless
    /// this object is set and active.
    /// </summary>
    public GameObject m_parentUI;
    //左侧
    UISprite m_icon;
    UISprite m_quality;
    UISlider m_expSlider;
    UILabel m_expShowLab;
    //右侧
    UIScrollView m_scrollView;//装备装备的容器
    UITable m_itemTable;//容器中的table
    UILabel m_curNameStr;//装备名
    UILabel m_strengNum;
    UISprite m_strengthenBtn;//强化按钮
    UISprite m_autoAddBtn;//一键添加材料
    UILabel m_strengthenLvTips;//强化等级提示
    /// <summary>
    /// Slot i shows attribute i. The slot after the last attribute shows combat power, and any
    /// slots after that are hidden.
    /// </summary>
    List<UILabel> m_attrItemList = new List<UILabel>();//装备属性item的列表
    List<UILabel> m_nextAttrItemList = new List<UILabel>();//强化后装备属性item的数组

    //逻辑成员
    UILabel m_strengthenMoney;
    /// <summary>
    /// Holds the selected piece's own exp plus the exp of every picked material. InitPage and
    /// SureToStrengthen reset it to the selected piece's exp, and GetExpAddLv spends it level by
    /// level.
    /// </summary>
    int m_addExp;
    /// <summary>
    /// Counts the rows that InitPage filled with real equipment. A value of 0 blocks strengthening
    /// and auto-add. Below 7, ResetPoisition turns scrolling off.
    /// </summary>
    int m_showIndex;
    EquipModel m_model;
    /// <summary>
    /// A uid is added only when its row is not SELECT and removed only when it is present, so a row
    /// toggles in and out without duplicates.
    /// </summary>
    List<int> m_addEquipUidList = new List<int>();//添加到强化列表里的uid列表
    /// <summary>
    /// Filled by m_model.InitEquip through ref and read back to front by InitPage.
    /// </summary>
    List<EquipInfo> m_allEquipList = new List<EquipInfo>();//带排序的背包里的装备列表
    /// <summary>
    /// Pool of row objects. It only grows; rows past the ones in use are cleared and hidden.
    /// </summary>
    List<EquipStrengthenItem> m_equipStrItemList = new List<EquipStrengthenItem>();//成员列表存储

    /// <summary>
    /// The effect instance currently shown on the icon. It is recycled by RemoveEffect.
    /// </summary>
    GameObject m_effect;
    /// <summary>
    /// One sprite for each child of Icon/Stone, used as a gem slot icon.
    /// </summary>
    List<UISprite> m_stones = new List<UISprite>();

    bool isActive = false;

    /// <summary>
    /// Set by AutoAddToStrengthen when it adds at least one row. GetExpAddLv, AutoAddToStrengthen
    /// and StartCountTime read it for their single-item display cases.
    /// </summary>
    bool isOne = false;
    int totalExp;

    AddDiamondTrainBtn m_strengthBtn2;
    /// <summary>
    /// Taken from config_value[0] of the base config "StrengthenDiamondNeedVip" and passed
    /// unchanged to every m_strengthBtn2.SetInfo call.
    /// </summary>
    int needVipLv;
    float needDiamondNum;
    /// <summary>
    /// When true, StartCountTime refreshes the diamond price after an animation that crosses no
    /// boundary. It is true only while the piece is below the level cap and no selected material
    /// predicts a level.
    /// </summary>
    bool useDiamon = false;
    /// <summary>
    /// Records which button started the request. It picks the last argument of RequestEquipStr (1
    /// or 0) and suppresses the no-material message.
    /// </summary>
    bool isDiamondBtn = false;

    /// <summary>
    /// Cleared in OnEnable, so the first pick after enabling retakes the m_firstExp baseline.
    /// </summary>
    bool m_isbool = false;
    /// <summary>
    /// The exp the bar showed when the current selection began. GetExpAddLv subtracts it from
    /// m_addExp so gold is priced only on the exp added by materials.
    /// </summary>
    int m_firstExp;
    /// <summary>
    /// The exp value the bar currently displays, which is the animation cursor.
    /// </summary>
    int m_lastExp;
    /// <summary>
    /// The exp left over into the next level after the predicted gain. GetExpAddLv writes it, and
    /// sets it to 0 when no next level exists.
    /// </summary>
    int m_newExp;
    /// <summary>
    /// The level the bar is drawn for. The denominator is always need_stone of template lastLv + 1.
    /// </summary>
    int lastLv;
    /// <summary>
    /// The number of level boundaries the animation still has to cross: positive means upward,
    /// negative means downward. AddStrengthenItem clamps it to ±1.
    /// </summary>
    int m_UpLv;
    /// <summary>
    /// The value StartCountTime moves m_lastExp toward.
    /// </summary>
    int m_nextExp;
    /// <summary>
    /// The selected piece's strengthen level when m_firstExp was taken. If the level changes, for
    /// example after a successful strengthen, the baseline is retaken.
    /// </summary>
    int m_LastEquipLv;
    void Awake()
    {
        // InitPage can call Awake before Unity does, so repeated setup is skipped.
        if (isActive) return;
        isActive = true;

        m_model = new EquipModel();

        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_quality = transform.FindChild("Icon/Quality").GetComponent<UISprite>();
        m_expSlider = transform.FindChild("Exp").GetComponent<UISlider>();
        m_expShowLab = m_expSlider.transform.FindChild("ExpNum").GetComponent<UILabel>();

        m_scrollView = transform.FindChild("AddEquipPanel").GetComponent<UIScrollView>();
        m_itemTable = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();

        m_curNameStr = transform.FindChild("CurName").GetComponent<UILabel>();
        m_strengNum = transform.FindChild("CurName/strengNum").GetComponent<UILabel>();
        m_strengthenMoney = transform.FindChild("StrengthenButton/num").GetComponent<UILabel>();

        m_strengthenBtn = transform.FindChild("StrengthenButton").GetComponent<UISprite>();
        m_autoAddBtn = transform.FindChild("AutoAdd").GetComponent<UISprite>();
        m_strengthenLvTips = transform.FindChild("Tips").GetComponent<UILabel>();

        T_base_config_Template conf = XMLManager.GetBaseConfigDSTplt("StrengthenDiamondNeedVip");
        needVipLv = conf.config_value[0];
        m_strengthBtn2 = transform.FindChild("DiamondStrength").GetComponent<AddDiamondTrainBtn>();
        // The table calls ResetPoisition after each layout pass, and that is where content culling
        // is switched back on.
        m_itemTable.onReposition = ResetPoisition;

        // Twenty rows are prebuilt under the table so that most pages reuse rows instead of
        // fetching from the pool.
        for (int i = 0; i < 20; ++i)
        {
            EquipStrengthenItem item = PoolManager.instrance.GetResource("EquipStrengthenItem",
                    m_itemTable.transform, LayerMask.NameToLayer("UI")).GetComponent<EquipStrengthenItem>();
            m_equipStrItemList.Add(item);
        }
        m_itemTable.repositionNow = true;

        // Child labels CurAttr/0..2 and NextAttr/0..2 must exist, giving three slots in each list.
        for (int i = 0; i < 3; ++i)
        {
            string path = string.Empty;
            path = "CurAttr/" + i;
            m_attrItemList.Add(this.transform.FindChild(path).GetComponent<UILabel>());
            path = "NextAttr/" + i;
            m_nextAttrItemList.Add(this.transform.FindChild(path).GetComponent<UILabel>());
        }

        Transform stoneParent = m_icon.transform.FindChild("Stone");
        // Enumerating a Transform visits its direct children in sibling order, so stone slot i is
        // the i-th child.
        foreach (Transform child in stoneParent)
        {
            m_stones.Add(child.GetComponent<UISprite>());
        }

        // Assigning onClick replaces any earlier delegate, so calling Awake twice would not double
        // the handlers.
        UIEventListener.Get(m_strengthenBtn.gameObject).onClick = DoStrengthen;
        UIEventListener.Get(m_strengthBtn2.gameObject).onClick = DoStrengthen2;
        UIEventListener.Get(m_autoAddBtn.gameObject).onClick = AutoAddToStrengthen;

        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseUI;
    }

    void OnEnable()
    {
        // Forces AddStrengthenItem to take a fresh m_firstExp baseline the next time an item is
        // picked.
        m_isbool = false;
        // Handlers are registered only while the panel is enabled. OnDisable removes the same
        // pair, so re-enabling does not stack them.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction),FunctionAction.Action_EquipAddStrengthenItem), AddStrengthenItem);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipStrengthenSuccess), ShowStrengthenEffect);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipAddStrengthenItem), AddStrengthenItem);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipStrengthenSuccess), ShowStrengthenEffect);
    }

    public override void InitPage()
    {
        // If the panel is inactive or nothing is selected, the method returns before any state is
        // reset.
        if (!this.gameObject.activeSelf)
            return;

        if (UIManager.instance.selectEquipInfo == null)
            return;
        if (!isActive)
        {
            this.Awake();
            isActive = true;
        }

        // Resets the animation and pricing state so a new page starts from a still bar and zero
        // gold.
        m_autoAddBtn.color = Color.white;
        m_lastExp = 0;
        m_newExp = 0;
        lastLv = 0;
        m_UpLv = 0;
        m_nextExp = 0;
        useDiamon = false;
        m_strengthenMoney.text = "0";

        T_base_equip_Template info = XMLManager.GetBaseEquipDSTplt(UIManager.instance.selectEquipInfo.id);
        // The selected piece's type is passed to m_model.InitEquip, which fills m_allEquipList
        // through ref.
        m_model.InitEquip(info.type,ref m_allEquipList);

        GameManager.instrance.equipState = EquipItemState.EquipStrengthenView;

        m_addEquipUidList.Clear();
        // Starts from the piece's existing exp, so GetExpAddLv counts progress already made toward
        // the next level.
        m_addExp = UIManager.instance.selectEquipInfo.exp;

        //搭载指引，强化下拉列表屏蔽其他装备
        if (GuideManager.instance.SpecialpathIndex == 2)
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet. Only quality 1 equipment stays while guide path 2 is active.
            int idx=m_allEquipList.Count;
            while (idx-- > 0)
            {
                if (m_allEquipList[idx].quality != 1)
                {
                    m_allEquipList.RemoveAt(idx);
                }
            }
        }

        m_scrollView.enabled = true;
        m_showIndex = 0;
        int count = m_allEquipList.Count;
        totalExp = 0;
        // Culling is paused while rows are activated and refilled. ResetPoisition resumes it after
        // the table has laid them out.
        m_itemTable.GetComponent<UICullContent>().working = false;
        // Skips type 1 entries and the selected piece itself. Rows are reused in order, and a new
        // one is fetched when the pool runs out. For example, 25 eligible entries with a pool of
        // 20 fetch 5 extra rows.
        for (int i = count - 1; i >= 0; --i)
        {
            if (m_allEquipList[i].type == 1 || m_allEquipList[i].uId == UIManager.instance.selectEquipInfo.uId)
            {
                continue;
            }
            if (m_showIndex >= m_equipStrItemList.Count)
            {
                EquipStrengthenItem item = PoolManager.instrance.GetResource("EquipStrengthenItem",
                    m_itemTable.transform, LayerMask.NameToLayer("UI")).GetComponent<EquipStrengthenItem>();
                m_equipStrItemList.Add(item);
            }
            else
            {
                m_equipStrItemList[m_showIndex].gameObject.SetActive(true);
            }
            totalExp += m_equipStrItemList[m_showIndex].Init(m_allEquipList[i]);
            ++m_showIndex;
        }

        // Pads the list to at least 7 visible rows. Padding rows get Init(null), so their m_info
        // is null and later loops that break on a null m_info stop there.
        if (m_showIndex < 7)
        {
            for (int j = m_showIndex; j < 7; ++j)
            {
                if (j >= m_equipStrItemList.Count)
                {
                    EquipStrengthenItem item = PoolManager.instrance.GetResource("EquipStrengthenItem",
                        m_itemTable.transform, LayerMask.NameToLayer("UI")).GetComponent<EquipStrengthenItem>();
                    m_equipStrItemList.Add(item);
                }
                else
                {
                    m_equipStrItemList[j].gameObject.SetActive(true);
                }
                m_equipStrItemList[j].Init(null);


            }
        }

        // endIndex is max(m_showIndex, 7). For example, with 3 filled rows and a pool of 20, rows
        // 3 to 6 stay visible and empty, and rows 7 to 19 are cleared and hidden.
        int endIndex = m_showIndex > 7 ? m_showIndex : 7;
        if (endIndex < m_equipStrItemList.Count)
        {
            int equipListCount = m_equipStrItemList.Count;
            for (int i = endIndex; i < equipListCount; ++i)
            {
                m_equipStrItemList[i].Init(null);
                m_equipStrItemList[i].gameObject.SetActive(false);
            }
        }

        m_itemTable.repositionNow = true;

        int newAttrIdx = 0;


        m_icon.spriteName = info.pic;
        m_quality.spriteName = "quality" + info.quality;
        m_curNameStr.text = info.name;
        m_curNameStr.color = UIManager.instance.getColor(info.quality);
        m_strengNum.text = "+" + UIManager.instance.selectEquipInfo.strengthenLv;
        m_strengthenLvTips.text=string.Empty;
        //提示当前强化已达最大等级
        if (!XMLManager.baseStrengthenDS.HasTemplate(UIManager.instance.selectEquipInfo.strengthenLv+1))
        {
            // No template exists for the next level. The bar is zeroed, both buttons are shown
            // black, the diamond price is 0, and tip 618 is set. A non-empty tip later hides the
            // exp label and makes picking and auto-add refuse.
            m_expSlider.value = 0;
            m_expShowLab.text = "0/0";
            m_strengthenBtn.color = Color.black;
            m_autoAddBtn.color = Color.black;

            m_strengthBtn2.SetInfo(0, 2,needVipLv,0,0);
            ComTool.SetLabel(m_strengthenLvTips, 618);
        }
        else
        {
            T_base_strengthen_Template tip_tpt=XMLManager.GetBaseStrengthenDSTplt(UIManager.instance.selectEquipInfo.strengthenLv+1);
            // The bar shows current exp over the next level's need_stone. For example, exp 30 with
            // need 120 gives 0.25 and "30/120".
            m_expSlider.value = (float)UIManager.instance.selectEquipInfo.exp / tip_tpt.need_stone;
            m_expShowLab.text = UIManager.instance.selectEquipInfo.exp + "/" + tip_tpt.need_stone;
            // The diamond price is the missing exp times the diamond value from
            // GetDiamondAddTrain(313). For example, (120 − 30) = 90 exp times that value.
            float needDiamond=(tip_tpt.need_stone-UIManager.instance.selectEquipInfo.exp)*XMLManager.GetDiamondAddTrain(313).diamond;
            m_strengthBtn2.SetInfo(needDiamond, 2,needVipLv,0,0);
            m_strengthBtn2.SetColor(Color.white);
            // The level cap is player level × MAX_EQUIP_STRENGTHEN_LV_BASE. Below it, the diamond
            // button may show a price.
            if (UIManager.instance.selectEquipInfo.strengthenLv < GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
            {
                useDiamon = true;
            }
            if (UIManager.instance.selectEquipInfo.strengthenLv >= GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
            {
                // At or above the cap, every button is shown black, the diamond price is 0, and
                // tip 619 blocks picking.
                m_strengthenBtn.color = Color.black;
                m_autoAddBtn.color = Color.black;
                m_strengthBtn2.SetColor(Color.black);
                m_strengthBtn2.SetInfo(0, 2, needVipLv, 0, 0);
                ComTool.SetLabel(m_strengthenLvTips, 619);
            }
            else if (m_showIndex == 0)
            {
                // There is no material to pick, so both buttons are shown black.
                m_strengthenBtn.color = Color.black;
                m_autoAddBtn.color = Color.black;
            }
            else
            {
                // Auto-add turns white only if some filled row holds no stones, because
                // AutoAddToStrengthen skips rows with stones. The scan stops at the first empty
                // row.
                m_strengthenBtn.color = Color.white;
                m_autoAddBtn.color = Color.black;
                for (int i = 0; i < m_equipStrItemList.Count;++i )
                {
                    if (m_equipStrItemList[i].m_info == null) break;

                    if (m_equipStrItemList[i].m_info.equipStones.Count == 0)
                    {
                        m_autoAddBtn.color = Color.white;
                        break;
                    }

                }
            }

            // SureToStrengthen stores the uid of the piece it sends. Reopening the page for that
            // same piece clears the uid.
            if (UIManager.equipUp_uid == UIManager.instance.selectEquipInfo.uId)
            {
                UIManager.equipUp_uid = 0;
            }
        }


        // Each value is base + (int)(grow × strengthenLv), parsed with the invariant culture. For
        // example, base "50", grow "2.5" and level 3 give 50 + 7 = 57. Names containing Per, Count
        // or apReduceHurt are shown in tenths as a percent, so 57 becomes "5.7%".
        int count2 = info.attr_name.Count;
        for (int i = 0; i < count2; ++i)
        {
            m_attrItemList[i].gameObject.SetActive(true);
            T_base_fightattrname_Template nameTpt = XMLManager.GetBaseFightattrnameDSTplt(info.attr_name[i]);
            int nString = (int)float.Parse(info.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) + (int)(float.Parse(info.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture) * UIManager.instance.selectEquipInfo.strengthenLv);

            string attrValue = string.Empty;
            if (info.attr_name[i].Contains("Per") || info.attr_name[i].Contains("Count")||info.attr_name[i].Contains("apReduceHurt"))
            {
                attrValue = (nString / 10.0f) + "%";
            }
            else
            {
                attrValue = nString.ToString();
            }
            ComTool.SetReplaceLabel(m_attrItemList[i], 849, new object[] { nameTpt.desc, attrValue });

            m_nextAttrItemList[i].gameObject.SetActive(true);

            // The next-level label starts with the raw number. AddStrengthenItem later overwrites
            // it with predicted values or copies the current labels into it.
            ComTool.SetReplaceLabel(m_nextAttrItemList[i], 849, new object[] { nameTpt.desc, nString});

            ++newAttrIdx;
        }
        // Combat power goes into the slot right after the last attribute, using content entry 919.
        m_attrItemList[newAttrIdx].gameObject.SetActive(true);
        m_nextAttrItemList[newAttrIdx].gameObject.SetActive(true);
        ComTool.SetReplaceLabel(m_attrItemList[newAttrIdx], 919, new object[]{UIManager.instance.selectEquipInfo.combatPower});
        ComTool.SetReplaceLabel(m_nextAttrItemList[newAttrIdx], 919, new object[] { UIManager.instance.selectEquipInfo.combatPower });
        ++newAttrIdx;

        if (newAttrIdx < m_attrItemList.Count)
        {
            int attrItemCpunt = m_attrItemList.Count;
            for (int i = newAttrIdx; i < attrItemCpunt; ++i)
            {
                m_attrItemList[i].gameObject.SetActive(false);
                 m_nextAttrItemList[i].gameObject.SetActive(false);
            }
        }

        // Whenever a tip is shown, the exp label is hidden.
        if (!string.IsNullOrEmpty(m_strengthenLvTips.text))
        {
            m_expShowLab.enabled=false;
        }
        else
        {
            m_expShowLab.enabled = true;
        }

        // Each stone on the piece lights one slot with the sprite "common_gem_" plus the item's
        // pic_id. Remaining slots are disabled.
        for (int i = 0; i < m_stones.Count;++i )
        {
            if(i < UIManager.instance.selectEquipInfo.equipStones.Count)
            {
                m_stones[i].enabled = true;
                m_stones[i].spriteName = "common_gem_" + XMLManager.GetBaseItemSDTplt(UIManager.instance.selectEquipInfo.equipStones[i].id).pic_id;
            }
            else
            {
                m_stones[i].enabled = false;
            }
        }
    }

    void ResetPoisition()
    {
        // Runs after the table finishes its layout. With fewer than 7 filled rows scrolling is
        // turned off, and culling resumes and recollects the now-placed children.
        m_scrollView.ResetPosition();
        if (m_showIndex < 7)
        {
            m_scrollView.enabled = false;
        }
        m_itemTable.GetComponent<UICullContent>().working = true;
        m_itemTable.GetComponent<UICullContent>().CollectChild();
    }

    void DoStrengthen(GameObject obj)
    {
        // Marks the normal button so that SureToStrengthen sends 0 and keeps its empty-selection
        // message.
        isDiamondBtn = false;
        if (UIManager.instance.selectEquipInfo == null)
        {
            return;
        }

        if (m_showIndex==0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(943));
            return;
        }
        int count = m_addEquipUidList.Count;
        // If any picked material has quality 3 or higher, strengthen level 0 and shield 0,
        // confirmation 1197 is shown and SureToStrengthen runs only from its callback. Otherwise
        // the request goes out directly.
        for (int i = 0; i < count; ++i )
        {
            if (GameManager.equipList.ContainsKey(m_addEquipUidList[i]))
            {
                T_base_equip_Template baseEquip=XMLManager.GetBaseEquipDSTplt(GameManager.equipList[m_addEquipUidList[i]].id);
                if (baseEquip.quality >= 3 && GameManager.equipList[m_addEquipUidList[i]].strengthenLv == 0 && baseEquip.shield == 0)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1197),
                                                 new System.Action(SureToStrengthen), string.Empty, string.Empty, string.Empty, true);
                    return;
                }
            }

        }
        SureToStrengthen();
    }


    void DoStrengthen2(GameObject obj)
    {
        // Unlike DoStrengthen, this does not require material rows, and its confirmation check
        // does not look at shield.
        isDiamondBtn = true;
        if (UIManager.instance.selectEquipInfo == null)
        {
            return;
        }

        int count = m_addEquipUidList.Count;
        for (int i = 0; i < count; ++i)
        {
            if (GameManager.equipList.ContainsKey(m_addEquipUidList[i]))
            {
                if (XMLManager.GetBaseEquipDSTplt(GameManager.equipList[m_addEquipUidList[i]].id).quality >= 3
                            && GameManager.equipList[m_addEquipUidList[i]].strengthenLv == 0)
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1197),
                                                 new System.Action(SureToStrengthen), string.Empty, string.Empty, string.Empty, true);
                    return;
                }
            }

        }
        SureToStrengthen();
    }

    void SureToStrengthen()
    {
        // Halts the bar animation before its state is overwritten.
        this.StopCoroutine("StartCountTime");
        // GetExpAddLv also refreshes the exp text, the tip and the gold text, which the following
        // checks read.
        lastLv = UIManager.instance.selectEquipInfo.strengthenLv + GetExpAddLv();
        // When the selection gives no level, the gold baseline is retaken from the bar's current
        // exp.
        if (lastLv == UIManager.instance.selectEquipInfo.strengthenLv)
        {
            m_firstExp=m_lastExp;
            m_LastEquipLv = UIManager.instance.selectEquipInfo.strengthenLv;
        }
        m_strengNum.text = "+" + lastLv;
        // If gold is due and a next level exists, the bar snaps to the leftover exp instead of
        // animating.
        if (XMLManager.baseStrengthenDS.HasTemplate(lastLv + 1) && int.Parse(m_strengthenMoney.text) > 0)
        {
            m_expShowLab.text = m_newExp + "/" + XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            m_expSlider.value = (float)m_newExp / (float)XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
        }
        m_lastExp = m_newExp;
        Debugger.Log("强化装备", "#ff00ff");
        // With nothing picked, GetExpAddLv has just set the gold text to "0", so the normal button
        // returns here. The diamond button goes on and sends an empty list.
        if (m_addEquipUidList.Count <= 0)
        {
            if(!isDiamondBtn)
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1129));
            if (!isDiamondBtn && int.Parse(m_strengthenMoney.text) <= 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1129));
                return;
            }
        }
        // The server receives a new list built from the uids rather than the field itself.
        List<int> addList = new List<int>();
        int count = m_addEquipUidList.Count;
        for (int i = 0; i < count; ++i)
        {
            addList.Add(m_addEquipUidList[i]);
        }
        TcpSend.RequestEquipStr(UIManager.instance.selectEquipInfo.uId, addList,isDiamondBtn?1:0);
        // During guide path 23, step 8, the game waits for the server reply.
        if (GuideManager.instance != null && GuideManager.instance.pathIndex == 23 && GuideManager.instance.stepIndex == 8)
        {
            GameManager.instrance.isWaitReceive = true;
        }
        // Remembered so that InitPage clears it when it rebuilds for this piece. m_addEquipUidList
        // itself is cleared only by InitPage.
        UIManager.equipUp_uid = UIManager.instance.selectEquipInfo.uId;
        m_addExp = UIManager.instance.selectEquipInfo.exp;
        isDiamondBtn = false;
    }

    void DoCloseUI(GameObject obj)
    {
        // Closing always returns the equipment state to the bag view. The close event with
        // argument 2 is raised unless the parent is named "EquipStrengthenWear".
        GameManager.instrance.equipState = EquipItemState.EquipBagView;
        if (transform.parent.name.CompareTo("EquipStrengthenWear") != 0)
        {
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), 2);
        }
    }
    //如果已经被选中再次选择 则去掉添加
    void AddStrengthenItem(params object[] args)
    {
        // Notifications can arrive while this panel is hidden behind its parent, so they are
        // ignored unless the parent is active.
        if (null == m_parentUI || !m_parentUI.activeSelf)
        {
            return;
        }
        // args holds [0] the EquipInfo, [1] the row GameObject and [2] a bool. AutoAddToStrengthen
        // passes true, and that skips the per-click snapping and clamping.
        EquipStrengthenItem item = ((GameObject)args[1]).GetComponent<EquipStrengthenItem>();
        // This is the gain before the change. The call also refreshes the labels and gold text as
        // a side effect.
        int UpLv = GetExpAddLv();
        EquipInfo info = (EquipInfo)args[0];
        bool isTrue = (bool)args[2];

        // For a single click, any running animation is stopped and the bar snaps to the current
        // prediction, so the new animation starts from a settled value.
        if (!isTrue)
        {
            this.StopCoroutine("StartCountTime");
            lastLv = UIManager.instance.selectEquipInfo.strengthenLv + UpLv;
            m_strengNum.text = "+" + lastLv;
            if (XMLManager.baseStrengthenDS.HasTemplate(lastLv + 1))
            {
                m_expShowLab.text = m_newExp + "/" + XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
                m_expSlider.value = (float)m_newExp / (float)XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            }
            else
            {
                m_expSlider.value = 0.0f;
                m_expShowLab.text = "0/0";
            }

            m_lastExp = m_newExp;
        }

        // Takes the gold baseline on the first pick since the panel was enabled, and again
        // whenever the piece's level has changed.
        if (!m_isbool)
        {
            m_firstExp = m_lastExp;
            m_LastEquipLv = UIManager.instance.selectEquipInfo.strengthenLv;
            m_isbool = true;
        }
        if (m_LastEquipLv != UIManager.instance.selectEquipInfo.strengthenLv)
        {
            m_firstExp = m_lastExp;
            m_LastEquipLv = UIManager.instance.selectEquipInfo.strengthenLv;
        }

        if (!item.SELECT)
        {
            // Refuses when the current cost plus this item's exp × StrengthenNeedMoney exceeds the
            // player's gold. For example, cost 500, exp 40 and price 10 give 900 against 800 gold,
            // so the pick is refused with 635.
            if (int.Parse(m_strengthenMoney.text) + GetEquipExp(GameManager.equipList[info.uId])
                * GameManager.StrengthenNeedMoney > GameManager.uInfo.gold)
            {
                if(!isTrue)
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
                // Also shows 635 when the first row's equipment alone costs more than the player's
                // gold.
                if(m_equipStrItemList.Count>0&&GetEquipExp(GameManager.equipList[m_equipStrItemList[0].m_info.uId])
                * GameManager.StrengthenNeedMoney > GameManager.uInfo.gold)
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
                return;
            }
            // A tip means the maximum level or the cap has been reached, so the tip text is shown
            // and nothing is added.
            if (!string.IsNullOrEmpty(m_strengthenLvTips.text))
            {
                UIManager.instance.CreateFlyText(m_strengthenLvTips.text);
                return;
            }
            // The pick is refused if no level exists beyond the predicted one or the predicted
            // level is already at the cap. Otherwise the uid, its GetEquipExp value and the SELECT
            // flag are added together.
            if (!XMLManager.baseStrengthenDS.HasTemplate(UIManager.instance.selectEquipInfo.strengthenLv + UpLv + 1))
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(618));
            }
            else if (UIManager.instance.selectEquipInfo.strengthenLv + UpLv>=GameManager.uInfo.level*GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(619));
            }
            else
            {
                m_addEquipUidList.Add(info.uId);
                int exp = GetEquipExp(GameManager.equipList[info.uId]);
                m_addExp += exp;
                item.SELECT = true;
            }
           
        }

        else
        {
            // A second click on a selected row removes it and subtracts its exp, which is the
            // toggle the Chinese comment describes.
            if (m_addEquipUidList.Contains(info.uId))
            {
                m_addEquipUidList.Remove(info.uId);
                int exp = GetEquipExp(info);
                m_addExp -= exp;
                item.SELECT = false;
            }
        }
        // Stores the gain from before the change, so that after recomputing, m_UpLv becomes the
        // change in gain.
        if (!isTrue)
        {
            lastLv = UIManager.instance.selectEquipInfo.strengthenLv + UpLv;
            m_UpLv = UpLv;
        }

        UpLv = GetExpAddLv();
        if (!isTrue)
        {
            // Only one boundary is animated. If the gain rose by more than one, for example from 0
            // to 3 at level 5, m_UpLv becomes 1 and lastLv becomes 7, so the bar crosses only from
            // 7 to 8.
            m_UpLv = UpLv - m_UpLv;
            if (m_UpLv > 1)
            {
                m_UpLv = 1;
                lastLv = UIManager.instance.selectEquipInfo.strengthenLv + UpLv - 1;
            }
            else if (m_UpLv < -1)
            {
                // When the gain fell by more than one, the bar starts full at level cur + UpLv + 1
                // and drains down across a single boundary.
                m_UpLv = -1;
                lastLv = UIManager.instance.selectEquipInfo.strengthenLv + UpLv +1;
                m_lastExp = XMLManager.GetBaseStrengthenDSTplt(lastLv).need_stone;
                m_nextExp = 0;
            }

            m_strengNum.text = "+" + lastLv;
        }


        // The diamond button is disabled once materials predict a level. It is re-enabled only
        // when a deselect brings the gain back to 0.
        if (UpLv > 0 && item.SELECT)
        {
            m_strengthBtn2.SetColor(Color.black);
            m_strengthBtn2.SetInfo(0, 2, needVipLv, 0, 0);
            useDiamon = false;
        }
        else if (UpLv == 0 && !item.SELECT)
        {
            m_strengthBtn2.SetColor(Color.white);
            useDiamon = true;
        }
        //计算升级后的属性
        if (UpLv > 0)
        {
            //使用升级后属性拼接
            T_base_equip_Template info2 = XMLManager.GetBaseEquipDSTplt(UIManager.instance.selectEquipInfo.id);
            // Next-level values use the same formula at strengthenLv + UpLv, colored [34B9FF].
            // Combat power sums AttributeValue.GetCombatPower for each attribute plus add_power
            // for each stone that has a stone template.
            int count = info2.attr_base_value.Count;
            int newAttrIdx = 0;
            int combatPower = 0;
            for (int i = 0; i < count; ++i)
            {
                T_base_fightattrname_Template nameTpt = XMLManager.GetBaseFightattrnameDSTplt(info2.attr_name[i]);
                int nString = (int)float.Parse(info2.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture) + (int)(float.Parse(info2.attr_strengthen_grow[i], System.Globalization.CultureInfo.InvariantCulture) * (UIManager.instance.selectEquipInfo.strengthenLv + UpLv));

                string attrValue = string.Empty;
                if (info2.attr_name[i].Contains("Per") || info2.attr_name[i].Contains("Count") || info2.attr_name[i].Contains("apReduceHurt"))
                {
                    attrValue = (nString / 10.0f) + "%";
                }
                else
                {
                    attrValue = nString.ToString();
                }
                ComTool.SetReplaceLabel(m_nextAttrItemList[i], 849, new object[] { nameTpt.desc, "[34B9FF]" + attrValue});
                combatPower+=AttributeValue.GetCombatPower(info2.attr_name[i],nString);
                ++newAttrIdx;
            }
            if (UIManager.instance.selectEquipInfo.equipStones.Count > 0)
            {
                for (int i = 0; i < UIManager.instance.selectEquipInfo.equipStones.Count; ++i)
                {
                    if (XMLManager.baseStone.HasTemplate(UIManager.instance.selectEquipInfo.equipStones[i].id))
                    {
                        combatPower += XMLManager.GetBaseStone(UIManager.instance.selectEquipInfo.equipStones[i].id).add_power;
                    }
                
                }
            }
            ComTool.SetReplaceLabel(m_nextAttrItemList[newAttrIdx], 919, new object[] { "[34B9FF]" +combatPower});
            ++newAttrIdx;
        }
        else
        {
            // With no predicted level, the next-level labels simply mirror the current ones.
            int nextAttrItemCount = m_nextAttrItemList.Count;
            for (int i = 0; i < nextAttrItemCount; ++i)
            {
                m_nextAttrItemList[i].text = m_attrItemList[i].text;
            }
        }

        // The target defaults to the leftover exp. For a single click that gains a level, the
        // target is the full bar of lastLv + 1, so StartCountTime fills it and then steps up. A
        // loss targets 0.
        m_nextExp = m_newExp;
        if (!isTrue)
        {
            if (m_UpLv > 0)
            {
                m_nextExp = XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            }
            else if (m_UpLv < 0)
            {
                m_nextExp = 0;
            }
        }
        // StopCoroutine with a string stops only coroutines started with the same string, which
        // matches how this method and StartCountTime start it.
        this.StopCoroutine("StartCountTime");
        this.StartCoroutine("StartCountTime");

        // Auto-add is shown black once a level is predicted. Otherwise it is white only if a
        // filled row has no stones.
        if (UpLv >= 1)
        {
            m_autoAddBtn.color = Color.black;
        }
        else
        {
            m_autoAddBtn.color = Color.black;
            for (int i = 0; i < m_equipStrItemList.Count; ++i)
            {
                if (m_equipStrItemList[i].m_info == null) break;

                if (m_equipStrItemList[i].m_info.equipStones.Count == 0)
                {
                    m_autoAddBtn.color = Color.white;
                    break;
                }

            }
        }
        if (!string.IsNullOrEmpty(m_strengthenLvTips.text))
        {
            m_expShowLab.enabled=false;
        }
        else
        {
            m_expShowLab.enabled = true;
        }
    }

    void ShowStrengthenEffect(params object[] args)
    {
        // Any pending removal is cancelled and the current effect recycled first, so at most one
        // effect is attached to the icon.
        this.CancelInvoke("RemoveEffect");
        RemoveEffect();
        m_effect = PoolManager.instrance.GetResource("FX_QiangHua_sj", m_icon.transform, LayerMask.NameToLayer("UI"));
        UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(982));
        // The effect is recycled after 1.5 seconds unless another success restarts the timer.
        this.Invoke("RemoveEffect", 1.5f);
    }

    void RemoveEffect()
    {
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect);
            m_effect = null;
        }
    }
    /// <summary>
    /// 一键添加材料
    /// </summary>
    /// <param name="obj"></param>
    void AutoAddToStrengthen(GameObject obj)
    {
        // Nothing is added once the current selection already predicts a level.
        if (GetExpAddLv() >= 1)
        {
            return;
        }
        if (XMLManager.baseStrengthenDS.HasTemplate(lastLv + 1))
        {
            m_expShowLab.text = m_newExp + "/" + XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
        }
        else
        {
            m_expShowLab.text = "0/0";
        }
        if (m_showIndex == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(943));
            return;
        }
        if (!XMLManager.baseStrengthenDS.HasTemplate(UIManager.instance.selectEquipInfo.strengthenLv+1))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(618));
            return;
        }
        if (!string.IsNullOrEmpty(m_strengthenLvTips.text))
        {
            UIManager.instance.CreateFlyText(m_strengthenLvTips.text);
            return;
        }
        int count = m_equipStrItemList.Count;
        // The animation restarts from the settled leftover exp at the piece's real level.
        m_lastExp = m_newExp;
        lastLv = UIManager.instance.selectEquipInfo.strengthenLv;
        this.StopCoroutine("StartCountTime");
        isOne = false;
        // Adds every filled, unpicked row of type 0 that has no stones. Each add goes through
        // AddStrengthenItem's gold and cap checks with isTrue set, and the loop stops at the first
        // empty padding row.
        for (int i =0;i<count ;++i )
        {
            if (m_equipStrItemList[i].m_info == null) break;

            if (m_equipStrItemList[i].m_info.type == 0 && !m_addEquipUidList.Contains(m_equipStrItemList[i].m_info.uId))
            {
                if (m_equipStrItemList[i].m_info.equipStones.Count > 0)
                {
                    continue;
                }
                else
                {
                    isOne = true;
                    AddStrengthenItem(m_equipStrItemList[i].m_info, m_equipStrItemList[i].gameObject, true);
                }
            }
        }
        // Each AddStrengthenItem call restarted StartCountTime, which reads m_UpLv, m_nextExp and
        // lastLv on its later steps. The total gain is therefore set here and clamped to one
        // boundary, as in AddStrengthenItem.
        m_UpLv = GetExpAddLv();
        if (m_UpLv > 0)
        {
            m_nextExp = XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            if (m_UpLv > 1)
            {
                m_UpLv = 1;
                lastLv = UIManager.instance.selectEquipInfo.strengthenLv + GetExpAddLv() - 1;
            }else if(m_addEquipUidList.Count==1&&isOne&&lastLv<2)
            {
                lastLv=1;
            }
        }

        m_strengNum.text = "+" + lastLv;

        if (m_UpLv >= 1)
        {
            m_autoAddBtn.color = Color.black;
        }
        else
        {
            m_autoAddBtn.color = Color.black;
            for (int i = 0; i < m_equipStrItemList.Count; ++i)
            {
                if (m_equipStrItemList[i].m_info == null) break;

                if (m_equipStrItemList[i].m_info.equipStones.Count == 0)
                {
                    m_autoAddBtn.color = Color.white;
                    break;
                }

            }
        }

    }

    /// <summary>
    /// Returns the exp a piece gives as material: its own exp plus sale_stone of its
    /// strengthen-level template. At level 0 with 0 exp, the base equipment's sale_stone is used
    /// instead. For example, exp 20 at level 3 with sale_stone 100 gives 120, and exp 15 at level 0
    /// gives 15. Null gives 0.
    /// </summary>
    int GetEquipExp(EquipInfo info)
    {
        int exp = 0;
        if (null != info)
        {
            exp += info.exp;
            if (info.strengthenLv > 0)
            {
                T_base_strengthen_Template strengthenInfo = XMLManager.GetBaseStrengthenDSTplt(info.strengthenLv);
                exp += strengthenInfo.sale_stone;
            }
            else if(exp==0)
            {
                T_base_equip_Template baseInfo = XMLManager.GetBaseEquipDSTplt(info.id);
                exp = baseInfo.sale_stone;
            }
        }
        return exp;
    }
    /// <summary>
    /// 根据找起来的升级 显示进度条样式
    /// </summary>
    /// <returns></returns>
    int GetExpAddLv()
    {
        // Spends m_addExp on successive need_stone values from the next level up to DataSet.Count
        // while the level is within the cap. For example, 250 exp against needs of 100, 120 and
        // 150 crosses two levels and leaves 30, so it returns 2 and m_newExp is 30.
        int lv = 0;
        int lastExp = m_addExp;
        // beiday is never changed, so the single-item branch below always measures against the
        // level right after the current one.
        int beiday = 0;
        int tempexp = m_addExp;
        int strengthenDSCount = XMLManager.baseStrengthenDS.DataSet.Count;
        for (int i = UIManager.instance.selectEquipInfo.strengthenLv + 1; i <= strengthenDSCount; ++i)
        {
            if (XMLManager.baseStrengthenDS.HasTemplate(i))
            {
                int nextExp = XMLManager.GetBaseStrengthenDSTplt(i).need_stone;

                if (lastExp >= nextExp && i <= GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
                {
                    lastExp -= nextExp;
                    ++lv;
                }
                else
                {
                    // When the cap stops the walk with more exp than needed, the remainder is
                    // shown as need − 1 so the bar never looks full. For example, 500 against 150
                    // shows 149.
                    lastExp = lastExp > nextExp ? nextExp - 1 : lastExp;
                    break;
                }
            }
            else
            {
                break;
            }
        }
        // m_newExp and the exp text are written only if a level exists after the predicted one.
        // Otherwise the bar reads "0/0" and tip 618 is set, which AddStrengthenItem then treats as
        // a refusal.
        if (XMLManager.baseStrengthenDS.HasTemplate(UIManager.instance.selectEquipInfo.strengthenLv + lv + 1))
        {
            m_newExp=lastExp;
            // An exact level-up leaves 0, so the label shows the just-finished level's full need
            // instead.
            if(lv>=1&&lastExp==0)
            {
                lastExp=XMLManager.GetBaseStrengthenDSTplt(UIManager.instance.selectEquipInfo.strengthenLv + lv).need_stone;
            }
            if (m_addEquipUidList.Count == 1 && isOne && lastLv < 2)
            {
                m_expSlider.value = (float)tempexp / (float)XMLManager.GetBaseStrengthenDSTplt(UIManager.instance.selectEquipInfo.strengthenLv + beiday + 1).need_stone;
                m_expShowLab.text = tempexp + "/" + XMLManager.GetBaseStrengthenDSTplt(UIManager.instance.selectEquipInfo.strengthenLv + beiday + 1).need_stone;
            }
            else
            {
                m_expShowLab.text = lastExp + "/" + XMLManager.GetBaseStrengthenDSTplt(UIManager.instance.selectEquipInfo.strengthenLv + lv + 1).need_stone;
            }

            // Sets tip 619 when the predicted level reaches the cap, and clears the tip otherwise.
            if (UIManager.instance.selectEquipInfo.strengthenLv+lv >= GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
            {
                ComTool.SetLabel(m_strengthenLvTips, 619);
            }
            else
            {
                m_strengthenLvTips.text = string.Empty;
            }
        }
        else
        {
            m_newExp = 0;
            m_expShowLab.text = "0/0";
            ComTool.SetLabel(m_strengthenLvTips, 618);
        }

        if (m_addEquipUidList.Count <= 0)
        {
            m_strengthenMoney.text = "0";
        }
        else
        {
            int sum=0;
            int k=0;
            // Adds the needs of every level up to the cap, plus the level after the cap when the
            // cap level is below 160. The baseline and 1 are then subtracted, giving the most exp
            // that can be charged.
            for (int i = UIManager.instance.selectEquipInfo.strengthenLv + 1; i <= strengthenDSCount; ++i)
            {
                if (XMLManager.baseStrengthenDS.HasTemplate(i))
                {
                    int nextExp = XMLManager.GetBaseStrengthenDSTplt(i).need_stone;

                    if (i <= GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
                    {
                        sum += nextExp;
                    }
                    if (i == GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE)
                    {
                        if (i < 160)
                        {
                            k = XMLManager.GetBaseStrengthenDSTplt(i + 1).need_stone;
                            sum += k;
                        }
                    }

                }
            }
  
            sum = sum - m_firstExp-1;
            // Gold is (m_addExp − m_firstExp) × StrengthenNeedMoney, capped by that sum once the
            // cap is reached. For example, baseline 30, total 130 and price 10 give 1000.
            if (UIManager.instance.selectEquipInfo.strengthenLv + lv >= GameManager.uInfo.level * GlobelManager.MAX_EQUIP_STRENGTHEN_LV_BASE && sum < m_addExp - m_firstExp)
            {
                m_strengthenMoney.text = (sum*GameManager.StrengthenNeedMoney).ToString();
            }
            else
            {
                m_strengthenMoney.text = ((m_addExp - m_firstExp) * GameManager.StrengthenNeedMoney).ToString();
            }
        
        }
        return lv;
    }

    IEnumerator StartCountTime()
    {
        // The step is a twentieth of the distance with a minimum of 1, so for example 0 to 120
        // moves 6 per step.
        int add = Mathf.Abs(m_lastExp - m_nextExp) / 20;
        add = add > 1 ? add : 1;
        int need_Stones = 0;
        while (m_lastExp != m_nextExp)
        {
            if (m_lastExp < m_nextExp)
            {
                m_lastExp += add;
                if (m_lastExp > m_nextExp)
                {
                    m_lastExp = m_nextExp;
                }
            }
            else
            {
                m_lastExp -= add;
                if (m_lastExp < 0)
                {
                    m_lastExp = 0;
                }
            }
            // The denominator is always the level after lastLv, which the boundary steps below
            // advance or rewind.
            need_Stones = XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            m_expShowLab.text = m_lastExp + "/" + need_Stones;
            m_expSlider.value = (float)m_lastExp / (float)XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
            // A tiny wait, so steps resume on the next frames.
            yield return new WaitForSeconds(Time.deltaTime*0.01f);
        }
        // Once settled with no boundary pending, the diamond price is recalculated from the exp
        // still missing.
        if (useDiamon && m_UpLv==0 && need_Stones!=0)
        {
            m_strengthBtn2.SetInfo((need_Stones - m_lastExp) * XMLManager.GetDiamondAddTrain(313).diamond, 2, needVipLv, 0, 0);
        }
        // Upward crossing: the bar restarts empty one level higher. On the last boundary it
        // animates to the leftover exp, or shows that level's full bar when the leftover is 0.
        // Otherwise it targets the next full bar.
        if (m_UpLv > 0)
        {
            --m_UpLv;
            ++lastLv;
            m_lastExp = 0;
            if (m_UpLv == 0)
            {
                if (m_newExp == 0)
                {
                    m_lastExp = XMLManager.GetBaseStrengthenDSTplt(lastLv).need_stone;
                    m_nextExp = m_lastExp;
                    m_expShowLab.text = m_lastExp + "/" + m_nextExp;
                    m_expSlider.value = 1;
                }
                else
                {
                    m_nextExp = m_newExp;
                    if (XMLManager.baseStrengthenDS.HasTemplate(lastLv + 1))
                    {
                        m_expShowLab.text = "0/" + XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
                    }
                    else
                    {
                        m_expShowLab.text = "0/0";
                    }
                    m_expSlider.value = 0;
                }
                this.StartCoroutine("StartCountTime");
            }
            else if (XMLManager.baseStrengthenDS.HasTemplate(lastLv + 1))
            {
                m_nextExp = XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone; 
                this.StartCoroutine("StartCountTime");
            }
            else
            {
                m_nextExp = 0;
            }
        }
        else if (m_UpLv < 0)
        {
            // Downward crossing: the bar starts full one level lower and drains to the leftover
            // exp on the last boundary, or to 0 before further boundaries.
            ++m_UpLv;
            --lastLv;
            m_lastExp = XMLManager.GetBaseStrengthenDSTplt(lastLv+1).need_stone;
            if (m_UpLv == 0)
            {
                
                    m_nextExp = m_newExp;                  
               
                m_expShowLab.text = XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone + "/" + XMLManager.GetBaseStrengthenDSTplt(lastLv + 1).need_stone;
                m_expSlider.value = 1;
                this.StartCoroutine("StartCountTime");
            }
            else
            {
                m_expSlider.value = 1;
                m_nextExp = 0;
                this.StartCoroutine("StartCountTime");
            }
        }
        // With two picks added by auto-add while still at level 0, the label shows +1.
        if (m_addEquipUidList.Count == 2 && isOne && lastLv == 0)
        {
            m_strengNum.text = "+" + 1;
        }
        else
        {
            m_strengNum.text = "+" + lastLv;
        }
    }
}
