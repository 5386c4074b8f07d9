/*
 * Runs the inventory screen. It lists pooled item cells for the chosen category tab, shows details
 * for the selected item, and swaps between the general, use/sell, compound, gem and recoin
 * sub-panels. Items in GameManager.bagItemDic are grouped by template page_type into
 * UIManager.instance.m_bagItemTypeDic. BagModel then splits a group into numbered lines in
 * m_equipInfoDic, and cells are laid out on a 5-column grid. CheckItem loads and drops lines as
 * the scroll bar moves. The methods share state: the current tab (its object name parsed as an
 * int), the selected item, the refresh flag and recoin mode. Awake wires the children, OnEnable
 * subscribes the notify handlers, InitPage opens tab 0, RefreshPage rebuilds in place, and
 * OnDisable resets everything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto;
using selvavel.proto.message;


public class BagView : View
{
    /// <summary>
    /// 展示临时物体
    /// </summary>
    private GameObject m_obj;
    /// <summary>
    /// Selected item's data. ShowInfoData sets it, and RefreshPage and SetOrCreateItem swap it when
    /// the bag changes. When it is null after a rebuild, CreateBagItem closes the item message
    /// panel.
    /// </summary>
    private BagItemInfo m_lastSelectInfo;
    /// <summary>
    /// 物品父项
    /// </summary>
    private Transform m_BagItemParent;
    /// <summary>
    /// 物品图标
    /// </summary>
    private UISprite m_ItemIcon;
    /// <summary>
    /// 物品品质
    /// </summary>
    private UISprite m_ItemQuality;
    /// <summary>
    /// 宠物头像
    /// </summary>
    private UISprite m_ItemHeroIcon;
    /// <summary>
    /// 物品名
    /// </summary>
    private UILabel m_ItemName;
    /// <summary>
    /// 物品数
    /// </summary>
    private UILabel m_ItemNum;
    /// <summary>
    /// 属性拥有描述
    /// </summary>
    private UILabel m_ItemCompDesc;
    /// <summary>
    /// 无物品显示
    /// </summary>
    private UILabel m_noItemTips;
    /// <summary>
    /// 普通显示面板
    /// </summary>
    private BagGeneral m_general;
    /// <summary>
    /// 物品处理面板(使用)
    /// </summary>
    private BagItemHandle m_handleItem;
    /// <summary>
    /// 合成面板
    /// </summary>
    private BagCompound m_bagCompound;
    /// <summary>
    /// 宝石合成面板
    /// </summary>
    private BagStoneHandle m_StoneCompound;
    /// <summary>
    /// 奖励回溯面板
    /// </summary>
    private BagRecoinPanel m_Recoin;
    /// <summary>
    /// 宝石一键摘除按钮
    /// </summary>
    private GameObject m_takeOffStoneBtn;
    /// <summary>
    /// 宝石一键合成按钮
    /// </summary>
    private UISprite m_OneKeyConStoneBtn;
    /// <summary>
    /// 恢复按钮
    /// </summary>
    private UISprite m_recoinBtn;
    /// <summary>
    /// 道具信息
    /// </summary>
    private List<BagItem> m_ItemList = new List<BagItem>();
    /// <summary>
    /// 是否初始化数据
    /// </summary>
    private bool m_isInitData = true;
    /// <summary>
    /// 物品信息面板
    /// </summary>
    private GameObject m_ItemMessagePanel;
    /// <summary>
    /// 掉落提示对象
    /// </summary>
    private GameObject m_dropTipsObj;
    /// <summary>
    /// 更新数据页面
    /// </summary>
    private bool m_updateData = false;
    /// <summary>
    /// 是否开启技能书-回溯
    /// </summary>
    [HideInInspector]
    public bool m_isOpenRecoin = false;
    /// <summary>
    /// 上一个显示的面板
    /// </summary>
    private GameObject m_lastPanel;
    /// <summary>
    /// Count of grid cells placed so far, which is also the grid slot of the next cell. A slot maps
    /// to x = 160 * (slot % 5) and y = -176 * (slot / 5); slot 7 gives (320, -176). Scrolling is
    /// enabled only when this is 20 or more.
    /// </summary>
    private int m_showIndex = 0;

    /// <summary>
    /// Grid slot of the first cell currently built. CheckItem raises it by 20 when paging down and
    /// lowers it by 5 per line when paging up. CreateBagItem resets it to 0 except during a
    /// refresh, so a refresh keeps the scrolled window.
    /// </summary>
    private int m_headIndex = 0;

    /// <summary>
    /// Used only to split an item list into numbered lines in m_equipInfoDic through SortEuqipInfo.
    /// </summary>
    private BagModel m_model;
    /// <summary>
    /// 装备列表
    /// </summary>
    Dictionary<int, List<BagItemInfo>> m_equipInfoDic = new Dictionary<int, List<BagItemInfo>>();

    /// <summary>
    /// Lines of five that are filled up to m_showIndex; 12 cells give (12 - 1) / 5 + 1 = 3.
    /// CheckItem compares it with m_equipInfoDic.Count to know whether more lines remain below.
    /// </summary>
    private int m_showLine = 0;

    /// <summary>
    /// 上次选择标签
    /// </summary>
    private GameObject m_lastTagObj;
    /// <summary>
    /// 默认标签对象
    /// </summary>
    private GameObject m_defaultTag;
    /// <summary>
    /// 背包界面入口可领红点
    /// </summary>
    private GameObject m_BagIndexRedPoint;
    /// <summary>
    /// Red dot on the one-key gem compound button. It ends up shown only while that button is
    /// visible and the player's isCanOneKeyCompStone flag is 1.
    /// </summary>
    private GameObject m_oneKeyCompundRedPoint;

    /// <summary>
    /// 动画遮罩
    /// </summary>
    private GameObject m_animMask;
    /// <summary>
    /// 宝石合成红点
    /// </summary>
    private UISprite m_compoundRedPoint;

    /// <summary>
    /// Red dot on tab 4. ShowTag turns it on when any page-4 item has use_fun 2, 4, 5, 7 or 13.
    /// </summary>
    private GameObject m_commonRedPoint;

    /// <summary>
    /// 标签默认显示
    /// </summary>
    public int m_gemState;

    /// <summary>
    /// Player level needed for gem compounding, read in Awake from the first config value. It gates
    /// the gem red dots and OnCompAllStones.
    /// </summary>
    private int GemSynthesisOpenLv = 0;

    /// <summary>
    /// Set by CheckHasCompound when page 6 holds a stack of at least two gems below stone level 10
    /// and the player meets GemSynthesisOpenLv.
    /// </summary>
    private bool hasCom = false;

    /// <summary>
    /// 回溯选中的物品及数量
    /// </summary>
    public Dictionary<BagItem, int> selectBooks = new Dictionary<BagItem, int>();
    /// <summary>
    /// 回溯选中的物品uid及数量
    /// </summary>
    public Dictionary<int, int> selectBookInfo = new Dictionary<int, int>();

    public BagView()
    { }

    /// <summary>
    /// Builds the model and child references before any handler can run. The gem level is read from
    /// the first entry of the config value list.
    /// </summary>
    void Awake()
    {
        m_model = new BagModel();
        InitBagPanel();
        GemSynthesisOpenLv = XMLManager.GetBaseConfigDSTplt("GemSynthesisOpenLv").config_value[0];
    }

    /// <summary>
    /// Handlers are registered under the enum member's name string, and each receives its payload
    /// as an object array.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), DoShowMessage);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagShowItemMsg), ShowItemMessage);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagLotteryTip), SetGetLotteryTip);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagSkillBook), SelectSkillBook);
    }

    /// <summary>
    /// After OnDisable, m_lastTagObj is null, so ShowTag's same-tab early return cannot skip this
    /// first display. The tab 5 dot mirrors the shared BtnEnerBg red-point state.
    /// </summary>
    public override void InitPage()
    {
        ShowTag(m_defaultTag);
        m_compoundRedPoint.enabled = GameManager.instrance.redPointState[BtnTipStyle.BtnEnerBg];
    }

    /// <summary>
    /// Returns the view to its first-open state. m_isInitData set to true makes the next ShowTag
    /// build without the fade animation. DoShowMessage runs before m_lastTagObj is cleared because
    /// it parses that tab's name.
    /// </summary>
    void OnDisable()
    {
        m_isInitData = true;
        DoShowMessage(BagItemShowType.BagShowGeneral);
        m_lastSelectInfo = null;
        m_updateData = false;
        m_isOpenRecoin = false;
        ClearSelect();
        selectBookInfo.Clear();

        // The tab button is re-enabled and forgotten, so the tab can be clicked after reopening
        // and InitPage's ShowTag runs in full.
        if (null != m_lastTagObj)
        {
            m_lastTagObj.GetComponent<UIButton>().isEnabled = true;
            m_lastTagObj.GetComponent<UISprite>().MakePixelPerfect();
            m_lastTagObj = null;
        }
        // Cells go back to PoolManager rather than being destroyed, so a later build can take them
        // again through GetResource.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            PoolManager.instrance.RecycleResource(m_ItemList[i].gameObject);
        }
        m_ItemList.Clear();
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), DoShowMessage);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagShowItemMsg), ShowItemMessage);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagLotteryTip), SetGetLotteryTip);
    }


    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="args"></param>
    public override void RefreshPage(params object[] args)
    {
        // Marks the coming ShowTag as a refresh. ShowTag then bypasses its same-tab return, keeps
        // the selection, skips the fade and builds no new cells in SetOrCreateItem.
        m_updateData = true;
        if (args.Length > 0)
        {
            // args[0] must be the bag update message. With no args, the page is only rebuilt on
            // the current tab.
            ResUdpateBagItemMsg msg = (ResUdpateBagItemMsg)args[0];
            // One object is reused across the loop, so afterwards it holds only the last message
            // entry. If the entries are A with num 3 and then B with num 0, the checks below see
            // B.
            BagItemInfo info = new BagItemInfo();
            foreach (BagItemMsg r_info in msg.bagItemList)
            {
                // Any entry matching the selected uId updates the selected stack count in place,
                // before the selection decision below.
                if (null!=m_lastSelectInfo&&r_info.uId == m_lastSelectInfo.uId)
                {
                    m_lastSelectInfo.num = r_info.num;
                }
                info.uId = r_info.uId;
                info.id = r_info.id;
                info.num = r_info.num;
                info.type = r_info.type;
            }
            // On tabs "0" and "6" with m_gemState nonzero, the selection moves to the updated item
            // only if that uId is still in the bag. m_lastTagObj must already be set here.
            if ((m_lastTagObj.name.Equals("0") || m_lastTagObj.name.Equals("6")) && m_gemState != 0)//状态为"打开宝石背包"时才更新已选择的物品数据
            {
                if (GameManager.bagItemDic.ContainsKey(info.uId))
                {
                    m_lastSelectInfo = info;
                }
            }
            else
            {
                // Otherwise there are four cases. With no selection, take the updated item. If the
                // selected item has left the bag, take the updated item when it is still present,
                // else clear. If it is the same uId, take the fresh data. If another item dropped
                // to 0, reload the selected item from bagItemDic.
                if (null == m_lastSelectInfo)
                {
                    m_lastSelectInfo = info;
                }
                else if(!GameManager.bagItemDic.ContainsKey(m_lastSelectInfo.uId))
                {
                    if (GameManager.bagItemDic.ContainsKey(info.uId))
                    {
                        m_lastSelectInfo = info;
                    }
                    else
                    {
                        m_lastSelectInfo = null;
                    }
                }
                else if (info.uId == m_lastSelectInfo.uId)
                {
                    m_lastSelectInfo = info;
                }
                else if (info.uId != m_lastSelectInfo.uId && info.num == 0)
                {
                    m_lastSelectInfo = GameManager.bagItemDic[m_lastSelectInfo.uId];
                }
            }
        }
        // Rebuilds the same tab. The refresh flag set above keeps this from returning early.
        ShowTag(m_lastTagObj);

        // The button is visible only on tab 6. It is tinted white with its dot when the server
        // flag is 1, and black without the dot otherwise.
        if (GameManager.uInfo.isCanOneKeyCompStone == 1 && m_OneKeyConStoneBtn.gameObject.activeSelf)
        {
            m_OneKeyConStoneBtn.color = Color.white;
            m_oneKeyCompundRedPoint.SetActive(true);
        }
        else
        {
            m_OneKeyConStoneBtn.color = Color.black;
            m_oneKeyCompundRedPoint.SetActive(false);
        }
    }

    /// <summary>
    /// 显示页签
    /// </summary>
    /// <param name="go"></param>
    public void ShowTag(GameObject go)
    {
        // Tab objects are named "0" to "7", and each click passes the tab itself. Re-clicking the
        // current tab does nothing unless a refresh is pending.
        if (m_lastTagObj == go && !m_updateData)
        {
            return;
        }
        if (!m_updateData)
        {
            // A user tab switch drops the selection, so the build selects the new list's first
            // cell.
            m_lastSelectInfo = null;
        }

        // SetOrCreateItem refills the line map for the tab being built.
        m_equipInfoDic.Clear();

        // Opening tab 5 clears the shared gem compound red dot and its sprite.
        if (int.Parse(go.name) == 5)
        {
            GameManager.instrance.redPointState[BtnTipStyle.BtnEnerBg] = false;
            m_compoundRedPoint.enabled = false;
        }
       
        // Tab 7 is the recoin tab. In recoin mode, the item details give way to the recoin panel,
        // which is refreshed with SetInfo(false). Outside recoin mode, the labels are restored and
        // every current cell is deselected.
        if (int.Parse(go.name) == 7)
        {
            if (m_isOpenRecoin)
            {
                m_general.gameObject.SetActive(false);
                m_ItemIcon.gameObject.SetActive(false);
                m_ItemName.gameObject.SetActive(false);
                m_ItemNum.gameObject.SetActive(false);
                m_dropTipsObj.gameObject.SetActive(false);
                m_bagCompound.gameObject.SetActive(false);
                if (!m_ItemMessagePanel.activeSelf)
                {
                    m_ItemMessagePanel.SetActive(true);
                }
                m_Recoin.gameObject.SetActive(true);
                m_Recoin.SetInfo(false);
            }
            else
            {
                m_ItemIcon.gameObject.SetActive(true);
                m_ItemName.gameObject.SetActive(true);
                m_ItemNum.gameObject.SetActive(true);
                m_Recoin.gameObject.SetActive(false);

                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    m_ItemList[i].IsSelect = false;
                }
            }
        }
        else
        {
            m_Recoin.gameObject.SetActive(false);
        }

        // Tabs 0, 1, 2 and 4 bring back a hidden drop tip button. ShowInfoData may hide it again
        // if the selected item has no drop tip.
        if (!m_dropTipsObj.activeSelf)
        {
            if (int.Parse(go.name) == 0 || int.Parse(go.name) == 1 || int.Parse(go.name) == 2 || int.Parse(go.name) == 4)
            {
                m_dropTipsObj.gameObject.SetActive(true);
            }
        }
        // The previous tab becomes clickable again, and the new one is disabled to mark it
        // current. MakePixelPerfect resizes each sprite to its native size.
        if (null != m_lastTagObj)
        {
            m_lastTagObj.GetComponent<UIButton>().isEnabled = true;
            m_lastTagObj.GetComponent<UISprite>().MakePixelPerfect();
        }
        go.GetComponent<UIButton>().isEnabled = false;
        go.GetComponent<UISprite>().MakePixelPerfect();
        m_lastTagObj = go;

        // A user switch after the first display fades the list out and rebuilds it once the fade's
        // duration has passed. A mask blocks input meanwhile. The coroutine is stopped before it
        // restarts, so quick re-clicks do not stack slide-ins. The string names must match the
        // method names.
        if (!m_updateData && !m_isInitData)
        {
            m_BagItemParent.parent.GetComponent<TweenAlpha>().PlayReverse();
            Invoke("CreateBagItem", m_BagItemParent.parent.GetComponent<TweenAlpha>().duration);
            m_animMask.SetActive(true);
            StopCoroutine("DoAnimation");
            StartCoroutine("DoAnimation");
        }
        else
        {
            // First display or refresh: rebuild at once. Only the first display scrolls back to
            // the top; a refresh keeps the scroll position.
            CreateBagItem();
            if (!m_updateData)
            {
                m_BagItemParent.parent.GetComponent<UIScrollView>().enabled = true;
                m_BagItemParent.parent.GetComponent<UIScrollView>().ResetPosition();
            }
            m_BagItemParent.parent.GetComponent<UIScrollView>().enabled = m_showIndex >= 20;
        }

        // Both flags are cleared after a build, so later clicks animate and reset the selection.
        m_isInitData = false;
        m_updateData = false;

        CheckHasCompound();

        // Tab 4's dot looks at page 4 only, whatever tab is showing.
        bool com = false;
        //背包界面红点
        if (null != UIManager.instance && UIManager.instance.m_bagItemTypeDic.ContainsKey(4))
        {
            foreach (BagItemInfo info in UIManager.instance.m_bagItemTypeDic[4])
            {
                T_base_item_Template temp = XMLManager.GetBaseItemSDTplt(info.id);
                if (temp.use_fun == 2 || temp.use_fun == 4 || temp.use_fun == 5 || temp.use_fun == 7 || temp.use_fun == 13)
                {
                    com = true;
                    break;
                }
            }
        }
        m_commonRedPoint.SetActive(com);
    }

    private IEnumerator DoAnimation()
    {
        // Waits one slide duration. It then enables scrolling, resets the scroll position and
        // replays the slide and fade-in from the start. The slide's onFinished delegate, set in
        // InitBagPanel, hides the mask.
        yield return new WaitForSeconds(m_BagItemParent.parent.GetComponent<TweenPosition>().duration);
        m_BagItemParent.parent.GetComponent<UIScrollView>().enabled = true;
        m_BagItemParent.parent.GetComponent<UIScrollView>().ResetPosition();
        m_BagItemParent.parent.GetComponent<TweenPosition>().ResetToBeginning();
        m_BagItemParent.parent.GetComponent<TweenPosition>().PlayForward();
        m_BagItemParent.parent.GetComponent<TweenAlpha>().PlayForward();
    }

    /// <summary>
    /// 显示选择物品信息
    /// </summary>
    private void ShowItemMessage(params object[] args)
    {
        // Reached from the BagShowItemMsg notification and from direct calls. A null cell closes
        // the detail panel.
        BagItem item = (BagItem)args[0];
        if (null == item)
        {
            m_ItemMessagePanel.SetActive(false);

            return;
        }

        // Only the first highlighted cell is cleared; the loop stops there, so one highlight at a
        // time is expected.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            if (m_ItemList[i].IsSelect == true)
            {
                m_ItemList[i].IsSelect = false;
                break;
            }
        }

        item.IsSelect = true;

        ShowInfoData(item.info);
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="info"></param>
    private void ShowInfoData(BagItemInfo info)
    {
        // Fills the detail panel from the item template. use_type 5 items are compound materials,
        // and for them the panel shows the target they compound into. Other items show their own
        // icon, name, quality and count.
        m_lastSelectInfo = info;
        m_ItemMessagePanel.SetActive(true);
        T_base_item_Template itemTemplate = XMLManager.GetBaseItemSDTplt(m_lastSelectInfo.id);
        if (itemTemplate.use_type == 5)//物品属性 用于合成的物品
        {
            m_ItemHeroIcon.enabled = false;
            DoShowMessage(BagItemShowType.BagCompound);
            //synthetic_system_o合成表
            T_base_synthetic_systemo_Template o = XMLManager.GetSyntheticSystem(itemTemplate.id);
            // Compound type 1 targets an item, type 2 targets equipment. For equipment, the count
            // label shows the target's combat power and text 836 is placed next to it. Quality 3
            // gives sprite "quality3", or "s_quality3" for equipment of type 7.
            if (o.type == 1)
            {
                T_base_item_Template target = XMLManager.GetBaseItemSDTplt(o.target_id);

                m_ItemIcon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_ItemIcon.spriteName = target.pic_id;

                m_ItemName.text = target.name;
                m_ItemName.color = UIManager.instance.getColor(target.quality);
                m_ItemQuality.spriteName = "quality" + target.quality;
                m_ItemNum.enabled = false;
                m_ItemCompDesc.enabled = false;

            }
            else if (o.type == 2)
            {
                T_base_equip_Template target = XMLManager.GetBaseEquipDSTplt(o.target_id);
                m_ItemIcon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                m_ItemIcon.spriteName = target.pic;

                m_ItemName.text = target.name;
                m_ItemName.color = UIManager.instance.getColor(target.quality);
                m_ItemQuality.spriteName = target.type == 7 ? "s_" + "quality" + target.quality : "quality" + target.quality;
                m_ItemNum.enabled = true;
                m_ItemNum.text = AttributeValue.GetEquipCombatPower(o.target_id).ToString();

                m_ItemCompDesc.enabled = true;
                ComTool.SetLabel(m_ItemCompDesc, 836);
                m_ItemHeroIcon.enabled = false;
            }
        }
        else
        {
            DoShowMessage(BagItemShowType.BagShowGeneral);
            m_ItemIcon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
            m_ItemIcon.spriteName = itemTemplate.pic_id;

            m_ItemName.text = itemTemplate.name;
            m_ItemName.color = UIManager.instance.getColor(itemTemplate.quality);
            m_ItemQuality.spriteName = "quality" + itemTemplate.quality;
            // For use_type 7 items in recoin mode, the count and description labels keep their
            // current state instead of being switched on.
            if (itemTemplate.use_type != 7 || !m_isOpenRecoin)
            {
                m_ItemNum.enabled = true;
            }
            if (itemTemplate.use_type != 7 || !m_isOpenRecoin)
            {
                m_ItemCompDesc.enabled = true;
            }
            
            m_ItemNum.text = m_lastSelectInfo.num.ToString();

            // Gems (use_type 6) light the compound dot when the stack is at least 2 and the player
            // meets GemSynthesisOpenLv.
            if (itemTemplate.use_type == 6)
            {
                m_compoundRedPoint.gameObject.SetActive(m_lastSelectInfo.num >= 2 && GameManager.uInfo.level >= GemSynthesisOpenLv ? true : false);
            }

            ComTool.SetLabel(m_ItemCompDesc, 835);
            // Page 7 items show a hero head named effect_num plus "_h"; effect_num 1002 gives
            // "1002_h".
            if (itemTemplate.page_type == 7)
            {
                if (itemTemplate.use_type != 7 || !m_isOpenRecoin)
                {
                    m_ItemHeroIcon.enabled = true;
                }
                m_ItemHeroIcon.spriteName = itemTemplate.effect_num + "_h";
            }
            else
            {
                m_ItemHeroIcon.enabled = false;
            }
        }

        m_general.DoShow(m_lastSelectInfo);
        // The use button is hidden for type 1 items and for use_fun 11.
        if (m_lastSelectInfo.type == 1 || itemTemplate.use_fun == 11)
        {
            m_general.HideUseBtn(true);
        }
        else
        {
            m_general.HideUseBtn(false);
        }
        // An empty list or a first entry of "0" hides the drop tip. Reaching the else branch
        // already means Count > 0. The tip is shown only outside recoin mode.
        if (itemTemplate.drop_tip.Count == 0 || "0" == itemTemplate.drop_tip[0])
        {
            m_dropTipsObj.SetActive(false);
        }
        else if(itemTemplate.drop_tip[0] != "0" && itemTemplate.drop_tip.Count > 0 && !m_isOpenRecoin)
        {
            m_dropTipsObj.SetActive(true);
        }
        // When the handle panel is in use mode (M_type 1, set by Reset(1)), a usable item sends
        // the view back to the general panel.
        if (itemTemplate.use_type != 0 && m_handleItem.M_type == 1 && !m_isOpenRecoin)
        {
            ActivePanel(m_general.gameObject);
        }
    }

    private void DoShowMessage(params object[] args)
    {        
        // The payload is read as an int and converted to the show type, so both enum and int
        // values work.
        BagItemShowType itemShowType = (BagItemShowType)(int)args[0];
        // Labels are restored except in recoin mode on tab 7, where the recoin panel replaces
        // them.
        if (!m_isOpenRecoin || int.Parse(m_lastTagObj.name) != 7)
        {
            m_ItemIcon.gameObject.SetActive(true);
            m_ItemName.gameObject.SetActive(true);
            m_ItemNum.gameObject.SetActive(true);
        }
        switch (itemShowType)
        {
            // General and compound views go through ActivePanel, which hides the previous panel.
            // Use, sell and gem views are switched on over it without changing m_lastPanel.
            case BagItemShowType.BagShowGeneral://显示通用
                if (!m_isOpenRecoin || int.Parse(m_lastTagObj.name) != 7)
                {
                    ActivePanel(m_general.gameObject);
                }
                break;
            case BagItemShowType.BagShowUse://显示使用
                m_handleItem.gameObject.SetActive(true);
                // Reset(1) puts the handle panel in use mode and Reset(0) in sell mode.
                // CreateBagItem reads this back through M_type during a refresh.
                m_handleItem.Reset(1);
                break;
            case BagItemShowType.BagShowSell://显示出售
                m_handleItem.gameObject.SetActive(true);
                m_handleItem.DoShow(m_lastSelectInfo);
                m_handleItem.Reset(0);
                break;
            case BagItemShowType.BagCompound://显示合成
                ActivePanel(m_bagCompound.gameObject);
                m_bagCompound.Init(m_lastSelectInfo);
                break;
            case BagItemShowType.StoneCompound://宝石合成
                m_StoneCompound.gameObject.SetActive(true);
                m_StoneCompound.DoShow(m_lastSelectInfo);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 初始化背包界面
    /// </summary>
    private void InitBagPanel()
    {
        // Every child is found by a fixed hierarchy path, so renaming a child breaks this lookup
        // when the view wakes.
        m_ItemIcon = transform.FindChild("Panel/ItemMessage/Icon").GetComponent<UISprite>();
        m_ItemName = transform.FindChild("Panel/ItemMessage/Name").GetComponent<UILabel>();
        m_ItemNum = transform.FindChild("Panel/ItemMessage/Num").GetComponent<UILabel>();
        m_ItemCompDesc = m_ItemNum.transform.FindChild("Label").GetComponent<UILabel>();
        m_ItemQuality = m_ItemIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_ItemHeroIcon = m_ItemIcon.transform.FindChild("HeroIcon").GetComponent<UISprite>();
        m_dropTipsObj = transform.FindChild("Panel/ItemMessage/DropTips").gameObject;
        UIEventListener.Get(m_dropTipsObj).onClick = ShowDetail;
        m_BagItemParent = transform.FindChild("Panel/BagList/Table");
        m_general = transform.FindChild("Panel/ItemMessage/BagGeneral").GetComponent<BagGeneral>();
        m_handleItem = transform.FindChild("Panel/ItemMessage/BagItemHandle").GetComponent<BagItemHandle>();
        m_StoneCompound = transform.FindChild("Panel/ItemMessage/StoneSynthesis").GetComponent<BagStoneHandle>();
        m_ItemMessagePanel = transform.FindChild("Panel/ItemMessage").gameObject;
        m_bagCompound = transform.FindChild("Panel/ItemMessage/BagCompound").GetComponent<BagCompound>();
        m_Recoin = transform.FindChild("Panel/ItemMessage/BagRecoin").GetComponent<BagRecoinPanel>();
        m_noItemTips = transform.FindChild("Panel/NoItemTips").GetComponent<UILabel>();
        m_animMask = transform.FindChild("Panel/AnimMask").gameObject;
        m_takeOffStoneBtn = transform.FindChild("Panel/TakeOffStones").gameObject;
        m_oneKeyCompundRedPoint = transform.FindChild("Panel/OneKeyComStones/RedPoint").gameObject;
        m_OneKeyConStoneBtn = transform.FindChild("Panel/OneKeyComStones").GetComponent<UISprite>();
        m_recoinBtn = transform.FindChild("Panel/RecoinBook").GetComponent<UISprite>();

        // When a drag ends, CheckItem loads or drops lines according to the scroll bar position.
        m_BagItemParent.parent.GetComponent<UIScrollView>().onDragFinished = CheckItem;

        m_BagIndexRedPoint = transform.FindChild("Panel/Tag/6/RedPoint").gameObject;
        m_commonRedPoint = transform.FindChild("Panel/Tag/4/RedPoint").gameObject;
        // When the slide-in finishes, the input mask is removed and scrolling is enabled only with
        // 20 or more cells.
        EventDelegate.Add(m_BagItemParent.parent.GetComponent<TweenPosition>().onFinished, delegate 
        {
            m_animMask.SetActive(false);
            m_BagItemParent.parent.GetComponent<UIScrollView>().enabled = m_showIndex >= 20;
        });
        // Eight tabs named 0 to 7 all route clicks to ShowTag with the tab object. Tab 0 is the
        // default, and tab 5 carries the gem compound dot.
        for (int i = 0; i < 8; i++)
        {
            string path = "Panel/Tag/" + i;
            if (i == 0)//默认选中
            {
                m_defaultTag = transform.FindChild(path).gameObject;
            }
            if (i == 5)//宝石合成
            {
                m_compoundRedPoint = transform.FindChild(path+"/RedPoint").GetComponent<UISprite>();
            }
            UIEventListener.Get(transform.FindChild(path).gameObject).onClick = ShowTag;
        }
        // The general panel starts as the active panel, so the first ActivePanel call hides it.
        m_lastPanel = m_general.gameObject;
        UIEventListener.Get(m_takeOffStoneBtn).onClick = DoTakeOffStones;
        UIEventListener.Get(m_OneKeyConStoneBtn.gameObject).onClick = OnCompAllStones;
        UIEventListener.Get(m_recoinBtn.gameObject).onClick = DoRecoinBook;
    }
    /// <summary>
    /// 创建背包格子
    /// </summary>
    private void CreateBagItem()
    {
        // The category map is built lazily with keys 1 to MAX_ITEM_NUM. An item whose page_type is
        // outside those keys is not listed. Each list is sorted with BagItemInfo's own comparison.
        // CheckHasCompound repeats the same build.
        if (UIManager.instance.m_bagItemTypeDic.Count == 0)
        {
            for (int i = 0; i < GlobelManager.MAX_ITEM_NUM; i++)
            {
                List<BagItemInfo> itemlist = new List<BagItemInfo>();
                UIManager.instance.m_bagItemTypeDic.Add(i + 1, itemlist);
                itemlist = null;
            }
            foreach (KeyValuePair<int, BagItemInfo> kvp in GameManager.bagItemDic)
            {
                T_base_item_Template baseItem = XMLManager.GetBaseItemSDTplt(kvp.Value.id);
                if (UIManager.instance.m_bagItemTypeDic.ContainsKey(baseItem.page_type))
                {
                    UIManager.instance.m_bagItemTypeDic[baseItem.page_type].Add(kvp.Value);
                }
            }
            foreach (KeyValuePair<int, List<BagItemInfo>> myPair in UIManager.instance.m_bagItemTypeDic)
            {
                myPair.Value.Sort();
            }
        }

        // The current tab number drives the buttons: tab 6 shows the stone take-off and one-key
        // compound buttons, and tab 7 shows the recoin button.
        int type = int.Parse(m_lastTagObj.name);
        m_takeOffStoneBtn.SetActive(type == 6 ? true : false);
        m_OneKeyConStoneBtn.gameObject.SetActive(type == 6 ? true : false);
        m_recoinBtn.gameObject.SetActive(type == 7);
        m_oneKeyCompundRedPoint.SetActive(type == 6 && hasCom);

        // This decides the one-key dot's final state. It needs the flag, the visible button and
        // GemSynthesisOpenLv.
        if (GameManager.uInfo.isCanOneKeyCompStone == 1 && m_OneKeyConStoneBtn.gameObject.activeSelf && GameManager.uInfo.level>=GemSynthesisOpenLv)
        {
            m_OneKeyConStoneBtn.color = Color.white;
            m_oneKeyCompundRedPoint.SetActive(true);
        }
        else
        {
            m_OneKeyConStoneBtn.color = Color.black;
            m_oneKeyCompundRedPoint.SetActive(false);
        }

        m_showIndex = 0;//最后选择行号
        // Every existing cell is recycled before the build, so slot numbering restarts from 0.
        int last_uid = null == m_lastSelectInfo ? 0 : m_lastSelectInfo.uId;
        for (int i = 0; i < m_ItemList.Count; i++)
        {        
            PoolManager.instrance.RecycleResource(m_ItemList[i].gameObject);
        }
        m_ItemList.Clear();

        m_equipInfoDic.Clear();
        // A refresh keeps m_headIndex so the rebuilt window starts at the line the user had
        // scrolled to.
        if (!m_updateData)
        {
            m_headIndex = 0;
        }
        // Tab 0 walks every category in dictionary order and shares one running slot index across
        // them. Other tabs show a single category and drop the cell-keyed recoin counts first.
        if (type == 0)
        {
            foreach (KeyValuePair<int, List<BagItemInfo>> itemlist in UIManager.instance.m_bagItemTypeDic)
            {
                SetOrCreateItem(itemlist.Value.Count, itemlist.Value, ref m_showIndex, last_uid);
            }
        }
        else
        {
			selectBooks.Clear();
            SetOrCreateItem(UIManager.instance.m_bagItemTypeDic[type].Count, UIManager.instance.m_bagItemTypeDic[type], ref m_showIndex, last_uid);
        }
        //最后装备行号
        m_showLine = m_showIndex == 0 ? 0 : (m_showIndex - 1) / 5 + 1;

        //有物品更新
        if (m_updateData && m_equipInfoDic.Count > 0)
        {
            if (null == m_lastSelectInfo)
            {
                m_lastSelectInfo = m_equipInfoDic[1][0];
            }
            // Placement restarts at the window head. With m_headIndex 20, m_showLine becomes (20 -
            // 1) / 5 + 1 = 4, so lines from 5 onward are placed, starting at slot 20, which is (0,
            // -704). Building stops at 60 cells.
            m_showIndex = m_headIndex;
            m_showLine = m_showIndex == 0 ? 0 : (m_headIndex - 1) / 5 + 1;

            if (m_equipInfoDic.ContainsKey(m_showLine + 1))
            {
                for (int line = (m_showLine + 1); line <= m_equipInfoDic.Count; line++)
                {
                    if (m_ItemList.Count >= 60)
                    {
                        break;
                    }
                    for (int j = 0; j < m_equipInfoDic[line].Count; j++)
                    {
                        m_obj = PoolManager.instrance.GetResource("UI_BagItem", m_BagItemParent, LayerMask.NameToLayer("UI"));
                        m_obj.transform.localPosition = new Vector3(160 * (m_showIndex % 5), -176 * (m_showIndex / 5));
                        m_obj.GetComponent<BagItem>().DoShow(m_equipInfoDic[line][j], this);
                        if (null != m_lastSelectInfo && m_lastSelectInfo.uId == m_obj.GetComponent<BagItem>().m_id)
                        {
                            m_obj.GetComponent<BagItem>().IsSelect = true;
                        }
                        else if (m_obj.GetComponent<BagItem>().IsSelect)
                        {
                            m_obj.GetComponent<BagItem>().IsSelect = false;
                        }
                        m_showIndex++;
                        m_ItemList.Add(m_obj.GetComponent<BagItem>());
                    }
                    m_showLine++;
                }
            }
        }
        // The empty tip shows when no cell was placed.
        m_noItemTips.enabled = 0 == m_showIndex;
        if (null != m_lastSelectInfo)
        {
            // On refresh, the sub-panel is chosen from the handle panel's state and the item's
            // use_type, then the details are refilled. Sell mode stays in sell mode. Use mode with
            // a use_type 0 item keeps its current panel.
            if (m_updateData)
            {
                //根据使用菜单类型判断，显示信息界面
                T_base_item_Template itemTemplate = XMLManager.GetBaseItemSDTplt(m_lastSelectInfo.id);
                if (m_handleItem.gameObject.activeSelf)
                {
                    if (m_handleItem.M_type == 1)
                    {
                        if (itemTemplate.use_type != 0)
                        {
                            if (itemTemplate.use_type == 5)
                            {
                                DoShowMessage(BagItemShowType.BagCompound);
                            }
                            else
                            {
                                DoShowMessage(BagItemShowType.BagShowGeneral);
                            }
                        }
                    }
                    else
                    {
                        DoShowMessage(BagItemShowType.BagShowSell);
                    }
                }
                else
                {
                    if (itemTemplate.use_type == 5)
                    {
                        DoShowMessage(BagItemShowType.BagCompound);
                    }
                    else
                    {
                        DoShowMessage(BagItemShowType.BagShowGeneral);
                    }
                }
                ShowInfoData(m_lastSelectInfo);
            }
        }
        else
        {
            // With nothing selected, the handle and stone panels close. The detail panel also
            // closes unless recoin mode is showing on tab 7.
            if (m_handleItem.gameObject.activeSelf)
            {
                m_handleItem.gameObject.SetActive(false);
            }
            if (m_ItemMessagePanel.gameObject.activeSelf)
            {
                if (type != 7 || !m_isOpenRecoin)
                {
                    m_ItemMessagePanel.SetActive(false);
                }
            }
            if (m_StoneCompound.gameObject.activeSelf)
            {
                m_StoneCompound.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Switches panels exclusively. A null argument hides the current panel but leaves m_lastPanel
    /// pointing at it.
    /// </summary>
    private void ActivePanel(GameObject panel)
    {
        if (null != m_lastPanel)
        {
            m_lastPanel.SetActive(false);
        }
        if (null != panel)
        {
            panel.SetActive(true);
            m_lastPanel = panel;
        }
    }

    /// <summary>
    /// 展开物品掉落显示
    /// </summary>
    /// <param name="obj"></param>
    private void ShowDetail(GameObject obj)
    {
        // Below level 7, a leveled notice formatted with 7 appears instead of drop details.
        if (GameManager.uInfo.level < 7)
        {
            //" 「几级开启」"
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), 7));
            return;
        }
        T_base_item_Template template = XMLManager.GetBaseItemSDTplt(m_lastSelectInfo.id);
        // A single drop tip entry is handled in three ways. "0" does nothing. Text that is not a
        // number, so TryParse leaves drop at 0, is shown as fly text. A number such as "12" falls
        // through to the instance info page, as do lists with several entries.
        int i = template.drop_tip.Count;
        if (i==1)
        {
            int drop = 0;
            int.TryParse(template.drop_tip[0], out drop);
            if (template.drop_tip[0] == "0")
            {
                return;
            }
            else if (0 == drop)
            {
                UIManager.instance.CreateFlyText(template.drop_tip[0]);
                return;
            }
        }
        UIManager.instance.OpenInstanceInfo(m_lastSelectInfo.id);
    }

    /// <summary>
    /// 设置或创建子项
    /// </summary>
    /// <param name="count"></param>
    /// <param name="itemList"></param>
    /// <param name="index"></param>
    /// <param name="last_uid"></param>
    private void SetOrCreateItem(int count, List<BagItemInfo> itemList, ref int index, int last_uid)
    {
        // Lines for this list are added to the map first. The refresh path in CreateBagItem builds
        // its cells from this map.
        m_model.SortEuqipInfo(ref m_equipInfoDic, itemList);
        // Cells are created only on a non-refresh build, up to 60. The shared ref index continues
        // across categories on tab 0.
        if (!m_updateData)
        {
            ClearSelect();
            for (int i = 0; i < count; i++)
            {
                if (index >= 60)
                {
                    break;
                }
                if (index < m_ItemList.Count)
                {
                    m_ItemList[index].DoShow(itemList[i], this);
                    m_ItemList[index].gameObject.SetActive(true);
                }
                else
                {
                    m_obj = PoolManager.instrance.GetResource("UI_BagItem", m_BagItemParent, LayerMask.NameToLayer("UI"));
                    // During special guide path 13, step 4, the first cell is renamed to its loop
                    // position.
                    if (index == 0 && null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide && GuideManager.instance.SpecialpathIndex == 13 && GuideManager.instance.SpecialstepIndex == 4)
                    {
                        m_obj.name = i.ToString();
                    }
                    m_obj.transform.localPosition = new Vector3(160 * (index % 5), -176 * (index / 5));
                    m_obj.GetComponent<BagItem>().DoShow(itemList[i], this);
                    m_ItemList.Add(m_obj.GetComponent<BagItem>());
                }

                // In recoin mode, the new cell's count is restored from selectBookInfo by uId,
                // because the cell objects that key selectBooks change on every rebuild.
                if (isSelectForRecoin())
                {
                    CheckRestore(itemList[i], m_obj.GetComponent<BagItem>());
                }
                // The cell matching the selected uId is highlighted and refills the details using
                // that cell's info object; any other highlighted cell is cleared.
                if (null != m_lastSelectInfo && m_lastSelectInfo.uId == m_ItemList[index].m_id)
                {
                    m_lastSelectInfo = m_ItemList[index].info;
                    m_ItemList[index].IsSelect = true;
                    ShowInfoData(m_lastSelectInfo);
                }
                else if (m_ItemList[index].IsSelect)
                {
                    m_ItemList[index].IsSelect = false;
                }

                if (index < m_ItemList.Count)
                {
                    m_ItemList[index].DoShow(itemList[i], this);
                    m_ItemList[index].gameObject.SetActive(true);
                }
                index += 1;
            }

            // With no selection after the build, the first cell is selected and shown.
            if (null == m_lastSelectInfo && m_ItemList.Count > 0)
            {
                m_lastSelectInfo = m_ItemList[0].info;
                ShowItemMessage(m_ItemList[0]);
            }
        }

        // On tab 7 in recoin mode, cells with a recorded count show it and the rest are
        // deselected. This also runs during refreshes.
        if (int.Parse(m_lastTagObj.name) == 7 && m_isOpenRecoin)
        {
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (selectBooks.ContainsKey(m_ItemList[i]))
                {
                    m_ItemList[i].ShowSelect(selectBooks[m_ItemList[i]]);
                }
                else
                {
                    m_ItemList[i].IsSelect = false;
                }
            }
        }
    }

    //技能书回溯选择
    private void SelectSkillBook(params object[] args)
    {
    }


    /// <summary>
    /// 设置抽卡提示
    /// </summary>
    /// <param name="args"></param>
    private void SetGetLotteryTip(params object[] args)
    {
        // args[0] is the reward id, args[1] an item template whose name fills text 1023, and
        // args[2] the count. The type is Item if the item table has the id, Equip if the equipment
        // table has it, and left at its default otherwise.
        int id = (int)args[0];
        List<ArenRewardItem> itemList = new List<ArenRewardItem>();
        ArenRewardItem info = new ArenRewardItem();
        info.id = id;
        info.itemNum = (int)args[2];
        itemList.Add(info);
        if (XMLManager.baseItemDS.HasTemplate(id))
        {
            info.type = RewardType.Item;
        }
        else if (XMLManager.baseEquipDS.HasTemplate(id))
        {
            info.type = RewardType.Equip;
        }
        //1023 "恭喜您获得才艺展示的 {0}"
        string tip = string.Format(XMLManager.GetContentDSTplt(1023), XMLManager.GetBaseItemSDTplt((int)args[1]).name);
        // The reward window opens under GuideManager's transform after the UI camera effect is
        // switched on.
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, itemList, null, tip, string.Empty);
    }
    /// <summary>
    /// 一键摘除宝石
    /// </summary>
    private void DoTakeOffStones(GameObject obj)
    {
        // Stones can be taken off only if some equipment in GameManager.equipList has at least one
        // stone; otherwise notice 1361 is shown.
        bool canTakeOff = false;
        foreach (KeyValuePair<int, EquipInfo> kv in GameManager.equipList)
        {
            if (kv.Value.equipStones.Count > 0)
            {
                canTakeOff = true;
                break;
            }
        }
        if (!canTakeOff)//背包装备没有宝石
        {
            //1361 "英雄未镶嵌宝石，不可摘除"
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1361));
            return;
        }
        UIManager.instance.ShowButtonTips(
            //2500 摘除后，宝石将自动加入背包，是否摘除？
            XMLManager.GetContentDSTplt(2500),
            () =>
            {
                // The success notice appears right after the request is sent, not when the server
                // replies.
                TcpSend.ReqStoneDown();
                //1362 "所有宝石摘除成功"
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1362));
            },
            XMLManager.GetContentDSTplt(3000),
            //3912 摘除
            XMLManager.GetContentDSTplt(3912),
            //4197    "取消"
            XMLManager.GetContentDSTplt(4197),
            true);
    }

    /// <summary>
    /// 一键宝石合成
    /// </summary>
    /// <param name="obj"></param>
    private void OnCompAllStones(GameObject obj)
    {
        // Below GemSynthesisOpenLv, only a notice is shown. A request is sent only when the server
        // flag is 1; otherwise a log line is written.
        if (GameManager.uInfo.level < GemSynthesisOpenLv)
        {
            //439 "等级达到{0}级后才可合成物品哦~"
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), 22));
            return;
        }
        if (GameManager.uInfo.isCanOneKeyCompStone == 1)
        {
            Debug.Log("一键合成");
            TcpSend.ResOneKeyCompoundStoneMsg(1);
        }
        else
        {
            Debug.Log("没有合成");
        }
    }

    /// <summary>
    /// 奖励回溯
    /// </summary>
    private void DoRecoinBook(GameObject obj)
    {
        // Toggles recoin mode. Opening it hides the item details, shows the recoin panel with
        // SetInfo(true), and shows each cell's recorded count.
        if (!m_isOpenRecoin)
        {
            m_general.gameObject.SetActive(false);
            m_ItemIcon.gameObject.SetActive(false);
            m_ItemName.gameObject.SetActive(false);
            m_ItemNum.gameObject.SetActive(false);
            m_dropTipsObj.gameObject.SetActive(false);
            m_bagCompound.gameObject.SetActive(false);
            m_Recoin.gameObject.SetActive(true);
            if (!m_ItemMessagePanel.activeSelf)
            {
                m_ItemMessagePanel.SetActive(true);
            }
            m_Recoin.SetInfo(true);
            m_isOpenRecoin = true;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                if (selectBooks.ContainsKey(m_ItemList[i]))
                {
                    m_ItemList[i].ShowSelect(selectBooks[m_ItemList[i]]);
                }
                else
                {
                    m_ItemList[i].IsSelect = false;
                }
            }
        }
        else
        {
            // Closing restores the labels. The detail panel stays open only if there is a
            // selection. Both selection maps are cleared, and the first cell is reselected.
            m_ItemIcon.gameObject.SetActive(true);
            m_ItemName.gameObject.SetActive(true);
            m_ItemNum.gameObject.SetActive(true);
            m_ItemMessagePanel.SetActive(m_lastSelectInfo == null ? false : true);
            m_Recoin.gameObject.SetActive(false);
            m_isOpenRecoin = false;
            ClearSelect();
            selectBookInfo.Clear();
            if (null == m_lastSelectInfo && m_ItemList.Count > 0)
            {
                m_lastSelectInfo = m_ItemList[0].info;
                ShowItemMessage(m_ItemList[0]);
            }
            else if (null != m_lastSelectInfo && m_ItemList.Count > 0)
            {
                ShowItemMessage(m_ItemList[0]);
                m_lastSelectInfo = m_ItemList[0].info;
            }
        }
    }

    #region 滑动列表

    /// <summary>
    /// 检查列表
    /// </summary>
    private void CheckItem()
    {
        // Paging down happens past 60% of the scroll bar while unplaced lines remain. The first 20
        // cells, and their recoin entries, are dropped and the window head moves by 20. Then up to
        // 20 cells are appended from the lines after m_showLine.
        if (m_BagItemParent.parent.GetComponent<UIScrollView>().verticalScrollBar.value > 0.6f && m_showLine < m_equipInfoDic.Count)
        {
            for (int i = 0; i < 20; i++)
            {
                if (selectBooks.ContainsKey(m_ItemList[0]))
                {
                    selectBooks.Remove(m_ItemList[0]);
                }
                PoolManager.instrance.RecycleResource(m_ItemList[0].gameObject);
                m_ItemList.RemoveAt(0);
            }
            int showNum = 20;
            m_headIndex += 20;
            for (int line = (m_showLine + 1); line <= m_equipInfoDic.Count; line++)
            {
                for (int j = 0; j < m_equipInfoDic[line].Count; j++)
                {
                    m_obj = PoolManager.instrance.GetResource("UI_BagItem", m_BagItemParent, LayerMask.NameToLayer("UI"));
                    m_obj.transform.localPosition = new Vector3(160 * (m_showIndex % 5), -176 * (m_showIndex / 5));
                    m_obj.GetComponent<BagItem>().DoShow(m_equipInfoDic[line][j], this);
                    if (null != m_lastSelectInfo && m_lastSelectInfo.uId == m_obj.GetComponent<BagItem>().m_id)
                    {
                        m_obj.GetComponent<BagItem>().IsSelect = true;
                    }
                    else if (m_obj.GetComponent<BagItem>().IsSelect && !m_isOpenRecoin)
                    {
                        m_obj.GetComponent<BagItem>().IsSelect = false;
                    }
                    m_ItemList.Add(m_obj.GetComponent<BagItem>());
                    m_showIndex++;
                    showNum--;
                    if (showNum == 0)
                    {
                        break;
                    }
                }
                if (showNum == 0)
                {
                    break;
                }
            }
        }
        // Paging up happens below 30% of the scroll bar once more than 12 lines are placed.
        if (m_BagItemParent.parent.GetComponent<UIScrollView>().verticalScrollBar.value < 0.3f && m_showLine > 12)
        {
            int deleNum = 0;
            // Cells are trimmed from the end until the count is a multiple of 20, meaning
            // divisible by 5 with a line count divisible by 4. For example, 57 cells lose 17 and
            // keep 40.
            for (int i = m_ItemList.Count - 1; i > 0; i--)
            {
                if (selectBooks.ContainsKey(m_ItemList[m_ItemList.Count - 1]))
                {
                    selectBooks.Remove(m_ItemList[m_ItemList.Count - 1]);
                }
                PoolManager.instrance.RecycleResource(m_ItemList[m_ItemList.Count - 1].gameObject);
                m_ItemList.RemoveAt(m_ItemList.Count - 1);
                deleNum++;
                if (m_ItemList.Count % 5 == 0 && (m_ItemList.Count / 5) % 4 == 0)
                {
                    break;
                }
            }
            m_showIndex -= deleNum;
            int tempLine = (m_showIndex - 1) / 5 + 1;
            int showNum = 20;
            deleNum = 0;
            // Each line moves the head back one row of five, and its cells are inserted at the
            // front in order. The refill stops after about 20 cells.
            for (int line = tempLine - 8; line > 0; line--)
            {
                m_headIndex -= 5;
                for (int j = 0; j < m_equipInfoDic[line].Count; j++)
                {
                    m_obj = PoolManager.instrance.GetResource("UI_BagItem", m_BagItemParent, LayerMask.NameToLayer("UI"));
                    m_obj.transform.localPosition = new Vector3(160 * ((m_headIndex + j) % 5), -176 * ((m_headIndex + j) / 5));
                    m_obj.GetComponent<BagItem>().DoShow(m_equipInfoDic[line][j], this);
                    if (null != m_lastSelectInfo && m_lastSelectInfo.uId == m_obj.GetComponent<BagItem>().m_id && !m_isOpenRecoin)
                    {
                        m_obj.GetComponent<BagItem>().IsSelect = true;
                    }
                    else if (m_obj.GetComponent<BagItem>().IsSelect && !m_isOpenRecoin)
                    {
                        m_obj.GetComponent<BagItem>().IsSelect = false;
                    }
                    m_ItemList.Insert(j, m_obj.GetComponent<BagItem>());
                    showNum--;
                }
                if (showNum <= 0)
                {
                    break;
                }
            }
        }
        // m_showLine is recomputed from the slot count after either paging step.
        m_showLine = (m_showIndex - 1) / 5 + 1;
    }
    #endregion

    #region 奖励回溯

    /// <summary>
    /// 回溯选中
    /// </summary>
    /// <param name="bagItem"></param>
    public void SelectOneBook(BagItem bagItem)
    {
        // Adds one unit of a cell's stack to the recoin selection unless the recoin panel reports
        // its maximum. For a stack of 3 with 3 already chosen, notice 1735 appears instead.
        if (!m_Recoin.isMax())
        {
            // selectBooks counts per cell for display, and selectBookInfo counts per uId so the
            // count survives cell rebuilds. The two are incremented together and are expected to
            // stay in step.
            if (selectBookInfo.ContainsKey(bagItem.info.uId))
            {
                if (bagItem.info.num <= selectBooks[bagItem])
                {
                    //"已选择所有可选的道具"
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1735));
                    return;
                }
                selectBooks[bagItem]++;
                selectBookInfo[bagItem.info.uId]++;
            }
            else
            {
                selectBooks.Add(bagItem, 1);
                selectBookInfo.Add(bagItem.info.uId, 1);
            }
            bagItem.ShowSelect(selectBooks[bagItem]);

            // Each added unit is passed to the recoin panel along with the cell's quality.
            m_Recoin.AddAction(bagItem.m_Qua, this);
        }
        else
        {
            //1730 "回溯数量已达上限，无法继续添加回溯物品"
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1730));
        }
    }

    /// <summary>
    /// 回溯恢复选中
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="bagItem"></param>
    public void RestoreSelect(int uid, BagItem bagItem)
    {
        // Uses Dictionary.Add, which throws if this cell is already in selectBooks; CheckRestore
        // overwrites instead.
        if (selectBookInfo.ContainsKey(uid))
        {
            selectBooks.Add(bagItem, selectBookInfo[uid]);
        }
    }
    #endregion

    /// <summary>
    /// 设置标签按钮is able为True
    /// </summary>
    public void SetTagBtnBox()
    {
        // Re-enables and forgets the current tab, so the next ShowTag runs fully even for the same
        // tab.
        if (null != m_lastTagObj)
        {
            if (!m_lastTagObj.GetComponent<UIButton>().isEnabled)
            {
                m_lastTagObj.GetComponent<UIButton>().isEnabled = true;
            }
            m_lastTagObj = null;
        }

    }

    /// <summary>
    /// 是否选择技能书界面
    /// </summary>
    /// <returns></returns>
    public bool isSelectForRecoin()
    {
        // Parses the current tab name, so a tab must already be set before this is called.
        return m_isOpenRecoin && int.Parse(m_lastTagObj.name) == 7;
    }

    /// <summary>
    /// 重置回溯面板
    /// </summary>
    public void ResetRecoinPanel()
    {
        // Zeroes the count on every live cell, empties both maps and reinitialises the recoin
        // panel.
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].ShowSelect(0);
        }
        selectBooks.Clear();
        selectBookInfo.Clear();
        m_Recoin.SetInfo(true);
    }

    private void CheckRestore(BagItemInfo bagInfo, BagItem bagItem)
    {
        // Searches selectBookInfo for the cell's uId, then adds or overwrites that cell's count
        // and stops at the match.
        foreach (KeyValuePair<int, int> kvp in selectBookInfo)
        {
            if (kvp.Key == bagInfo.uId)
            {
                if (!selectBooks.ContainsKey(bagItem))
                {
                    selectBooks.Add(bagItem, kvp.Value);
                }
                else
                {
                    selectBooks[bagItem] = kvp.Value;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Clears displayed counts and the cell map but keeps selectBookInfo, so counts can be restored
    /// by uId later. Callers that leave recoin mode clear that map themselves.
    /// </summary>
    private void ClearSelect()
    {        
        foreach (KeyValuePair<BagItem, int> kvp in selectBooks)
        {
            kvp.Key.ShowSelect(0);
        }
        selectBooks.Clear();
    }

    private bool CheckHasCompound()
    {
        hasCom = false;
        // Repeats CreateBagItem's lazy grouping, so this also works when it runs before the first
        // build.
        if (UIManager.instance.m_bagItemTypeDic.Count == 0)
        {
            for (int i = 0; i < GlobelManager.MAX_ITEM_NUM; i++)
            {
                List<BagItemInfo> itemlist = new List<BagItemInfo>();
                UIManager.instance.m_bagItemTypeDic.Add(i + 1, itemlist);
            }
            foreach (KeyValuePair<int, BagItemInfo> kvp in GameManager.bagItemDic)
            {
                T_base_item_Template baseItem = XMLManager.GetBaseItemSDTplt(kvp.Value.id);
                if (UIManager.instance.m_bagItemTypeDic.ContainsKey(baseItem.page_type))
                {
                    UIManager.instance.m_bagItemTypeDic[baseItem.page_type].Add(kvp.Value);
                }
            }
            foreach (KeyValuePair<int, List<BagItemInfo>> myPair in UIManager.instance.m_bagItemTypeDic)
            {
                myPair.Value.Sort();
            }
        }

        // Looks for a gem stack (page 6) that can still be merged. A level 9 gem with num 2
        // qualifies, while a level 10 gem with num 5 is skipped.
        if (null != UIManager.instance && UIManager.instance.m_bagItemTypeDic.ContainsKey(6) && GameManager.uInfo.level >= GemSynthesisOpenLv)
        {
            foreach (BagItemInfo info in UIManager.instance.m_bagItemTypeDic[6])
            {
                if (info.num >= 2)
                {
                    if (XMLManager.GetBaseStone(info.id).level < 10)
                    {
                        hasCom = true;
                        break;
                    }
                }
            }
        }
        // Shows or hides the red dot on tab 6 from the result.
        m_BagIndexRedPoint.SetActive(hasCom);
        return hasCom;
    }
}
