/*
 * Drives a relic shop screen with tabbed views: a box panel with essence and item-283 counts, two
 * lottery buttons and a material purchase popup, and a resolve panel that lists equipment for the
 * player to pick and resolve. Awake caches every child widget and wires click handlers, and
 * InitPage then fills the box panel, selects a tab and rebuilds the resolve list. Purchases raise
 * the local buy counters in GameManager.uInfo before sending the TCP request. Replies come back
 * through RefreshPage: type 1 plays an effect, and RemoveEffect later rebuilds the page and shows
 * the rewards. The RefreshData event re-renders the open popup.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using selvavel.proto.message;

public class RelicShopView : View
{
    /// <summary>
    /// Shows the essence count; its "Add" child opens the essence purchase panel, and RefreshPage
    /// type 0 refreshes it.
    /// </summary>
    private UILabel m_num;
    private UnityEngine.GameObject m_godBtn1;
    private UnityEngine.GameObject m_godBtn2;
    private UILabel m_godBtn1Lab;
    private UILabel m_godBtn2Lab;
    private GameObject m_lastTag;
    private GameObject cancelBtn;
    /// <summary>
    /// m_tagList and m_viewList are paired by index: the Bg of tag i selects child i of Panel/View,
    /// so both parents need children in the same order and count.
    /// </summary>
    private List<GameObject> m_tagList = new List<GameObject>();
    private List<GameObject> m_viewList = new List<GameObject>();
    private UISprite m_compoundIcon;
    private UISprite m_compoundIconKuang;
    private UISprite m_ResolveObj1;
    private UISprite m_ResolveObj2;
    private UILabel m_ResolveObjNum1;
    private UILabel m_ResolveObjNum2;
    private UnityEngine.GameObject m_ResolveBtn;
    private UIGrid m_parent;
    /// <summary>
    /// Pool of list entries reused across rebuilds; entries past the current equip count are
    /// hidden, never removed.
    /// </summary>
    private List<RelicItem> m_equips = new List<RelicItem>();
    /// <summary>
    /// Index of the active tab. OnDisable resets it to 0, so the next InitPage opens the first tab
    /// unless m_goToEquipResolve is set.
    /// </summary>
    public int m_tagIndex
    {
        get;
        set;
    }

    /// <summary>
    /// True only when the last InitCompoundPanel found at least one listed equip.
    /// </summary>
    public bool canResolve
    {
        get;
        set;
    }

    /// <summary>
    /// Currently selected list entry; DoResolve needs it to be non-null before it sends anything.
    /// </summary>
    private RelicItem m_lastItem;
    private Transform m_RelicInfo;
    private UILabel m_RelicInfo_name;
    private UILabel m_RelicInfo_lv;
    private UILabel m_RelicInfo_start;
    private UILabel m_RelicInfo_fight;

    private UISprite m_effectMask;
    private Transform m_effectParent;
    private GameObject m_effect;

    /// <summary>
    /// Tells RemoveEffect whether to show the reward popup. Only RefreshPage case 1 sets it true,
    /// after clearing any earlier effect with it false. OnDisable also clears it before calling
    /// RemoveEffect, so an early removal recycles the effect without rewards.
    /// </summary>
    private bool m_show;
    /// <summary>
    /// Held from RefreshPage until RemoveEffect reads its addItems.
    /// </summary>
    private ResResolveGodEquip m_resolveMsg;

    private GameObject m_buyMaterialPanel;
    private UILabel m_priceDesp;
    private UILabel m_lackPriceDesp;
    private UILabel m_buyTimesLimitDesp;

    private UISprite m_buyOneBtn;
    private UILabel m_buyOneBtnLab;
    private UISprite m_buyFiveBtn;

    private TweenScale m_tweenScale;
    private TweenAlpha m_tweenAlpha;

    /// <summary>
    /// Price of the next single material purchase, computed in ShowBuyHunDun. DoBuyOne and
    /// DoBuyFive reuse the value from the last time the popup was shown.
    /// </summary>
    private int m_materialPrice;
    private int m_materialBuyNum;
    private UILabel m_num2;
    /// <summary>
    /// m_materialBasePrice and m_addPrice are indices 0 and 1 of the buyChaosPrice config. The
    /// price of purchase n (0-based) is base + add * n.
    /// </summary>
    private int m_materialBasePrice;
    private int m_addPrice;
    /// <summary>
    /// Daily limit: baseBuyChaosCount plus the vip chaos_num. Each buy handler recomputes it.
    /// </summary>
    private int m_materialBuyLimit;

    /// <summary>
    /// Diamonds spent by the last material request; RefreshData appends it to the confirmation
    /// text.
    /// </summary>
    private int m_buyCost;

    /// <summary>
    /// Transform.FindChild returns null for a missing path, so any renamed child makes the chained
    /// GetComponent or gameObject access throw here.
    /// </summary>
    void Awake(){
        m_num = transform.FindChild("Panel/View/BoxPanel/RelicNum").GetComponent<UILabel>();
        m_num2 = transform.FindChild("Panel/View/BoxPanel/HunDunNum").GetComponent<UILabel>();
        m_godBtn1 = transform.FindChild("Panel/View/BoxPanel/Box/0/0").gameObject;
        m_godBtn2 = transform.FindChild("Panel/View/BoxPanel/Box/1/1").gameObject;
        m_godBtn1Lab = m_godBtn1.transform.FindChild("Label").GetComponent<UILabel>();
        m_godBtn2Lab = m_godBtn2.transform.FindChild("Label").GetComponent<UILabel>();
        m_effectParent = transform.FindChild("Panel/View/CompoundPanel/RelicIcon");
        m_compoundIcon = m_effectParent.transform.FindChild("Icon").GetComponent<UISprite>();
        m_compoundIconKuang = m_compoundIcon.transform.FindChild("kuang").GetComponent<UISprite>();
        m_RelicInfo = transform.FindChild("Panel/View/CompoundPanel/RelicInfo");
        // The name label lives under RelicIcon, not RelicInfo, so it stays visible when RelicInfo
        // is hidden. That is why the reset code writes placeholder text 696 into it.
        m_RelicInfo_name = m_effectParent.transform.FindChild("name").GetComponent<UILabel>();
        m_RelicInfo_lv = m_RelicInfo.FindChild("Lv").GetComponent<UILabel>();
        m_RelicInfo_start = m_RelicInfo.FindChild("start").GetComponent<UILabel>();
        m_RelicInfo_fight = m_RelicInfo.FindChild("fight").GetComponent<UILabel>();
        m_ResolveObj1 = transform.FindChild("Panel/View/CompoundPanel/Material/0/Icon").GetComponent<UISprite>();
        m_ResolveObj2 = transform.FindChild("Panel/View/CompoundPanel/Material/1/Icon").GetComponent<UISprite>();
        m_ResolveObjNum1 = transform.FindChild("Panel/View/CompoundPanel/Material/0/Label").GetComponent<UILabel>();
        m_ResolveObjNum2 = transform.FindChild("Panel/View/CompoundPanel/Material/1/Label").GetComponent<UILabel>();
        m_ResolveBtn = transform.FindChild("Panel/View/CompoundPanel/CompoundBtn").gameObject;
        m_parent = transform.FindChild("Panel/View/CompoundPanel/RelicList/Grid").GetComponent<UIGrid>();
        m_effectMask = transform.FindChild("Panel/Mask/Mask").GetComponent<UISprite>();

        m_buyMaterialPanel = transform.FindChild("Panel/View/BoxPanel/BuyMaterialPanel").gameObject;
        m_tweenScale = m_buyMaterialPanel.transform.FindChild("TweenScale").GetComponent<TweenScale>();
        m_priceDesp = m_tweenScale.transform.FindChild("Desp").GetComponent<UILabel>();
        m_lackPriceDesp = m_tweenScale.transform.FindChild("Lack_Desp").GetComponent<UILabel>();
        m_buyOneBtn = m_tweenScale.transform.FindChild("BuyBtn").GetComponent<UISprite>();
        cancelBtn = m_tweenScale.transform.FindChild("CancelBtn").gameObject;
        m_buyOneBtnLab = m_buyOneBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_buyFiveBtn = m_tweenScale.transform.FindChild("BuyFiveBtn").GetComponent<UISprite>();
        m_buyTimesLimitDesp = m_tweenScale.transform.FindChild("BuyLimit").GetComponent<UILabel>();
        m_tweenAlpha = m_buyMaterialPanel.transform.FindChild("TweenAlpha").GetComponent<TweenAlpha>();


        // Every child of Panel/Tag must have a Bg child; its position among siblings becomes its
        // tab index.
        Transform tagParent = transform.FindChild("Panel/Tag");
        foreach (Transform t in tagParent)
        {
            GameObject obj = t.transform.FindChild("Bg").gameObject;
            m_tagList.Add(obj);
            UIEventListener.Get(obj).onClick = ChangeView;
        }

        Transform viewParent = transform.FindChild("Panel/View");
        foreach (Transform t in viewParent)
        {
            m_viewList.Add(t.gameObject);
        }

        // Both lottery buttons share DoLottory, which tells them apart by the GameObject name "0".
        UIEventListener.Get(m_godBtn1).onClick = DoLottory;
        UIEventListener.Get(m_godBtn2).onClick = DoLottory;
        UIEventListener.Get(m_ResolveBtn).onClick = DoResolve;

        UIEventListener.Get(m_num.transform.FindChild("Add").gameObject).onClick = ShowBuyEssence;
        UIEventListener.Get(m_num2.transform.FindChild("Add").gameObject).onClick = ShowBuyHunDun;

        UIEventListener.Get(m_buyOneBtn.gameObject).onClick = DoBuyOne;
        UIEventListener.Get(m_buyFiveBtn.gameObject).onClick = DoBuyFive;
        UIEventListener.Get(m_tweenScale.transform.FindChild("CloseBtn").gameObject).onClick = CloseBuyMaterialPanel;
        UIEventListener.Get(m_tweenScale.transform.FindChild("CancelBtn").gameObject).onClick = CloseBuyMaterialPanel;
        UIEventListener.Get(m_buyMaterialPanel.transform.FindChild("TweenAlpha/Mask").gameObject).onClick = CloseBuyMaterialPanel;


        // Read once here, so config changes made after Awake do not reach this view's price math.
        m_materialBasePrice = XMLManager.GetBaseConfigDSTplt("buyChaosPrice").config_value[0];
        m_addPrice = XMLManager.GetBaseConfigDSTplt("buyChaosPrice").config_value[1];
        m_materialBuyNum = XMLManager.GetBaseConfigDSTplt("buyChaosNum").config_value[0];
    }

    /// <summary>
    /// Registers RefreshData while the view is active. BuyRelicItem 0 opens the essence purchase
    /// and 1 opens the material popup, then the flag is set to 2 so neither repeats on the next
    /// enable; other values do nothing.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip), RefreshData);

        if (UIManager.instance.BuyRelicItem == 0)
        {
            ShowBuyEssence(null);
            UIManager.instance.BuyRelicItem = 2;
        }

        if (UIManager.instance.BuyRelicItem == 1)
        {
            ShowBuyHunDun(null);
            UIManager.instance.BuyRelicItem = 2;
        }



    }

    /// <summary>
    /// Cancels a pending timed RemoveEffect and runs it now with m_show false. A live effect is
    /// recycled, and because RemoveEffect then calls InitPage, the page is rebuilt without a reward
    /// popup.
    /// </summary>
    void OnDisable()
    {
        m_tagIndex = 0;
        UIManager.instance.m_goToEquipResolve = false;

        CancelInvoke("RemoveEffect");
        m_show = false;
        RemoveEffect();

        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip), RefreshData);
    }

    /// <summary>
    /// Order matters: the counts are filled first, then the tab switch, then the list rebuild. In
    /// the resolve case m_lastTag is pointed at tab 0 first, so ChangeView deactivates view 0
    /// before activating view 1.
    /// </summary>
    public override void InitPage()
    {
        InitBoxPanel();

        if (!UIManager.instance.m_goToEquipResolve)
        {
            ChangeView(m_tagList[m_tagIndex]);
        }
        else
        {
            m_lastTag = m_tagList[0];
            ChangeView(m_tagList[1]);
        }
            
        // Runs whichever tab is active, so the resolve list is rebuilt even when tab 0 is shown;
        // for tab 1, ChangeView has already rebuilt it once.
        InitCompoundPanel();

		UIManager.instance.m_goToEquipResolve = false;


    }

    /// <summary>
    /// args[0] must be a boxed int: 0 refreshes the essence label, 1 expects a ResResolveGodEquip
    /// in args[1], and any other value is ignored.
    /// </summary>
    public override void RefreshPage(params object[] args)
    {
        int type = (int)args[0];
        switch (type)
        {
            case 0:
                m_num.text = GameManager.uInfo.essence.ToString();
                break;
            case 1:
                m_resolveMsg = (ResResolveGodEquip)args[1];

                // Any running effect is cleared without rewards first, so a second resolve before
                // 1.6 s does not leave the earlier effect behind.
                CancelInvoke("RemoveEffect");
                m_show = false;
                RemoveEffect();

                m_effect = PoolManager.instrance.GetResource("Fx_Ui_YiJiFenJie", m_effectParent.transform, LayerMask.NameToLayer("UI"));
                GameManager.instrance.PlaySound("Shenqifenjie");

                m_show = true;
                // The mask stays on for the whole effect; RemoveEffect is the only place that
                // turns it off.
                m_effectMask.enabled = true;

                // After 1.6 s RemoveEffect recycles the effect, rebuilds the page and shows the
                // items in m_resolveMsg.
                Invoke("RemoveEffect", 1.6f);


                break;
        }
    }

    private void InitBoxPanel()
    {
        m_num.text = GameManager.uInfo.essence.ToString();
        int itemNum = GameManager.instrance.GetItemNum(283);
        m_num2.text = itemNum.ToString();

        // The button labels show the same config values DoLottory compares essence against.
        m_godBtn1Lab.text = XMLManager.GetBaseConfigDSTplt("relicwarLottery").config_value[0].ToString();
        m_godBtn2Lab.text = XMLManager.GetBaseConfigDSTplt("topRelicwarLottery").config_value[0].ToString();

        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGodLottory);
    }

    /// <summary>
    /// Resets the detail area to its empty state, then rebuilds the list from
    /// GameManager.equipList.
    /// </summary>
    private void InitCompoundPanel()
    {
        //compound
        m_RelicInfo.gameObject.SetActive(false);
        m_RelicInfo_name.text = XMLManager.GetContentDSTplt(696);
        m_RelicInfo_name.color = Color.white;
        m_compoundIcon.enabled = false;
        m_compoundIconKuang.enabled = false;
        m_ResolveObj1.enabled = false;
        m_ResolveObj2.enabled = false;
        m_ResolveObjNum1.enabled = false;
        m_ResolveObjNum2.enabled = false;

        List<EquipInfo> list = new List<EquipInfo>();

        foreach (var item in GameManager.equipList)
        {
            // Only entries with strengthenLv == -1 and type == 0 are listed.
            if (item.Value.strengthenLv == -1 && item.Value.type == 0)
                list.Add(item.Value);
        }

        // Sorts by higher quality first, then by higher combatPower. Quality comes from the base
        // equip template reached through the godequip equip_type. Example: qualities 5 and 3 put
        // the 5 first; equal quality with powers 1200 and 900 puts 1200 first.
        list.Sort((EquipInfo A, EquipInfo B) =>
        {
            //先按品质排序
            int qA = XMLManager.GetBaseEquipDSTplt(XMLManager.GetGodequip(A.id).equip_type).quality;
            int qB = XMLManager.GetBaseEquipDSTplt(XMLManager.GetGodequip(B.id).equip_type).quality;
            if (qA != qB)
                return qB.CompareTo(qA);

            //品质一样按战力排序
            return B.combatPower.CompareTo(A.combatPower);
        });

        canResolve = false;

        //先imple再处理显示和隐藏
        for (int i = 0; i < m_equips.Count; i++)
        {
            m_equips[i].gameObject.SetActive(false);
        }

        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // When the list outgrows the pool, a new entry is taken from PoolManager under the
                // grid and appended, so indices keep matching list positions.
                if (i >= m_equips.Count)
                {
                    GameObject obj = PoolManager.instrance.GetResource("UI_RelicItem", m_parent.transform, LayerMask.NameToLayer("UI"));
                    RelicItem script = obj.GetComponent<RelicItem>();
                    script.GetComponent<RelicItem>().InitEquipInfo(list[i], EquipItemState.EquipBagView);
                    m_equips.Add(script);
                }
                else
                {
                    m_equips[i].InitEquipInfo(list[i], EquipItemState.EquipBagView);
                    m_equips[i].gameObject.SetActive(true);
                }
            }
            canResolve = true;
        }


        // The grid is told to lay out its children 0.05 s later, after this method has finished
        // its activations and deactivations.
        Invoke("WaitToReposition", 0.05f);

        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ButtonTip), BtnTipStyle.BtnGodResolve);
    }

    private void WaitToReposition()
    {
        m_parent.repositionNow = true;
    }

    /// <summary>
    /// Deselects the previous entry, selects this one and fills the detail area; item must be
    /// non-null. The first material is the template's resolve_cream, and the second is derived from
    /// the entry's exp.
    /// </summary>
    public void SetResolveInfo(RelicItem item)
    {

        if (null != m_lastItem)
        {
            m_lastItem.SELECT = false;
        }

        m_lastItem = item;
        m_lastItem.SELECT = true;

        m_compoundIcon.spriteName = item.template.pic;
        // The frame sprite name is built from the quality; for example, quality 4 gives
        // "s_quality4".
        m_compoundIconKuang.spriteName = "s_quality" + item.m_equipInfo.quality;

        m_compoundIconKuang.enabled = true;
        m_compoundIcon.enabled = true;

        T_base_godequip_Template equipTemplate = XMLManager.GetGodequip(item.m_equipInfo.id);

        m_RelicInfo_name.text = XMLManager.GetBaseEquipDSTplt(equipTemplate.equip_type).name;
        m_RelicInfo_name.color = UIManager.instance.getColor(item.m_equipInfo.quality);
        m_RelicInfo_lv.text = equipTemplate.equip_stage.ToString();
        m_RelicInfo_start.text = equipTemplate.equip_star.ToString();
        m_RelicInfo_fight.text = item.m_equipInfo.combatPower.ToString();
        m_RelicInfo.gameObject.SetActive(true);

        m_ResolveObjNum1.text = XMLManager.GetGodequip(item.m_equipInfo.id).resolve_cream.ToString();
        m_ResolveObjNum1.enabled = true;
        m_ResolveObj1.spriteName = "common_jinghua2";
        m_ResolveObj1.enabled = true;
        // (exp + resolve_exp) times the resolveRatio float, truncated toward zero by the int cast.
        // Example: exp 150 + resolve_exp 50 at ratio 0.5 gives 100; a total of 1 at 0.5 gives 0.5,
        // which becomes 0.
        int num2 = (int)((item.m_equipInfo.exp + XMLManager.GetGodequip(item.m_equipInfo.id).resolve_exp) * XMLManager.GetBaseConfigDSTplt("resolveRatio").config_float_value[0]);
        // A zero amount hides the second material slot entirely.
        if (num2 != 0)
        {
            m_ResolveObjNum2.text = num2.ToString();
            m_ResolveObjNum2.enabled = true;
            m_ResolveObj2.spriteName = "00283";
            m_ResolveObj2.enabled = true;
        }
        else
        {
            m_ResolveObjNum2.enabled = false;
            m_ResolveObj2.enabled = false;
        }

    }

    /// <summary>
    /// Deselects and forgets the entry, then restores the same empty state InitCompoundPanel starts
    /// from.
    /// </summary>
    private void ClearResolveInfo()
    {
        if (null != m_lastItem)
        {
            m_lastItem.SELECT = false;
            m_lastItem = null;
        }

        m_RelicInfo.gameObject.SetActive(false);
        m_RelicInfo_name.text = XMLManager.GetContentDSTplt(696);
        m_RelicInfo_name.color = Color.white;
        m_compoundIcon.enabled = false;
        m_compoundIconKuang.enabled = false;
        m_ResolveObj1.enabled = false;
        m_ResolveObj2.enabled = false;
        m_ResolveObjNum1.enabled = false;
        m_ResolveObjNum2.enabled = false;
    }

    /// <summary>
    /// obj must be in m_tagList; otherwise IndexOf returns -1 and the m_viewList indexer throws.
    /// The active tab is shown as a disabled UIButton, and MakePixelPerfect resizes its sprite
    /// after each state change. Every switch clears the selection, and tab 1 rebuilds the list.
    /// </summary>
    private void ChangeView(GameObject obj)
    {
        if (null != m_lastTag)
        {
            m_lastTag.GetComponent<UIButton>().isEnabled = true;
            m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
            m_viewList[m_tagList.IndexOf(m_lastTag)].SetActive(false);
        }
        m_lastTag = obj;
        m_lastTag.GetComponent<UIButton>().isEnabled = false;
        m_lastTag.GetComponent<UISprite>().MakePixelPerfect();
        m_tagIndex = m_tagList.IndexOf(m_lastTag);
        m_viewList[m_tagIndex].SetActive(true);

        ClearResolveInfo();
        if (m_tagIndex == 1)
        {
            InitCompoundPanel();
        }
    }

    /// <summary>
    /// Sends the selected entry's uId with operation code 3. The selection is not cleared here; if
    /// a RefreshPage case 1 follows, its effect ends in InitPage, which clears it.
    /// </summary>
    private void DoResolve(GameObject go)
    {
        Debug.Log("分解");
        if (null != m_lastItem)
        {
            TcpSend.RequestGodequipOperate(m_lastItem.m_equipInfo.uId, 3);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(679));
        }
    }

    /// <summary>
    /// The button named "0" requests draw type 0 at the relicwarLottery cost; the other requests
    /// type 1 at the topRelicwarLottery cost. Without enough essence, the essence purchase opens
    /// instead, and no essence is deducted locally.
    /// </summary>
    private void DoLottory(GameObject go)
    {
		if (go.name == "0")
        {
            if (GameManager.uInfo.essence >= XMLManager.GetBaseConfigDSTplt("relicwarLottery").config_value[0])
            {
                TcpSend.ReqRelicwarLottery(0);
            }
            else
            {
                ShowBuyEssence(null);
            }
        }
        else
        {
            if (GameManager.uInfo.essence >= XMLManager.GetBaseConfigDSTplt("topRelicwarLottery").config_value[0])
            {
                TcpSend.ReqRelicwarLottery(1);
            }
            else
            {
                ShowBuyEssence(null);
            }
        }
    }

    /// <summary>
    /// The limit is baseBuyEssenceCount plus the vip essence_num when a vip template exists for the
    /// level. The cost is price[0] + bought × price[1]; for example, with 20 and 10 after 3 buys,
    /// the cost is 50. The shared panel gets the remaining count and the BuyFiveTimes/BuyOneTimes
    /// callbacks.
    /// </summary>
    public void ShowBuyEssence(GameObject obj)
    {
        int buyTimesLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyEssenceCount").config_value[0];
        if (XMLManager.baseVipDS.HasTemplate((int)GameManager.uInfo.vipLv))
        {
            buyTimesLimit += (int)XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv).essence_num;
        }
        T_base_config_Template essencePrice = XMLManager.GetBaseConfigDSTplt("buyEssencePrice");
        int cost = (int)(essencePrice.config_value[0] + GameManager.uInfo.buyEssenceTimes * essencePrice.config_value[1]);

        UIManager.instance.ShowBuyMaterialPanel(transform, XMLManager.GetContentDSTplt(1494), cost,
            GameManager.AtlasDictionary["Atlas_Common"], "common_diamond", (int)XMLManager.GetBaseConfigDSTplt("buyEssenceNum").config_value[0],
            GameManager.AtlasDictionary["Atlas_Common"], "common_jinghua", buyTimesLimit - (int)GameManager.uInfo.buyEssenceTimes, buyTimesLimit, BuyFiveTimes, BuyOneTimes);
    }

    /// <summary>
    /// Fills and opens the local material popup. Example: base count 10 plus vip chaos_num 5 gives
    /// a limit of 15; with 3 bought, 12 remain, and with base 20 and add 10 the next price is 50.
    /// The vip bonus is added only when vipLv &gt; 0.
    /// </summary>
    private void ShowBuyHunDun(GameObject obj)
    {
        m_materialBuyLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
        if (GameManager.uInfo.vipLv > 0)
        {
            T_base_vip_Template Temp = XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv);
            m_materialBuyLimit += (int)Temp.chaos_num;
        }
        m_materialPrice = m_materialBasePrice + m_addPrice * (int)GameManager.uInfo.buyChaosTimes;
        int costMaterialNum = m_materialBuyLimit - (int)GameManager.uInfo.buyChaosTimes;

        m_buyFiveBtn.gameObject.SetActive(true);

        cancelBtn.gameObject.SetActive(true);


        // The button goes back to x 245.9 each time, because the top-vip sold-out branch moves it
        // to 11 and hides the five and cancel buttons.
        m_buyOneBtn.transform.localPosition = new Vector3(245.9f, m_buyOneBtn.transform.localPosition.y, m_buyOneBtn.transform.localPosition.z);
        
        // Only exactly zero remaining takes the sold-out layout. If a higher vip row exists, tip
        // 647 is filled with the next level and that level's essence_num + 1. Otherwise text 1091
        // is shown and the buy button is centered with label 3000.
        if (costMaterialNum == 0)
        {
            m_buyOneBtn.color = Color.white;
            ComTool.SetLabel(m_buyOneBtnLab, 817);

            m_buyTimesLimitDesp.transform.localPosition = new Vector3(0, 108f, 0);
            m_priceDesp.gameObject.SetActive(false);
            m_lackPriceDesp.gameObject.SetActive(true);
            string tip = string.Empty;
            if (GameManager.uInfo.vipLv < XMLManager.baseVipDS.DataSet.Count)
            {
                tip = string.Format(XMLManager.GetContentDSTplt(647),(GameManager.uInfo.vipLv + 1 ),(XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv+1).essence_num+1).ToString());
            }
            else
            {
                tip = XMLManager.GetContentDSTplt(1091);
                m_buyFiveBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(false);

                m_buyOneBtn.transform.localPosition = new Vector3(11f, m_buyOneBtn.transform.localPosition.y, m_buyOneBtn.transform.localPosition.z);
                ComTool.SetLabel(m_buyOneBtnLab, 3000);
            }
            m_lackPriceDesp.text = tip;
        }
        else
        {
            // A black tint only signals that diamonds are short; the click still reaches DoBuyOne,
            // which checks again.
            m_buyOneBtn.color = GameManager.uInfo.diamond >= m_materialPrice ? Color.white : Color.black;
            ComTool.SetLabel(m_buyOneBtnLab, 1126);
            m_buyTimesLimitDesp.transform.localPosition = new Vector3(0, -17.47f, 0);
            m_priceDesp.gameObject.SetActive(true);
            m_lackPriceDesp.gameObject.SetActive(false);

            ComTool.SetReplaceLabel(m_priceDesp, 1383, m_materialPrice, m_materialBuyNum);
        }

        // The five-purchase total is the sum of the next five single prices. Example: base 20, add
        // 10 and 3 bought give 50+60+70+80+90 = 350.
        int tfivePrice = m_materialPrice;
        for (int i = 1; i < 5; i++)
        {
            tfivePrice += m_materialBasePrice + m_addPrice * (int)(GameManager.uInfo.buyChaosTimes + i);
        }
        // The five button stays white only with at least five purchases left and enough diamonds
        // for the whole total.
        m_buyFiveBtn.color = costMaterialNum >= 5 && GameManager.uInfo.diamond >= tfivePrice ? Color.white : Color.black;

        ComTool.SetReplaceLabel(m_buyTimesLimitDesp, 1385, costMaterialNum, m_materialBuyLimit);

        

        // The open tweens play only when the popup was hidden, so re-calls while it is open, as
        // from RefreshData, just refresh its contents.
        if (!m_buyMaterialPanel.activeSelf)
        {
            m_buyMaterialPanel.SetActive(true);
            m_tweenScale.ResetToBeginning();
            m_tweenScale.PlayForward();
            m_tweenAlpha.ResetToBeginning();
            m_tweenAlpha.PlayForward();
        }
    }

    /// <summary>
    /// Refuses when bought + 5 would pass the limit; for example, limit 12 with 8 bought gives 13
    /// &gt; 12. The cost sums prices at bought+0 through bought+4. If diamonds are short, a
    /// recharge prompt appears; otherwise the local counter rises by 5 before the request. The
    /// panel is re-rendered either way.
    /// </summary>
    private void BuyFiveTimes()
    {
        int buyTimesLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyEssenceCount").config_value[0];
        if (XMLManager.baseVipDS.HasTemplate((int)GameManager.uInfo.vipLv))
        {
            buyTimesLimit += (int)XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv).essence_num;
        }
        if (GameManager.uInfo.buyEssenceTimes + 5 > buyTimesLimit)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1771));
            return;
        }
        T_base_config_Template essencePrice = XMLManager.GetBaseConfigDSTplt("buyEssencePrice");
        int baseCost = 0;
        for (int i = 0; i < 5; i++)
        {
            baseCost += (int)(essencePrice.config_value[0] + (GameManager.uInfo.buyEssenceTimes + i) * essencePrice.config_value[1]);
        }
        if (GameManager.uInfo.diamond < baseCost)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true);
        }
        else
        {
            GameManager.uInfo.buyEssenceTimes += 5;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(972));

            TcpSend.RequestFiveChangeGold(MoneyChangeType.ESSENCE);
        }
        ShowBuyEssence(null);
    }

    /// <summary>
    /// At the limit, the shared purchase panel is hidden and a recharge prompt is shown with no
    /// re-render. Otherwise this matches BuyFiveTimes for a single unit: one price, a counter
    /// increase of 1 and RequestExchangeGold.
    /// </summary>
    private void BuyOneTimes()
    {
        int buyTimesLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyEssenceCount").config_value[0];
        if (XMLManager.baseVipDS.HasTemplate((int)GameManager.uInfo.vipLv))
        {
            buyTimesLimit += (int)XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv).essence_num;
        }
        if (GameManager.uInfo.buyEssenceTimes >= buyTimesLimit)
        {
            GameManager.instrance.HideTip(ref UIManager.buyMaterialPanel);
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1495),
               () =>
               {
                   UIManager.instance.SetState(UIState.UI_RechargePanel);
                   if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                   {
                       UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                   }
               }, string.Empty, string.Empty, string.Empty, true);

            return;
        }

        T_base_config_Template essencePrice = XMLManager.GetBaseConfigDSTplt("buyEssencePrice");
        int baseCost = (int)(essencePrice.config_value[0] + GameManager.uInfo.buyEssenceTimes * essencePrice.config_value[1]);
        if (GameManager.uInfo.diamond < baseCost)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);

                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true);
        }
        else
        {
            GameManager.uInfo.buyEssenceTimes++;
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(972));

            TcpSend.RequestExchangeGold(MoneyChangeType.ESSENCE);
        }
        ShowBuyEssence(null);
    }

    /// <summary>
    /// With no live effect, this only hides the mask. Otherwise it recycles the effect, and
    /// InitPage rebuilds counts, tab and list, clearing the selection. When m_show is set, each
    /// addItems entry is converted into an ArenRewardItem for the reward popup on hallView. m_show
    /// itself is not reset here.
    /// </summary>
    private void RemoveEffect()
    {
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect);
            m_effect = null;
            InitPage();

            //掉落特效
            if (m_show)
            {
                List<ArenRewardItem> list = new List<ArenRewardItem>();
                int count = m_resolveMsg.addItems.Count;
                for (int i = 0; i < count; i++)
                {
                    ArenRewardItem tmp = new ArenRewardItem();
                    tmp.id = m_resolveMsg.addItems[i].itemId;
                    tmp.itemNum = m_resolveMsg.addItems[i].num;
                    tmp.type = (RewardType)m_resolveMsg.addItems[i].type;
                    list.Add(tmp);
                }
                GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, list, null);
            }

        }

        m_effectMask.enabled = false;
    }

    /// <summary>
    /// Hides the popup at once, without reversing the tweens.
    /// </summary>
    private void CloseBuyMaterialPanel(GameObject obj)
    {
        m_buyMaterialPanel.SetActive(false);
    }

    /// <summary>
    /// Sold out: moves to the recharge panel if a next vip template exists, otherwise closes. Short
    /// on diamonds: shows a prompt. Otherwise the popup is updated as if the purchase succeeded:
    /// the shown remaining count drops by one, and the last unit switches to the sold-out layout.
    /// m_buyCost is recorded and buyChaosTimes is raised before the request.
    /// </summary>
    private void DoBuyOne(GameObject obj)
    {
        m_materialBuyLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
        if (GameManager.uInfo.vipLv > 0)
        {
            T_base_vip_Template Temp = XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv);
            m_materialBuyLimit += (int)Temp.chaos_num;
        }
        int costMaterialNum = m_materialBuyLimit - (int)GameManager.uInfo.buyChaosTimes;
        if (costMaterialNum <= 0)
        {
            if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv + 1))
            {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                }
            }
            else
            {
                CloseBuyMaterialPanel(null);
            }
            return;
        }

        if (GameManager.uInfo.diamond < m_materialPrice)
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),
                () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);

                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, string.Empty, string.Empty, string.Empty, true);
            return;
        }

        // Five-buy becomes impossible once fewer than five would remain after this buy; for
        // example, 6 left leaves 5, so it stays, while 5 left leaves 4, so it turns black.
        if (costMaterialNum < 6)
        {
            m_buyFiveBtn.color = Color.black;
        }

        ComTool.SetReplaceLabel(m_buyTimesLimitDesp, 1385, costMaterialNum - 1, m_materialBuyLimit);

        if (costMaterialNum == 1)
        {
            m_buyOneBtn.color = Color.white;
            ComTool.SetLabel(m_buyOneBtnLab, 817);

            m_buyTimesLimitDesp.transform.localPosition = new Vector3(0, 108f, 0);
            m_priceDesp.gameObject.SetActive(false);
            m_lackPriceDesp.gameObject.SetActive(true);
            string tip = string.Empty;
            if (GameManager.uInfo.vipLv < XMLManager.baseVipDS.DataSet.Count)
            {
                tip = string.Format(XMLManager.GetContentDSTplt(647), (GameManager.uInfo.vipLv + 1), (XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv + 1).essence_num + 1).ToString());
            }
            else
            {
                tip = XMLManager.GetContentDSTplt(1091);
                m_buyFiveBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(false);

                m_buyOneBtn.transform.localPosition = new Vector3(11f, m_buyOneBtn.transform.localPosition.y, m_buyOneBtn.transform.localPosition.z);
                ComTool.SetLabel(m_buyOneBtnLab, 3000);
            }
            m_lackPriceDesp.text = tip;
        }

        m_buyCost = m_materialPrice;
        GameManager.uInfo.buyChaosTimes += 1;
       
        TcpSend.RequestExchangeGold(MoneyChangeType.ARENE_HUN_DUN);
    }

    /// <summary>
    /// Fewer than five remaining shows text 1386 formatted with 5 and returns; a remaining count of
    /// exactly 1 has already reset the buy-one label. Otherwise the popup shows remaining − 5,
    /// turns five-buy black under 10, and switches to the sold-out layout at exactly 5. These label
    /// and layout changes are made before the diamond check.
    /// </summary>
    private void DoBuyFive(GameObject obj)
    {
        m_materialBuyLimit = (int)XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
        if (GameManager.uInfo.vipLv > 0)
        {
            T_base_vip_Template Temp = XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv);
            m_materialBuyLimit += (int)Temp.chaos_num;
        }
        int costMaterialNum = m_materialBuyLimit - (int)GameManager.uInfo.buyChaosTimes;
        if (costMaterialNum == 1)
        {
            m_buyOneBtn.color = Color.white;
            ComTool.SetLabel(m_buyOneBtnLab, 817);
        }
        if (costMaterialNum < 5)
        {

            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1386),5));
            return;
        }

        ComTool.SetReplaceLabel(m_buyTimesLimitDesp, 1385, costMaterialNum - 5, m_materialBuyLimit);

        if (costMaterialNum < 10)
        {
            m_buyFiveBtn.color = Color.black;
        }
        if (costMaterialNum == 5)
        {
            m_buyOneBtn.color = Color.white;
            ComTool.SetLabel(m_buyOneBtnLab, 817);

            m_buyTimesLimitDesp.transform.localPosition = new Vector3(0, 108f, 0);
            m_priceDesp.gameObject.SetActive(false);
            m_lackPriceDesp.gameObject.SetActive(true);
            string tip = string.Empty;
            if (GameManager.uInfo.vipLv < XMLManager.baseVipDS.DataSet.Count)
            {
                tip = string.Format(XMLManager.GetContentDSTplt(647),(GameManager.uInfo.vipLv + 1), (XMLManager.GetBaseVipDSTplt((int)GameManager.uInfo.vipLv + 1).essence_num + 1).ToString());
            }
            else
            {
                tip = XMLManager.GetContentDSTplt(1091);
                m_buyFiveBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(false);

                m_buyOneBtn.transform.localPosition = new Vector3(11f, m_buyOneBtn.transform.localPosition.y, m_buyOneBtn.transform.localPosition.z);
                ComTool.SetLabel(m_buyOneBtnLab, 3000);
            }
            m_lackPriceDesp.text = tip;
        } 

        // Sums prices at buyChaosTimes+0 through +4, the same total ShowBuyHunDun used to tint the
        // five button.
        int cost = m_materialPrice;
        for (int i = 1; i < 5; i++)
        {
            cost += m_materialBasePrice + m_addPrice * ((int)GameManager.uInfo.buyChaosTimes + i);
        }
        if (GameManager.uInfo.diamond < cost)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
            return;
        }

        // buyChaosTimes is raised by 5 before the request, so the next ShowBuyHunDun prices from
        // the new count.
        m_buyCost = cost;
        GameManager.uInfo.buyChaosTimes += 5;
        
        TcpSend.RequestFiveChangeGold(MoneyChangeType.ARENE_HUN_DUN);
    }

    /// <summary>
    /// Event handler registered in OnEnable, and only type 3 is handled. An open popup is
    /// re-rendered from the updated buyChaosTimes, with text 728 followed by m_buyCost. The
    /// item-283 label is refreshed whether or not the popup is open.
    /// </summary>
    private void RefreshData(params object[] args)
    {
        int type = (int)args[0];
        if (type == 3)
        {
            if (m_buyMaterialPanel.activeSelf)
            {
                ShowBuyHunDun(null);
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(728) + m_buyCost);
            }
		
			int itemNum = GameManager.instrance.GetItemNum(283);
			m_num2.text = itemNum.ToString();
        }
    }
}
