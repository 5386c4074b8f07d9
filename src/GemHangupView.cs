/*
 * Drives the gem hang-up screen, where stones pile up over time and the player collects them,
 * trades stones or diamonds for better ones, and buys or uses boosting items. Awake looks up every
 * widget once and fills parallel lists, so that the same index refers to an item slot, its
 * template, its count label and its config row. InitPage repaints everything from the shared
 * UIManager.instance.gemHangUpShowInfo and restarts a countdown coroutine. That coroutine waits
 * until the next minute boundary and then asks the server to show the data again. The click
 * handlers check diamonds, VIP level or limits on the client side before they send TcpSend
 * requests.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

public class GemHangupView : View
{
    /// <summary>
    /// Owned-count labels, one per child of Top/Gem, in child order; index i matches
    /// m_gemItemTemplList[i] and the exchange rows below.
    /// </summary>
    private List<UILabel> m_gemNumList = new List<UILabel>();
    /// <summary>
    /// Stone templates collected in Awake from the item data set in its order; InitPage only reads
    /// entries whose index is below the m_gemNumList count.
    /// </summary>
    private List<T_base_item_Template> m_gemItemTemplList = new List<T_base_item_Template>();
    private List<UISprite> m_gemChangeBtnList = new List<UISprite>();
    private List<UILabel> m_gemChangePriceList = new List<UILabel>();
    private List<UISprite> m_gemChangeDiamondBtnList = new List<UISprite>();
    private List<UILabel> m_gemChangeDiamondPriceList = new List<UILabel>();


    private List<int> m_openTimeList;
    private List<int> m_limitDouble;
    /// <summary>
    /// When false, the next slider onChange callback skips recomputing m_buyNum, because the code
    /// just set the slider value itself; SliderChangeEvent sets it back to true.
    /// </summary>
    private bool m_isChangeValue = true;
    private UISprite m_useItemBtn;
    private GameObject m_selectItemObj;
    /// <summary>
    /// Item slots 0..3 in the Top/Item table; slot 0 is the config-defined auto item and slots 1..3
    /// are double-effect items found in the data set.
    /// </summary>
    private List<GameObject> m_itemObjList = new List<GameObject>();
    private List<UILabel> m_addItemNumList = new List<UILabel>();
    private List<GameObject> m_addPic = new List<GameObject>();
    private UITable m_itemTable;
    /// <summary>
    /// Templates parallel to m_itemObjList; the same index is also used for m_useItemNeedData,
    /// m_addItemNumList and m_addPic.
    /// </summary>
    private List<T_base_item_Template> m_itemTemplList = new List<T_base_item_Template>();
    /// <summary>
    /// Config rows in slot order; config_value[0] of row 0 is the auto item's id, [1] is compared
    /// with the VIP level, and [2] is the unit diamond price.
    /// </summary>
    private List<T_base_config_Template> m_useItemNeedData = new List<T_base_config_Template>();
    /// <summary>
    /// One config row per exchange row; config_value[2] is the number of owned stones that one
    /// exchange needs.
    /// </summary>
    private List<T_base_config_Template> m_changeGemNeedData = new List<T_base_config_Template>();

    private UILabel m_preNumLab;
    private UILabel m_limitTimeLab;
    private UILabel m_itemTimeLab;
    private UILabel m_itemAddNum;
    private UISprite m_itemUsed;
    private UISprite m_itemUsedQuality;

    private UISlider m_addGemSlider;
    private UILabel m_addNumProgress;
    private UISprite m_getBtn;
    private UILabel m_autoTimesTips;

    private GameObject m_rulePanel;
    private GameObject m_buyItemPanel;
    private UISprite m_buyItemIcon;
    private UISprite m_buyItemQuality;
    private UISprite m_buyItemBtn;
    private UILabel m_buyItemPrice;
    private UILabel m_buyItemMsgTips;
    private UILabel m_buyItemVipTips;
    private UILabel m_doubleTimeLab;
      
    /// <summary>
    /// Slot currently highlighted, or -1 for none; InitPage clears it when that slot's owned count
    /// drops to 0.
    /// </summary>
    private int m_selectItemIndex;

    /// <summary>
    /// Seconds left on the active boosting item, taken from the server times in InitPage and
    /// counted down by StartCountTime.
    /// </summary>
    private int m_itemTime;
    /// <summary>
    /// Maximum number of stones the hang-up can hold; it is the denominator of the progress slider.
    /// </summary>
    private int m_initCapacity;
    private int m_itemAddTime;

    private UISlider m_buySlider;
    private UILabel m_buyNumLab;
    private UILabel m_onePrice;
    private int m_buyNum;
    private int m_buyMaxNum;
    /// <summary>
    /// Upper bound on autoGainTimes; using the auto item is refused once this is reached.
    /// </summary>
    private int m_overlayMaxNum;
    private int m_autoItemUseNum;

    private UILabel m_buyItemNameLab;


    private GameObject m_useItemPanel;
    private UISprite m_useItemIcon;
    private UISprite m_useItemQuality;
    private UILabel m_useItemNum;
    private UILabel m_useItemDesp;
    private UILabel m_autoItemUseTips;
    private UILabel m_useItemNameLab;

    DailyDoubleTip doubleTip;
    /// <summary>
    /// Slot chosen last in SelectItem, kept so BuyAddItem still knows the slot after InitPage
    /// resets m_selectItemIndex.
    /// </summary>
    private int m_GetItemIndex;
    /// <summary>
    /// Caches every widget and config value and wires up all click handlers; the table children
    /// must be named "0".."3" and the exchange children "0".."2" / "d0".."d2", because handlers
    /// parse those names back into indexes.
    /// </summary>
    void Awake()
    {
        // The order of these four rows sets the slot index used everywhere: 0 = auto item, then
        // 1..3.
        m_useItemNeedData.Add(XMLManager.GetBaseConfigDSTplt("UnitAutomaticallyCharged"));
        m_useItemNeedData.Add(XMLManager.GetBaseConfigDSTplt("DoublePurchaseRight"));
        m_useItemNeedData.Add(XMLManager.GetBaseConfigDSTplt("ThreeTimesPurchaseRight"));
        m_useItemNeedData.Add(XMLManager.GetBaseConfigDSTplt("FourfoldPurchaseRight"));


        var autioConfigInfo = XMLManager.GetBaseConfigDSTplt("AutomaticCeiling");
        m_overlayMaxNum = autioConfigInfo.config_value[0];

        var doubleConfigInfo = XMLManager.GetBaseConfigDSTplt("PropsDoubleTime");
        m_itemAddTime = doubleConfigInfo.config_value[0];

        doubleTip = transform.FindChild("Panel/UI_DailyDoubleTip").GetComponent<DailyDoubleTip>();

        var path = "Top/Gem";
        var tr = transform.FindChild(path);
        // Takes the gem labels in hierarchy order, so the child order under Top/Gem must match the
        // stone order found below.
        foreach (Transform child in tr)
        {
            m_gemNumList.Add(child.GetComponent<UILabel>());
        }

        m_itemTable = transform.FindChild("Top/Item/Table").GetComponent<UITable>();

        tr = null;
        int index = 0;
        int changeItemCount = 0;
        // Slot 0 is filled from config row 0 before the scan, so the scan below starts at slot 1.
        var itemTempl = m_useItemNeedData[0];
        var itemBase = XMLManager.GetBaseItemSDTplt(itemTempl.config_value[0]);
        var itemObj = m_itemTable.transform.FindChild("0").gameObject;
        itemObj.GetComponent<UISprite>().spriteName = itemBase.pic_id;
        itemObj.transform.FindChild("Quality").GetComponent<UISprite>().spriteName = "quality" + itemBase.quality;
        m_itemObjList.Add(itemObj);
        m_itemTemplList.Add(itemBase);
        m_addItemNumList.Add(itemObj.transform.FindChild("Num").GetComponent<UILabel>());
        m_addPic.Add(itemObj.transform.FindChild("Add").gameObject);
        UIEventListener.Get(itemObj).onClick = SelectItem;
        index++;
        // A single pass over the item data set fills two things: up to three double-effect "Other"
        // page items for slots 1..3, and the stone templates for the gem labels.
        foreach (var item in XMLManager.baseItemDS.DataSet)
        {
            // Stops only after all three double slots are filled (index reached 4) and at least
            // three stones have been found; until then stones keep being collected.
            if (index > 3 && changeItemCount >= 3)
            {
                break;
            }
            if (index <= 3)
            {
                if (item.Value.use_fun == (int)BaseSetGameHangupItemEffectType.Double)
                {
                    if (item.Value.page_type == (int)GameItemPageType.Other)
                    {
                        m_itemTemplList.Add(item.Value);
                        itemObj = m_itemTable.transform.FindChild(index.ToString()).gameObject;
                        itemObj.GetComponent<UISprite>().spriteName = item.Value.pic_id;
                        itemObj.transform.FindChild("Quality").GetComponent<UISprite>().spriteName = "quality" + item.Value.quality;
                        m_itemObjList.Add(itemObj);
                        UIEventListener.Get(itemObj).onClick = SelectItem;
                        m_addItemNumList.Add(itemObj.transform.FindChild("Num").GetComponent<UILabel>());
                        m_addPic.Add(itemObj.transform.FindChild("Add").gameObject);

                        index++;
                    }
                }
            }
            // Uses <= 3, so a fourth stone template can still be added while double slots are
            // still being searched for.
            if (changeItemCount <= 3)
            {
                if (item.Value.use_type == (int)BaseSetUseType.StoneProp && item.Value.use_fun == (int)BaseSetGameHangupItemEffectType.None)
                {
                    m_gemItemTemplList.Add(item.Value);
                    changeItemCount++;
                }

            }
        }
        m_selectItemObj = transform.FindChild("Top/Item/Select").gameObject;


        path = "Panel/Change";
        tr = transform.FindChild(path);
        int j = 0;
        // Each child is one exchange row; j picks both the config key and the child names "j",
        // "j/Num", "dj" and "dj/num" inside that row.
        foreach (Transform child in tr)
        {
            if (j == 0)
            {
                m_changeGemNeedData.Add(XMLManager.GetBaseConfigDSTplt("openOrdinaryStone"));
            }
            if (j == 1)
            {
                m_changeGemNeedData.Add(XMLManager.GetBaseConfigDSTplt("openRareOriginalStone"));
            }
            if (j == 2)
            {
                m_changeGemNeedData.Add(XMLManager.GetBaseConfigDSTplt("openLegendOriginalStone"));
            }
            m_gemChangePriceList.Add(child.FindChild(j + "/Num").GetComponent<UILabel>());
            m_gemChangeDiamondPriceList.Add(child.FindChild("d" + j + "/num").GetComponent<UILabel>());
            // Shows the stone cost of one exchange, which is config_value[2] of that row's config.
            m_gemChangePriceList[j].text = m_changeGemNeedData[j].config_value[2].ToString();
            m_gemChangeBtnList.Add(child.FindChild(j.ToString()).GetComponent<UISprite>());
            m_gemChangeDiamondBtnList.Add(child.FindChild("d" + j).GetComponent<UISprite>());
            UIEventListener.Get(m_gemChangeBtnList[j].gameObject).onClick = ClickChange;
            UIEventListener.Get(m_gemChangeDiamondBtnList[j].gameObject).onClick = ClickChangeDiamond;
            // The press target is named 1205 + j, so rows 0,1,2 use 1205,1206,1207;
            // PressChangeIcon derives its tip arguments from that name.
            UIEventListener.Get(child.FindChild((1205 + j).ToString()).gameObject).onPress = PressChangeIcon;

            j++;
        }


        m_preNumLab = transform.FindChild("Panel/Num").GetComponent<UILabel>();
        m_limitTimeLab = transform.FindChild("Panel/ActiveTips").GetComponent<UILabel>();
        m_itemTimeLab = transform.FindChild("Panel/ItemTips").GetComponent<UILabel>();
        m_itemAddNum = m_itemTimeLab.transform.FindChild("Add").GetComponent<UILabel>();
        m_itemUsed = m_itemTimeLab.transform.FindChild("Icon").GetComponent<UISprite>();
        m_itemUsedQuality = m_itemUsed.transform.FindChild("Quality").GetComponent<UISprite>();
        m_addGemSlider = transform.FindChild("Panel/Slider").GetComponent<UISlider>();
        m_addNumProgress = m_addGemSlider.transform.FindChild("Num").GetComponent<UILabel>();

        m_getBtn = transform.FindChild("Panel/GetBg/GetBtn").GetComponent<UISprite>();
        m_rulePanel = transform.FindChild("Panel/RulePanel").gameObject;
        m_autoTimesTips = transform.FindChild("Panel/AutoTimesTips").GetComponent<UILabel>();

        m_buyItemPanel = transform.FindChild("Panel/BuyItemPanel").gameObject;
        m_buyItemIcon = m_buyItemPanel.transform.FindChild("Icon").GetComponent<UISprite>();
        m_buyItemQuality = m_buyItemIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_buyItemBtn = m_buyItemPanel.transform.FindChild("BuyBtn").GetComponent<UISprite>();
        m_buyItemPrice = m_buyItemBtn.transform.FindChild("Price").GetComponent<UILabel>();

        m_buyItemMsgTips = m_buyItemPanel.transform.FindChild("MsgTips").GetComponent<UILabel>();
        m_buyItemVipTips = m_buyItemPanel.transform.FindChild("VipTips").GetComponent<UILabel>();
        m_doubleTimeLab = transform.FindChild("Top/DoubleTime").GetComponent<UILabel>();

        m_buySlider = m_buyItemPanel.transform.FindChild("Slider").GetComponent<UISlider>();
        m_buyNumLab = m_buyItemPanel.transform.FindChild("BuyNum").GetComponent<UILabel>();
        m_onePrice = m_buyItemPanel.transform.FindChild("OnePrice").GetComponent<UILabel>();

        m_buyItemNameLab = m_buyItemIcon.transform.FindChild("Name").GetComponent<UILabel>();
        m_useItemPanel = transform.FindChild("Panel/UseItemPanel").gameObject;
        m_useItemIcon = m_useItemPanel.transform.FindChild("Icon").GetComponent<UISprite>();
        m_useItemQuality = m_useItemIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_useItemNum = m_useItemIcon.transform.FindChild("Num").GetComponent<UILabel>();
        m_useItemDesp = m_useItemPanel.transform.FindChild("MsgTips").GetComponent<UILabel>();
        m_useItemBtn = m_useItemPanel.transform.FindChild("UseBtn").GetComponent<UISprite>();
        m_autoItemUseTips = m_useItemPanel.transform.FindChild("UseTips").GetComponent<UILabel>();
        m_useItemNameLab = m_useItemIcon.transform.FindChild("Name").GetComponent<UILabel>();

        // The buy slider reports every value change, including ones set from code; m_isChangeValue
        // filters those out.
        EventDelegate.Add(m_buySlider.onChange, SliderChangeEvent);
        UIEventListener.Get(m_useItemBtn.gameObject).onClick = UseItem;
        UIEventListener.Get(m_getBtn.gameObject).onClick = GetGem;
        UIEventListener.Get(m_rulePanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseRulePanel;
        UIEventListener.Get(m_buyItemBtn.gameObject).onClick = BuyAddItem;
        UIEventListener.Get(m_buyItemPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseBuyItemPanel;

        UIEventListener.Get(m_buySlider.transform.FindChild("Add").gameObject).onClick = AddNum;
        UIEventListener.Get(m_buySlider.transform.FindChild("Minus").gameObject).onClick = MinusNum;
        UIEventListener.Get(m_useItemPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseUseItemPanel;

        // Both labels start hidden here; nothing else in this class turns them back on.
        m_doubleTimeLab.gameObject.SetActive(false);
        m_limitTimeLab.gameObject.SetActive(false);
        m_initCapacity = XMLManager.GetBaseConfigDSTplt("capacity").config_value[0];
        itemObj = null;
    }

    /// <summary>
    /// Each time the view is shown, the selection is cleared and the use button is greyed, since
    /// black marks a disabled button in this view.
    /// </summary>
    private void OnEnable()
    {
        m_selectItemIndex = -1;
        m_selectItemObj.SetActive(false);
        m_useItemBtn.color = Color.black;
        // A pending BuygemHangUp flag opens the buy panel right away; SelectItem handles the null
        // object by picking slot 1 and clearing the flag.
        if (UIManager.instance.BuygemHangUp)
        {
            SelectItem(null);
        }
    }

    /// <summary>
    /// Repaints the whole page from gemHangUpShowInfo and is meant to run again after each server
    /// update; it must stop the previous countdown first so that only one instance waits.
    /// </summary>
    public override void InitPage()
    {
        // The string form only stops coroutines that were started by name, which StartCountTime is
        // below.
        StopCoroutine("StartCountTime");

        // Output per interval before any boost is 1; an active item multiplies it by its
        // effect_num.
        int gemAddCount = 1;
        if (UIManager.instance.gemHangUpShowInfo != null)
        {
            bool isStartTime = false;
            m_itemTime = 0;
            // The item counts as active only while the server's current time is still before its
            // end time; the difference in seconds seeds the countdown, e.g. end 10000, now 9400
            // gives 600.
            if (UIManager.instance.gemHangUpShowInfo.itemEndTime > 0 && UIManager.instance.gemHangUpShowInfo.sysCurTime < UIManager.instance.gemHangUpShowInfo.itemEndTime)
            {
                m_itemTime = (int)UIManager.instance.gemHangUpShowInfo.itemEndTime - (int)UIManager.instance.gemHangUpShowInfo.sysCurTime;
                isStartTime = true;
                m_itemTimeLab.gameObject.SetActive(true);

                T_base_item_Template itemTempl = XMLManager.GetBaseItemSDTplt(UIManager.instance.gemHangUpShowInfo.itemItemes);
                m_itemUsed.spriteName = itemTempl.pic_id;
                m_itemUsedQuality.spriteName = "quality" + itemTempl.quality;
                ComTool.SetReplaceLabel(m_itemAddNum, 999, itemTempl.effect_num);
                gemAddCount *= itemTempl.effect_num;

            }
            else
            {
                m_itemTimeLab.gameObject.SetActive(false);
            }

            // A countdown runs while an item is active or the store is not full; a full store with
            // no item has nothing left to refresh.
            if (isStartTime || UIManager.instance.gemHangUpShowInfo.hangUpCount < m_initCapacity)
            {
                StartCoroutine("StartCountTime");
            }
            int count = m_itemTemplList.Count;
            int num = 0;
            for (int i = 0; i < count; i++)
            {
                num = GameManager.instrance.GetItemNum(m_itemTemplList[i].id);
                // An empty slot shows the "Add" icon instead of a count, and disabling the count
                // label is what later marks the slot as "buy" rather than "use" in SelectItem.
                if (num == 0)
                {
                    m_addItemNumList[i].enabled = false;
                    m_addPic[i].SetActive(true);
                    // Drops the highlight if the selected item just ran out, for example right
                    // after its last copy was used.
                    if (m_selectItemIndex == i)
                    {
                        m_selectItemIndex = -1;
                        m_selectItemObj.SetActive(false);
                        m_useItemBtn.color = Color.black;
                    }
                }
                else
                {
                    m_addItemNumList[i].enabled = true;
                    m_addItemNumList[i].text = GameManager.instrance.GetItemNum(m_itemTemplList[i].id).ToString();
                    m_addPic[i].SetActive(false);
                }
            }

            // Fill fraction equals stored / capacity, e.g. 30 stored with capacity 100 gives 0.3
            // and the text "30/100".
            m_addGemSlider.value = (float)UIManager.instance.gemHangUpShowInfo.hangUpCount / m_initCapacity;
            m_addNumProgress.text = UIManager.instance.gemHangUpShowInfo.hangUpCount + "/" + m_initCapacity;
            count = m_gemItemTemplList.Count;
            for (int i = 0; i < count; i++)
            {
                if (i < m_gemNumList.Count)
                {
                    num = GameManager.instrance.GetItemNum(m_gemItemTemplList[i].id);
                    m_gemNumList[i].text = num.ToString();
                    // Affordability tint: the button turns black and the price turns red when the
                    // owned stones are below the exchange cost.
                    m_gemChangeBtnList[i].color = num >= m_changeGemNeedData[i].config_value[2] ? Color.white : Color.black;
                    m_gemChangePriceList[i].color = num >= m_changeGemNeedData[i].config_value[2] ? Color.white : Color.red;

                    // Diamond prices come from the server data rather than config, one field per
                    // row index 0..2.
                    if (i == 0)
                    {
                        m_gemChangeDiamondPriceList[i].text = UIManager.instance.gemHangUpShowInfo.buyOrdinaryStone.ToString();
                        m_gemChangeDiamondBtnList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyOrdinaryStone ? Color.white : Color.black;
                        m_gemChangeDiamondPriceList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyOrdinaryStone ? Color.white : Color.red;
                    }
                    if (i == 1)
                    {
                        m_gemChangeDiamondPriceList[i].text = UIManager.instance.gemHangUpShowInfo.buyRareStone.ToString();
                        m_gemChangeDiamondBtnList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyRareStone ? Color.white : Color.black;
                        m_gemChangeDiamondPriceList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyRareStone ? Color.white : Color.red;
                    }
                    if (i == 2)
                    {
                        m_gemChangeDiamondPriceList[i].text = UIManager.instance.gemHangUpShowInfo.buyLegendStone.ToString();
                        m_gemChangeDiamondBtnList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyLegendStone ? Color.white : Color.black;
                        m_gemChangeDiamondPriceList[i].color = GameManager.uInfo.diamond >= UIManager.instance.gemHangUpShowInfo.buyLegendStone ? Color.white : Color.red;
                    }
                }
            }
            // The collect button is only lit while at least one stone has accumulated.
            m_getBtn.color = UIManager.instance.gemHangUpShowInfo.hangUpCount > 0 ? Color.white : Color.black;

            count = m_useItemNeedData.Count;

            // Slots 0 and 1 are always shown and greyed when empty; slots 2 and up are shown only
            // if the VIP level meets their config_value[1] or the player already owns some.
            m_itemObjList[0].GetComponent<UISprite>().color = m_addItemNumList[0].enabled ? Color.white : Color.black;
            m_itemObjList[1].GetComponent<UISprite>().color = m_addItemNumList[1].enabled ? Color.white : Color.black;
            for (int i = 0; i < count - 2; i++)
            {
                m_itemObjList[i + 2].SetActive(GameManager.uInfo.vipLv >= m_useItemNeedData[i + 2].config_value[1] || m_addItemNumList[i + 2].enabled);
                m_itemObjList[i + 2].GetComponent<UISprite>().color = m_addItemNumList[i + 2].enabled ? Color.white : Color.black;
            }
            // Hidden slots change the layout, so the table is asked to reposition.
            m_itemTable.repositionNow = true;
        }
        T_base_config_Template offLineTemplate = XMLManager.GetBaseConfigDSTplt("outputGap");
        // Shows the per-interval output together with the first value of the "outputGap" config.
        ComTool.SetReplaceLabel(m_preNumLab, 998, gemAddCount, offLineTemplate.config_value[0]);
        // An empty string hides the auto-use counter when no auto uses are stored; otherwise it
        // shows used / m_overlayMaxNum.
        if (UIManager.instance.gemHangUpShowInfo.autoGainTimes == 0)
        {
            m_autoTimesTips.text = string.Empty;
        }
        else
        {
            ComTool.SetReplaceLabel(m_autoTimesTips, 1396, UIManager.instance.gemHangUpShowInfo.autoGainTimes, m_overlayMaxNum);
        }

        // An open use panel is refreshed only for the auto item, which stays open after use; any
        // other item's panel is closed because its state may have changed.
        if (m_useItemPanel.activeSelf)
        {
            if (m_selectItemIndex == 0)
            {
                SelectItem(m_itemObjList[0]);
            }
            else
            {
                m_useItemPanel.SetActive(false);
            }
        }

        doubleTip.Init((int)OpenType.GemHangup);
    }

    /// <summary>
    /// Exchanges stones of row index (taken from the button name) for the next tier; the server
    /// gets index + 1 and exchange type 1.
    /// </summary>
    void ClickChange(GameObject obj)
    {
        int index = int.Parse(obj.name);
        // Reads the owned count back from the label InitPage wrote, so it is only as current as
        // the last repaint.
        int num = int.Parse(m_gemNumList[index].text);
        if (num < m_changeGemNeedData[index].config_value[2])
        {
            return;
        }
        // During that tutorial step the request is the same, but the wait flag is also set so the
        // guide can wait for the reply.
        if(GuideManager.instance.SpecialpathIndex == (int)Paths.Download && GuideManager.instance.SpecialstepIndex ==(int)GuideBaseStepIndex.SpecialBase7 )
        {
            TcpSend.ReqGameHangUpExchange(index + 1, 1, null);
            GameManager.instrance.isWaitReceive = true;


        }
        else
        {
            TcpSend.ReqGameHangUpExchange(index + 1, 1, null);
        }
    }

    /// <summary>
    /// Diamond exchange: "d0" and "d1" map to server indexes 1 and 2, and any other name maps to 3;
    /// it is sent with exchange type 2.
    /// </summary>
    void ClickChangeDiamond(GameObject obj)
    {
        string objName = obj.name;
        int price;
        int index;
        if (objName == "d0")
        {
            price = UIManager.instance.gemHangUpShowInfo.buyOrdinaryStone;
            index = 1;
        }
        else if (objName == "d1")
        {
            price = UIManager.instance.gemHangUpShowInfo.buyRareStone;
            index = 2;
        }
        else
        {
            price = UIManager.instance.gemHangUpShowInfo.buyLegendStone;
            index = 3;
        }
        // When diamonds are short, a dialog is shown whose confirm action opens the recharge panel
        // at entry 0, instead of sending a request.
        if (GameManager.uInfo.diamond < price)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt((int)DefineContent.DiamondNotEnough),
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                },
                string.Empty, string.Empty, string.Empty, true, null);
            return;
        }

        TcpSend.ReqGameHangUpExchange(index, 2, null);
    }

    /// <summary>
    /// While the stone icon is held, a tip is shown; on release it is hidden.
    /// </summary>
    void PressChangeIcon(GameObject obj, bool press)
    {
        if (press)
        {
            int id = int.Parse(obj.name);
            // Arguments come from the object name, e.g. 1206 uses content id 1209 and the value 1
            // + (1206 - 1205) * 2 = 3.
            UIManager.instance.ShowMsgTips(
                0, false, 0, false, id
                , XMLManager.GetContentDSTplt(id + 3), 1 + (id - 1205) * 2
                , 0, false);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    /// <summary>
    /// Highlights a slot and opens either the buy panel (nothing owned) or the use panel (some
    /// owned), and fills in its text and price.
    /// </summary>
    void SelectItem(GameObject obj)
    {
        int index;
        if (UIManager.instance.BuygemHangUp)
        {
            // The buy shortcut always targets slot 1 and disables its count label, so the buy
            // branch below is taken even if the player owns that item.
            index = 1;
            m_addItemNumList[index].enabled = false;
            UIManager.instance.BuygemHangUp = false;
        }
        else
        {
            index = int.Parse(obj.name);
        }
        // Stored separately because InitPage can reset m_selectItemIndex to -1 while the buy panel
        // is still open.
        m_GetItemIndex = index;
        m_selectItemIndex = index;
        m_selectItemObj.SetActive(true);
        m_selectItemObj.transform.position = m_itemObjList[index].transform.position;
        if (!m_addItemNumList[index].enabled)
        {
            if (!m_buyItemPanel.activeSelf)
            {
                m_buyItemPanel.SetActive(true);
            }
            // The auto item has no VIP rule and its price comes from row 0; every other slot uses
            // its own row's VIP level and price.
            if (m_useItemNeedData[0].config_value[0] == m_itemTemplList[index].id)
            {
                ComTool.SetReplaceLabel(m_buyItemMsgTips, 1393, m_itemTemplList[index].effect_num);
                m_buyItemVipTips.text = string.Empty;
                m_onePrice.text = m_useItemNeedData[0].config_value[2].ToString();
            }
            else
            {
                ComTool.SetReplaceLabel(m_buyItemMsgTips, 1203, m_itemAddTime, m_itemTemplList[index].effect_num);
                if (m_useItemNeedData[index].config_value[1] != 0)
                {
                    ComTool.SetReplaceLabel(m_buyItemVipTips, 1204, m_useItemNeedData[index].config_value[1]);
                }
                else
                {
                    m_buyItemVipTips.text = string.Empty;
                }

                m_onePrice.text = m_useItemNeedData[index].config_value[2].ToString();
            }


            m_buyItemPrice.text = m_onePrice.text;
            m_buyNum = 1;
            // The most that can be bought is the count that current diamonds afford, clamped to
            // 1..99, e.g. 250 diamonds at 30 each gives 8.
            m_buyMaxNum = GameManager.uInfo.diamond / int.Parse(m_onePrice.text);
            if (m_buyMaxNum < 1)
            {
                m_buyMaxNum = 1;
            }
            else if (m_buyMaxNum > 99)
            {
                m_buyMaxNum = 99;
            }

            // Suppresses the slider callback caused by the next assignment, so m_buyNum stays 1.
            m_isChangeValue = false;
            m_buySlider.value = (float)m_buyNum / m_buyMaxNum;
            m_buyNumLab.text = "1";

            m_buyItemIcon.spriteName = m_itemTemplList[index].pic_id;
            m_buyItemNameLab.text = m_itemTemplList[index].name;
            m_buyItemQuality.spriteName = "quality" + m_itemTemplList[index].quality;
            // The buy button is greyed when the current total price is more than the player's
            // diamonds.
            m_buyItemBtn.color = GameManager.uInfo.diamond >= int.Parse(m_buyItemPrice.text) ? Color.white : Color.black;
        }
        else
        {
            if (!m_useItemPanel.activeSelf)
            {
                m_useItemPanel.SetActive(true);
            }
            m_useItemBtn.color = Color.white;
            m_useItemIcon.spriteName = m_itemTemplList[index].pic_id;
            m_useItemNameLab.text = m_itemTemplList[index].name;
            m_useItemQuality.spriteName = "quality" + m_itemTemplList[index].quality;
            m_useItemNum.text = GameManager.instrance.GetItemNum(m_itemTemplList[index].id).ToString();

            if (m_useItemNeedData[0].config_value[0] == m_itemTemplList[index].id)
            {
                ComTool.SetReplaceLabel(m_useItemDesp, 1393, m_itemTemplList[index].effect_num);
                ComTool.SetReplaceLabel(m_autoItemUseTips, 1395, UIManager.instance.gemHangUpShowInfo.autoGainTimes, m_overlayMaxNum);
                // The auto item can't be used past the cap, so its use button turns black once
                // autoGainTimes reaches m_overlayMaxNum.
                m_useItemBtn.color = UIManager.instance.gemHangUpShowInfo.autoGainTimes >= m_overlayMaxNum ? Color.black : Color.white;
            }
            else
            {
                ComTool.SetReplaceLabel(m_useItemDesp, 1203, m_itemAddTime, m_itemTemplList[index].effect_num);
                m_autoItemUseTips.text = string.Empty;
                m_useItemBtn.color = Color.white;
            }
           
        }
    }

    /// <summary>
    /// Sends a use request for one copy of the selected item after the client-side checks; the
    /// success text is shown without waiting for a reply.
    /// </summary>
    void UseItem(GameObject obj)
    {
        if (m_selectItemIndex < 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)DefineContent.CantNotAddItem));
            return;
        }
        // The auto item is limited only by the stored-uses cap, while any other item is refused
        // while a boost is still running (m_itemTime > 0).
        if (m_useItemNeedData[0].config_value[0] == m_itemTemplList[m_selectItemIndex].id)
        {
            if (UIManager.instance.gemHangUpShowInfo.autoGainTimes >= m_overlayMaxNum)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)DefineContent.CantAddItemMost));
                return;
            }
        }
        else if (m_itemTime > 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)DefineContent.CantUsingItem));
            return;
        }
        


        // Uses the bag entry's unique id, not the template id, and does nothing if the player
        // holds none.
        BagItemInfo itemInfo = GameManager.instrance.GetItemInfo(m_itemTemplList[m_selectItemIndex].id);
        if (itemInfo != null && itemInfo.num > 0)
        {
            TcpSend.RequestUseItem(itemInfo.uId, 1);
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)DefineContent.UseItemSuccess));
            // The auto item's panel stays open so several can be used in a row; InitPage then
            // refreshes it by selecting slot 0 again.
            if (m_useItemNeedData[0].config_value[0] != itemInfo.id)
            {
                m_useItemPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Asks the server for the stored stones; nothing is sent while the count is zero or below.
    /// </summary>
    void GetGem(GameObject obj)
    {
        if (UIManager.instance.gemHangUpShowInfo.hangUpCount <= 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt((int)DefineContent.NotEnoughGemss));
            return;
        }
        if (GuideManager.instance.SpecialpathIndex == (int)Paths.Download && GuideManager.instance.SpecialstepIndex == (int)GuideBaseStepIndex.SpecialBase4)
        {
            TcpSend.ReqGameHangUpReward(null);
            GameManager.instrance.isWaitReceive = true;
        }
        else
        {
            TcpSend.ReqGameHangUpReward(null);
        }
        
    }

    void ShowRulePanel(GameObject obj)
    {
        m_rulePanel.SetActive(true);
    }

    void CloseRulePanel(GameObject obj)
    {
        m_rulePanel.SetActive(false);
    }

    void CloseBuyItemPanel(GameObject obj)
    {
        m_buyItemPanel.SetActive(false);
    }
    void CloseUseItemPanel(GameObject obj)
    {
        m_useItemPanel.SetActive(false);
    }

    /// <summary>
    /// Buys m_buyNum copies of the remembered slot after the VIP and diamond checks; the panel
    /// closes first, even when a check fails.
    /// </summary>
    void BuyAddItem(GameObject obj)
    {
        m_buyItemPanel.SetActive(false);
        m_selectItemIndex = m_GetItemIndex;

        // The VIP requirement applies only to slots other than the auto item.
        if (m_useItemNeedData[0].config_value[0] != m_itemTemplList[m_selectItemIndex].id)
        {
            if (GameManager.uInfo.vipLv < m_useItemNeedData[m_selectItemIndex].config_value[1])
            {
                UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt((int)DefineContent.HaveNoVipGoOn)
                   , m_useItemNeedData[m_selectItemIndex].config_value[1]),
                   () =>
                   {
                       UIManager.instance.SetState(UIState.UI_RechargePanel);
                       if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                       {
                           UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                       }
                   },
                   string.Empty, string.Empty, string.Empty, true, null);
                return;
            }
        }


        // Checks against the total shown on the button, which is the unit price times m_buyNum.
        if (GameManager.uInfo.diamond < int.Parse(m_buyItemPrice.text))
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt((int)DefineContent.DiamondNotEnough),
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                },
                string.Empty, string.Empty, string.Empty, true, null);
            return;
        }

        TcpSend.RequestBuyStoreItem((int)ShopType.Handup, m_itemTemplList[m_selectItemIndex].id, m_buyNum);
    }

    /// <summary>
    /// Turns a slider move by the user into a whole quantity; it is ignored once after each change
    /// made from code.
    /// </summary>
    void SliderChangeEvent()
    {
        if (m_isChangeValue)
        {
            // The slider can go to 0, but at least one copy is bought, so values below one step
            // snap back to 1 / m_buyMaxNum.
            if (m_buySlider.value < 1.0f / m_buyMaxNum)
            {
                m_buyNum = 1;
                m_buySlider.value = 1.0f / m_buyMaxNum;
                m_buyNumLab.text = m_buyNum.ToString();
                m_buyItemPrice.text = (int.Parse(m_onePrice.text) * m_buyNum).ToString();
                return;
            }
            // Rounds to the nearest step, e.g. value 0.34 with max 10 gives 3 copies and a total
            // of 3 × unit price.
            m_buyNum = (Mathf.RoundToInt(m_buySlider.value * m_buyMaxNum));
            m_buyItemPrice.text = (int.Parse(m_onePrice.text) * m_buyNum).ToString();
            m_buyNumLab.text = m_buyNum.ToString();
        }
        m_isChangeValue = true;
    }

    /// <summary>
    /// The +/- buttons step the quantity within 1..m_buyMaxNum and move the slider to match without
    /// letting the callback recompute.
    /// </summary>
    void AddNum(GameObject obj)
    {
        if (m_buyNum >= m_buyMaxNum)
        {
            return;
        }
        m_buyNum += 1;
        m_isChangeValue = false;
        m_buySlider.value = (float)m_buyNum / m_buyMaxNum;
        m_buyNumLab.text = m_buyNum.ToString();
        m_buyItemPrice.text = (int.Parse(m_onePrice.text) * m_buyNum).ToString();
    }

    void MinusNum(GameObject obj)
    {
        if (m_buyNum <= 1)
        {
            return;
        }
        m_buyNum -= 1;
        m_isChangeValue = false;
        m_buySlider.value = (float)m_buyNum / m_buyMaxNum;
        m_buyNumLab.text = m_buyNum.ToString();
        m_buyItemPrice.text = (int.Parse(m_onePrice.text) * m_buyNum).ToString();
    }

    /// <summary>
    /// Runs once per start and does not loop: it keeps the remaining-time label current until the
    /// next minute boundary and then asks the server to show the data again, which refreshes the
    /// page.
    /// </summary>
    private IEnumerator StartCountTime()
    {
        int hour = 0;
        int minute = 0;
        if (m_itemTime > 0)
        {
            int itemSecond = 0;
            int limitSecond = 0;
            if (m_itemTime > 0)
            {
                // Shows whole minutes of (m_itemTime - 1) seconds as hours and minutes, e.g. 3600
                // shows 0h59m, 3660 shows 1h0m, 3700 shows 1h1m.
                hour = (m_itemTime / 3600) - ((m_itemTime % 3600 == 0 && m_itemTime % 60 == 0) ? 1 : 0);
                minute = m_itemTime % 3600 == 0 && m_itemTime % 60 == 0 ? 59 : (m_itemTime % 3600 / 60 - (m_itemTime % 60 == 0 ? 1 : 0));
                ComTool.SetReplaceLabel(m_itemTimeLab, 997, hour, minute);
                // Seconds until the next whole minute, e.g. 3700 gives 40; an exact minute gives
                // 60, so the wait is never zero.
                itemSecond = m_itemTime % 60;
                if (itemSecond == 0)
                {
                    itemSecond = 60;
                }
            }
            else if (m_itemTimeLab.gameObject.activeSelf)
            {
                m_itemTimeLab.gameObject.SetActive(false);
            }

            // limitSecond stays 0 in this method, so this first wait is zero seconds and the label
            // is only redrawn after it.
            int tempTime = itemSecond > limitSecond ? limitSecond : itemSecond;
            yield return new WaitForSeconds(tempTime);

            if (m_itemTime > 0)
            {
                m_itemTime -= tempTime;
            }
            if (m_itemTime <= 0 && m_itemTimeLab.gameObject.activeSelf)
            {
                m_itemTimeLab.gameObject.SetActive(false);
            }
           
            // With limitSecond at 0 this equals itemSecond, so the second wait covers the seconds
            // left until the minute boundary.
            tempTime = Math.Abs(limitSecond - itemSecond);

            if (m_itemTime > 0)
            {
                hour = (m_itemTime / 3600) - ((m_itemTime % 3600 == 0 && m_itemTime % 60 == 0) ? 1 : 0);
                minute = m_itemTime % 3600 == 0 && m_itemTime % 60 == 0 ? 59 : (m_itemTime % 3600 / 60 - (m_itemTime % 60 == 0 ? 1 : 0));
                ComTool.SetReplaceLabel(m_itemTimeLab, 997, hour, minute);
            }
            else if (m_itemTimeLab.gameObject.activeSelf)
            {
                m_itemTimeLab.gameObject.SetActive(false);
            }
            // After this wait, m_itemTime has moved down by itemSecond, so it sits on a whole
            // minute.
            yield return new WaitForSeconds(tempTime);

            if (m_itemTime > 0)
            {
                m_itemTime -= tempTime;
            }
            if (m_itemTime <= 0 && m_itemTimeLab.gameObject.activeSelf)
            {
                m_itemTimeLab.gameObject.SetActive(false);
            }
            
        }
        else
        {
            // With no active item, the page is simply refreshed once a minute so the accumulated
            // count stays current.
            yield return new WaitForSeconds(60);
           
           
        }
        // Resets the request type before asking for fresh hang-up data.
        UIManager.instance.m_gemHangUpReqType = ActivityRequestType.None;
        TcpSend.ReqGameHangUpShow(false);
    }
}
