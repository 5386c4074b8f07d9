/*
 * Shows one god equipment's star-up and stage-up screen: its icon, stage, stars, the current and
 * next attribute values, and the material needed for the next upgrade. Awake finds every widget
 * once and wires the buttons. SetInfo fills the screen from the equipment templates and chooses a
 * max-level, star-up or stage-up layout. Button handlers check level, material and diamonds before
 * sending requests. RefreshData, registered only while the component is enabled, takes the
 * resulting notifications, updates m_equipInfo and calls SetInfo again, so SetInfo must have run
 * before any button or notification is handled.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipGodStarUp : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and again in each SetInfo, so it points at the most recent instance to be woken
	/// or filled.
	/// </summary>
	public static EquipGodStarUp godStarUpView;
	private UISprite[] m_starList = new UISprite[GlobelManager.MAX_STAR_NUM];
	private UISprite m_icon;
	private UISprite m_quality;
	private UILabel m_stage;
	private UILabel m_name;

	/// <summary>
	/// These three lists are filled in child order in Awake and indexed in parallel by SetInfo, so
	/// row i of the current, next and increment columns belong together.
	/// </summary>
	private List<UILabel> m_curAttrList = new List<UILabel>();
	private List<UILabel> m_nextAttrList = new List<UILabel>();
	private List<UILabel> m_addAttrList = new List<UILabel>();

	private GameObject m_curAttrPanel;
	private GameObject m_nextAttrPanel;
	private GameObject m_starUpPanel;
	private UISlider m_expSlider;
	private UILabel m_processLab;
	private UILabel m_needNum;
	private UILabel m_ownNum;
	private UISprite m_starUpBtn;

	private GameObject m_stageUpPanel;
	private UISprite m_materialIcon;
	private UISprite m_materialQuality;
	private UILabel m_materialName;
	private UILabel m_materialNum;
	private UISprite m_stageUpBtn;
	private GameObject m_buyMaterialPanel;
	private UILabel m_priceDesp;
	private UILabel m_buyTimesLimitDesp;
	private UISprite m_buyOneBtn;
	private UILabel m_buyOneBtnLab;
	private UISprite m_buyFiveBtn;
	private TweenScale m_tweenScale;
	private TweenAlpha m_tweenAlpha;
	private GameObject m_maxLevelTips;

	/// <summary>
	/// Read once in Awake from the "fosterCostChaosNum" config; star-up is offered only when the
	/// owned count of item 283 reaches it.
	/// </summary>
	private int m_starUpNeedNum;

	private EquipInfo m_equipInfo;
	private T_base_godequip_Template m_godEquipTeml;

	/// <summary>
	/// Price of the next single purchase, computed in AddStarUpMaterial; DoBuyOne and DoBuyFive
	/// rely on it having been computed when the buy panel opened.
	/// </summary>
	private int m_materialPrice;
	private int m_materialBuyNum;
	private int m_materialBasePrice;
	private int m_addPrice;
	private int m_materialBuyLimit;
	/// <summary>
	/// Cost of the last purchase sent, kept so the id 3 notification in RefreshData can show it.
	/// </summary>
	private int m_buyCost;

	/// <summary>
	/// The level-up effect spawned under the icon; RemoveEffect returns it to the pool and clears
	/// it.
	/// </summary>
	private GameObject m_advanceLvUpEffect;

	private void Awake()
	{
		godStarUpView = this;
		Transform center = transform.FindChild("Center");
		m_icon = center.transform.FindChild("Icon").GetComponent<UISprite>();
		m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();

		m_stage = center.transform.FindChild("Stage").GetComponent<UILabel>();
		m_maxLevelTips = center.transform.FindChild("MaxLevelTips").gameObject;
		m_curAttrPanel = center.transform.FindChild("AttrPanel/CurAttr").gameObject;
		m_nextAttrPanel = center.transform.FindChild("AttrPanel/NextAttr").gameObject;
		m_buyMaterialPanel = center.transform.FindChild("BuyMaterialPanel").gameObject;
		m_tweenScale = m_buyMaterialPanel.transform.FindChild("TweenScale").GetComponent<TweenScale>();
		m_priceDesp = m_tweenScale.transform.FindChild("Desp").GetComponent<UILabel>();
		m_buyOneBtn = m_tweenScale.transform.FindChild("BuyBtn").GetComponent<UISprite>();
		m_buyOneBtnLab = m_buyOneBtn.transform.FindChild("Label").GetComponent<UILabel>();
		m_buyFiveBtn = m_tweenScale.transform.FindChild("BuyFiveBtn").GetComponent<UISprite>();
		m_buyTimesLimitDesp = m_tweenScale.transform.FindChild("BuyLimit").GetComponent<UILabel>();
		m_tweenAlpha = m_buyMaterialPanel.transform.FindChild("TweenAlpha").GetComponent<TweenAlpha>();

		m_name = center.transform.FindChild("AttrPanel/Name").GetComponent<UILabel>();
		Transform starsParent = center.transform.FindChild("AttrPanel/Stars");
		// Star sprites must be children named "0" to MAX_STAR_NUM - 1 under AttrPanel/Stars, or
		// GetComponent is called on a missing child.
		for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++)
		{
			m_starList[i] = starsParent.FindChild(i.ToString()).GetComponent<UISprite>();
		}
		Transform curAttrParent = transform.FindChild("Center/AttrPanel/CurAttr/Attr");
		foreach (Transform child in curAttrParent)
		{
			m_curAttrList.Add(child.GetComponent<UILabel>());
		}
		Transform nextAttrParent = transform.FindChild("Center/AttrPanel/NextAttr/Attr");
		foreach (Transform child in nextAttrParent)
		{
			m_nextAttrList.Add(child.GetComponent<UILabel>());
		}
		Transform addAttrParent = transform.FindChild("Center/AttrPanel/NextAttr/Add");
		foreach (Transform child in addAttrParent)
		{
			m_addAttrList.Add(child.GetComponent<UILabel>());
		}

		m_starUpPanel = transform.FindChild("Center/StarUpPanel").gameObject;
		m_expSlider = m_starUpPanel.transform.FindChild("Slider").GetComponent<UISlider>();
		m_processLab = m_expSlider.transform.FindChild("Process").GetComponent<UILabel>();
		m_needNum = m_starUpPanel.transform.FindChild("NeedNum").GetComponent<UILabel>();
		m_ownNum = m_starUpPanel.transform.FindChild("OwnNum").GetComponent<UILabel>();
		m_starUpBtn = m_starUpPanel.transform.FindChild("UpStarBtn").GetComponent<UISprite>();

		m_stageUpPanel = transform.FindChild("Center/StageUpPanel").gameObject;
		m_materialIcon = m_stageUpPanel.transform.FindChild("Icon").GetComponent<UISprite>();
		m_materialQuality = m_materialIcon.transform.FindChild("Quality").GetComponent<UISprite>();
		m_materialName = m_stageUpPanel.transform.FindChild("Name").GetComponent<UILabel>();
		m_materialNum = m_stageUpPanel.transform.FindChild("NeedNum").GetComponent<UILabel>();
		m_stageUpBtn = m_stageUpPanel.transform.FindChild("StageUpBtn").GetComponent<UISprite>();
		// Written to the label once here, because the required count comes from config and does
		// not change per equipment.
		m_starUpNeedNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
		m_needNum.text = m_starUpNeedNum.ToString();

		UIEventListener.Get(transform.FindChild("Center/CloseBtn").gameObject).onClick = ClosePanel;
		UIEventListener.Get(m_starUpBtn.gameObject).onClick = DoStarUp;
		UIEventListener.Get(m_stageUpBtn.gameObject).onClick = DoStageUp;
		UIEventListener.Get(m_maxLevelTips.transform.FindChild("Button").gameObject).onClick = ShowMaxLevelTips;
		UIEventListener.Get(m_starUpPanel.transform.FindChild("AddBtn").gameObject).onClick = AddStarUpMaterial;
		UIEventListener.Get(m_starUpPanel.transform.FindChild("Static/Icon1").gameObject).onClick = AddStarUpMaterial;
		UIEventListener.Get(m_buyOneBtn.gameObject).onClick = DoBuyOne;
		UIEventListener.Get(m_buyFiveBtn.gameObject).onClick = DoBuyFive;
		UIEventListener.Get(m_tweenScale.transform.FindChild("CloseBtn").gameObject).onClick = CloseBuyMaterialPanel;
		UIEventListener.Get(m_tweenScale.transform.FindChild("CancelBtn").gameObject).onClick = CloseBuyMaterialPanel;
		UIEventListener.Get(m_buyMaterialPanel.transform.FindChild("TweenAlpha/Mask").gameObject).onClick = CloseBuyMaterialPanel;

		// buyChaosPrice holds the base price at index 0 and the per-purchase increase at index 1;
		// AddStarUpMaterial and DoBuyFive combine them with the purchase count.
		m_materialBasePrice = XMLManager.GetBaseConfigDSTplt("buyChaosPrice").config_value[0];
		m_addPrice = XMLManager.GetBaseConfigDSTplt("buyChaosPrice").config_value[1];
		m_materialBuyNum = XMLManager.GetBaseConfigDSTplt("buyChaosNum").config_value[0];
	}

	private void OnEnable()
	{
		// Subscribing in OnEnable and removing in OnDisable ties refresh notifications to the time
		// the panel is shown.
		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip), RefreshData);
	}

	private void OnDisable()
	{
		NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshGodEuqip), RefreshData);
		// Cancelling the pending removal first and then removing at once keeps a pooled effect
		// from staying attached when the panel is hidden.
		CancelInvoke("RemoveEffect");
		RemoveEffect();
	}

	public void SetInfo(EquipInfo info)
	{
		// A null info leaves the previous contents and m_equipInfo unchanged.
		if (info == null)
		{
			return;
		}

		godStarUpView = this;
		m_equipInfo = info;
		m_godEquipTeml = XMLManager.GetGodequip(info.id);
		T_base_equip_Template equipTeml = XMLManager.GetBaseEquipDSTplt(m_godEquipTeml.equip_type);
		m_icon.spriteName = equipTeml.pic;
		// Equipment type 7 uses the "s_quality" sprite set and every other type "quality",
		// followed by the quality number; the stage-up material icon below repeats this rule.
		if (equipTeml.type == 7)
		{
			m_quality.spriteName = "s_quality" + equipTeml.quality;
		}
		else
		{
			m_quality.spriteName = "quality" + equipTeml.quality;
		}
		ComTool.SetReplaceLabel(m_stage, 1365, GameManager.instrance.NumToString(m_godEquipTeml.equip_stage));
		m_stage.color = UIManager.instance.getColor(m_godEquipTeml.equip_stage);
		m_name.text = equipTeml.name;
		m_name.color = UIManager.instance.getColor(equipTeml.quality);

		// No template for next_id means there is no further upgrade: the current attributes move
		// to x = 280 and only the max-level tips stay visible.
		if (!XMLManager.baseGodequip.HasTemplate(m_godEquipTeml.next_id))
		{
			m_curAttrPanel.transform.localPosition = new Vector3(280, 0, 0);
			m_nextAttrPanel.SetActive(false);
			m_starUpPanel.SetActive(false);
			m_stageUpPanel.SetActive(false);
			m_maxLevelTips.SetActive(true);
		}
		else
		{
			m_curAttrPanel.transform.localPosition = Vector3.zero;
			m_nextAttrPanel.SetActive(true);
			m_maxLevelTips.SetActive(false);
			T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
			// A higher star count in the next template means the next step is a star-up fed by
			// experience; otherwise it is a stage-up that consumes other copies.
			if (nextGodTeml.equip_star > m_godEquipTeml.equip_star)
			{
				m_starUpPanel.SetActive(true);
				m_stageUpPanel.SetActive(false);
				// Slider fill is exp over the experience needed for the next star, for example exp
				// 30 of 120 gives 0.25 and the text "30/120".
				m_expSlider.value = (float)info.exp / (float)nextGodTeml.up_star_exp;
				m_processLab.text = info.exp + "/" + nextGodTeml.up_star_exp;
				int ownNum = GameManager.instrance.GetItemNum(283);
				m_ownNum.text = ownNum.ToString();
				m_ownNum.color = ownNum >= m_starUpNeedNum ? Color.green : Color.red;
				// White or black only shows whether the button is usable; DoStarUp repeats the
				// level and material checks when clicked.
				m_starUpBtn.color = ownNum >= m_starUpNeedNum && GameManager.uInfo.level >= nextGodTeml.limit_lv ? Color.white : Color.black;
			}
			else
			{
				m_starUpPanel.SetActive(false);
				m_stageUpPanel.SetActive(true);
				m_materialIcon.spriteName = equipTeml.pic;
				if (equipTeml.type == 7)
				{
					m_materialQuality.spriteName = "s_quality" + equipTeml.quality;
				}
				else
				{
					m_materialQuality.spriteName = "quality" + equipTeml.quality;
				}
				m_materialName.text = equipTeml.name;
				// Counts matching god equipment other than m_equipInfo; the label turns green once
				// it reaches up_need_stage, shown as "3[-]/5" style text with a color prefix.
				int needGodEquipNum = GameManager.instrance.GetGodEquipNumExcept(m_equipInfo);
				string colorStr = needGodEquipNum >= nextGodTeml.up_need_stage ? "[25DD16]" : "[FF0000]";
				m_materialNum.text = colorStr + needGodEquipNum + "[-]/" + nextGodTeml.up_need_stage;
				m_stageUpBtn.color = needGodEquipNum >= nextGodTeml.up_need_stage && GameManager.uInfo.level >= nextGodTeml.limit_lv ? Color.white : Color.black;
			}
		}
		UIManager.instance.SetStar(m_starList, m_godEquipTeml.equip_star);

		// Rows are filled in order: one per template attribute, then combat power, then the halo
		// level, and any rows left are hidden. With 3 attributes and 6 labels, rows 0 to 2 hold
		// attributes, 3 power, 4 halo level and 5 is hidden.
		int effAttrIndex = 0;
		for (int i = 0; i < m_godEquipTeml.equip_attribute.Count; ++i)
		{
			// effAttrIndex is incremented once for each i below the label count, so inside this
			// check it equals i.
			if (i < m_curAttrList.Count)
			{
				m_curAttrList[i].enabled = true;
				ComTool.SetReplaceLabel(m_curAttrList[i], 16, XMLManager.GetBaseFightattrnameDSTplt(m_godEquipTeml.equip_attribute[i]).desc, m_godEquipTeml.equip_value[i]);
				if (XMLManager.baseGodequip.HasTemplate(m_godEquipTeml.next_id))
				{
					T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
					// 设置下一阶属性
					m_nextAttrList[effAttrIndex].enabled = true;
					m_nextAttrList[i].text = nextGodTeml.equip_value[i].ToString();

					// 设置属性增量
					m_addAttrList[effAttrIndex].gameObject.SetActive(true);
					// Increment is the next template's value minus the current one, for example
					// 120 - 100 shows 20.
					m_addAttrList[i].text = (nextGodTeml.equip_value[i] - m_godEquipTeml.equip_value[i]).ToString();

				}
				effAttrIndex++;
			}
		}
		// 设置战力
		if (effAttrIndex < m_curAttrList.Count)
		{
			m_curAttrList[effAttrIndex].enabled = true;
			ComTool.SetReplaceLabel(m_curAttrList[effAttrIndex], 16, XMLManager.GetContentDSTplt(804), info.combatPower);

			// 设置下一阶属性
			if (XMLManager.baseGodequip.HasTemplate(m_godEquipTeml.next_id))
			{
				T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
				m_nextAttrList[effAttrIndex].enabled = true;
				m_nextAttrList[effAttrIndex].text = nextGodTeml.equip_power.ToString();
				// 设置属性增量
				m_addAttrList[effAttrIndex].gameObject.SetActive(true);
				// The power increment is found by parsing back the next-power text just written
				// and subtracting the equipment's current combatPower.
				m_addAttrList[effAttrIndex].text = (int.Parse(m_nextAttrList[effAttrIndex].text) - info.combatPower).ToString();
			}
			effAttrIndex++;
		}
		// 设置神器光环等级
		if (effAttrIndex < m_curAttrList.Count)
		{
			m_curAttrList[effAttrIndex].enabled = true;
			ComTool.SetReplaceLabel(m_curAttrList[effAttrIndex], 16, XMLManager.GetContentDSTplt(1384), m_godEquipTeml.promote_haloslv);
			// 设置下一阶属性
			if (XMLManager.baseGodequip.HasTemplate(m_godEquipTeml.next_id))
			{
				T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
				m_nextAttrList[effAttrIndex].enabled = true;
				m_nextAttrList[effAttrIndex].text = nextGodTeml.promote_haloslv.ToString();
				// 设置属性增量
				if (nextGodTeml.promote_haloslv > m_godEquipTeml.promote_haloslv)
				{
					m_addAttrList[effAttrIndex].gameObject.SetActive(true);
					m_addAttrList[effAttrIndex].text = (nextGodTeml.promote_haloslv - m_godEquipTeml.promote_haloslv).ToString();
				}
				else
				{
					m_addAttrList[effAttrIndex].gameObject.SetActive(false);
				}
			}
			effAttrIndex++;
		}
		if (effAttrIndex < m_curAttrList.Count)
		{
			// Hides rows left over when this equipment has fewer entries than the previous one, so
			// stale values from an earlier SetInfo do not remain.
			for (int i = effAttrIndex; i < m_curAttrList.Count; ++i)
			{
				m_curAttrList[i].enabled = false;
				m_nextAttrList[i].enabled = false;
				m_addAttrList[i].gameObject.SetActive(false);
			}
		}
	}

	void ClosePanel(GameObject obj)
	{
		// Lets a parent EquipAttribute rebuild its page before this object goes back to the pool
		// rather than being destroyed.
		EquipAttribute eqa = transform.parent.GetComponent<EquipAttribute>();
		if (null != eqa)
		{
			eqa.InitPage();
		}
		PoolManager.instrance.RecycleResource(gameObject, false);
	}

	void DoStarUp(GameObject obj)
	{
		T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
		// Level is checked before materials, so a player short on both sees only the level message
		// with the required limit_lv.
		if (GameManager.uInfo.level < nextGodTeml.limit_lv)
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), nextGodTeml.limit_lv));
			return;
		}
		int ownNum = GameManager.instrance.GetItemNum(283);
		if (ownNum < m_starUpNeedNum)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(726));
			return;
		}
		// Operation code 1 is sent for star-up and 2 for stage-up; the screen is updated only when
		// the RefreshData notification arrives.
		TcpSend.RequestGodequipOperate(m_equipInfo.uId, 1);
		// Sets isWaitReceive only while m_OpebSpecialGuide is on.
		if (GuideManager.instance.m_OpebSpecialGuide)
		{
			GameManager.instrance.isWaitReceive = true;
		}
	}

	void DoStageUp(GameObject obj)
	{
		T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
		if (GameManager.uInfo.level < nextGodTeml.limit_lv)
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), nextGodTeml.limit_lv));
			return;
		}
		int ownNum = GameManager.instrance.GetGodEquipNumExcept(m_equipInfo);
		if (ownNum < nextGodTeml.up_need_stage)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1381));
			return;
		}
		TcpSend.RequestGodequipOperate(m_equipInfo.uId, 2);
	}

	void ShowMaxLevelTips(GameObject obj)
	{
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1382));
	}

	void AddStarUpMaterial(GameObject obj)
	{
		// Purchase limit is the base count plus the VIP level's chaos_num when the VIP level is
		// above zero; the same calculation is repeated in DoBuyOne and DoBuyFive.
		m_materialBuyLimit = XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
		if (GameManager.uInfo.vipLv > 0)
		{
			T_base_vip_Template vipTeml = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
			m_materialBuyLimit += vipTeml.chaos_num;
		}
		// Price rises by m_addPrice per purchase already made, for example base 10, increase 5 and
		// 2 purchases give 10 + 5 * 2 = 20.
		m_materialPrice = m_materialBasePrice + m_addPrice * GameManager.uInfo.buyChaosTimes;
		int leftTimes = m_materialBuyLimit - GameManager.uInfo.buyChaosTimes;
		ComTool.SetReplaceLabel(m_buyTimesLimitDesp, 1385, leftTimes, m_materialBuyLimit);
		// With no purchases left the single button stays white and takes label 6, and a click
		// leads DoBuyOne to the recharge panel instead of buying.
		if (leftTimes == 0)
		{
			m_buyOneBtn.color = Color.white;
			ComTool.SetLabel(m_buyOneBtnLab, 6);
		}
		else
		{
			m_buyOneBtn.color = GameManager.uInfo.diamond >= m_materialPrice ? Color.white : Color.black;
			ComTool.SetLabel(m_buyOneBtnLab, 1126);
		}
		int total5Price = m_materialPrice;
		// Adds the next four rising prices to the current one, for example base 10, increase 5 and
		// 2 purchases give 20 + 25 + 30 + 35 + 40 = 150.
		for (int i = 1; i < 5; i++)
		{
			total5Price += (m_materialBasePrice + m_addPrice * (GameManager.uInfo.buyChaosTimes + i));
		}
		m_buyFiveBtn.color = leftTimes >= 5 && GameManager.uInfo.diamond >= total5Price ? Color.white : Color.black;
		ComTool.SetReplaceLabel(m_priceDesp, 1383, m_materialPrice, m_materialBuyNum);
		// The open tweens play only when the panel opens; when it is already open this call just
		// refreshes prices and limits, as RefreshData does after a purchase.
		if (!m_buyMaterialPanel.activeSelf)
		{
			m_buyMaterialPanel.SetActive(true);
			m_tweenScale.ResetToBeginning();
			m_tweenScale.PlayForward();

			m_tweenAlpha.ResetToBeginning();
			m_tweenAlpha.PlayForward();
		}
	}

	void CloseBuyMaterialPanel(GameObject obj)
	{
		m_buyMaterialPanel.SetActive(false);
	}

	void DoBuyOne(GameObject obj)
	{
		m_materialBuyLimit = XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
		if (GameManager.uInfo.vipLv > 0)
		{
			T_base_vip_Template vipTeml = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
			m_materialBuyLimit += vipTeml.chaos_num;
		}
		int leftTimes = m_materialBuyLimit - GameManager.uInfo.buyChaosTimes;
		// When no purchases are left, opens the recharge panel, points it at target 0 if it has a
		// RechargeView, and closes this screen.
		if (leftTimes <= 0)
		{
			UIManager.instance.SetState(UIState.UI_RechargePanel, false);
			if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
			{
				UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
			}
			ClosePanel(null);
			return;
		}

		if (GameManager.uInfo.diamond < m_materialPrice)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
			return;
		}
		// Records the cost and increments the local purchase count before the request, so the next
		// price and remaining count already include this purchase.
		m_buyCost = m_materialPrice;
		GameManager.uInfo.buyChaosTimes++;
		TcpSend.RequestExchangeGold(2);
	}

	void DoBuyFive(GameObject obj)
	{
		m_materialBuyLimit = XMLManager.GetBaseConfigDSTplt("baseBuyChaosCount").config_value[0];
		if (GameManager.uInfo.vipLv > 0)
		{
			T_base_vip_Template vipTeml = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
			m_materialBuyLimit += vipTeml.chaos_num;
		}
		int leftTimes = m_materialBuyLimit - GameManager.uInfo.buyChaosTimes;
		// Buying five needs at least five purchases left; otherwise a message with 5 is shown and
		// nothing is sent.
		if (leftTimes < 5)
		{
			UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1386), 5));
			return;
		}
		int total5Price = m_materialPrice;
		for (int i = 1; i < 5; i++)
		{
			total5Price += (m_materialBasePrice + m_addPrice * (GameManager.uInfo.buyChaosTimes + i));
		}
		if (GameManager.uInfo.diamond < total5Price)
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
			return;
		}
		m_buyCost = total5Price;
		// Adds all five purchases to the local count at once, matching the five rising prices
		// summed above.
		GameManager.uInfo.buyChaosTimes += 5;
		TcpSend.RequestFiveChangeGold(2);
	}

	void RefreshData(params object[] args)
	{
		// args[0] selects the case: 1 and 2 carry an EquipMsg in args[1], 3 only refreshes the
		// material count and buy panel, and any other value does nothing.
		int id = (int)args[0];
		if (id == 1 || id == 2)
		{
			selvavel.proto.message.EquipMsg godEquipMsg = (selvavel.proto.message.EquipMsg)args[1];

			// A changed template id means the equipment moved to another template, which also
			// triggers the effect below.
			bool isCreateEffect = godEquipMsg.id != m_equipInfo.id;

			m_equipInfo.id = godEquipMsg.id;
			m_equipInfo.combatPower = godEquipMsg.combatPower;
			m_equipInfo.exp = godEquipMsg.exp;
			// godEquipUpstarOrStage suppresses the gain text for one notification and is reset
			// right after, so the next one shows it again.
			if (!UIManager.instance.godEquipUpstarOrStage)
			{
				string str = string.Empty;
				if (id == 1 && godEquipMsg.strengthenLv > 1)
				{
					str = string.Format(XMLManager.GetContentDSTplt(1400), godEquipMsg.strengthenLv) + ",";
				}
				// The gain shown is strengthenLv times fosterGainExp, for example 2 and 10 give
				// 20; for id 1 with strengthenLv above 1 a message with strengthenLv comes first.
				str += string.Format(XMLManager.GetContentDSTplt(1399), godEquipMsg.strengthenLv * XMLManager.GetBaseConfigDSTplt("fosterGainExp").config_value[0]);
				UIManager.instance.CreateFlyText(str);
			}
			UIManager.instance.godEquipUpstarOrStage = false;

			if (id == 2 || isCreateEffect)
			{
				// Cancelling and removing the old effect before spawning keeps at most one effect
				// under the icon, and the Invoke removes the new one after 2 seconds.
				CancelInvoke("RemoveEffect");
				RemoveEffect();
				m_advanceLvUpEffect = PoolManager.instrance.GetResource("FX_QiangHua_sj", m_icon.transform, -1);
				Invoke("RemoveEffect", 2);
			}
			SetInfo(m_equipInfo);
			GameManager.instrance.PlaySound("Zhuangbeiqianghua");
		}
		else if (id == 3)
		{
			if (m_buyMaterialPanel.activeSelf)
			{
				AddStarUpMaterial(null);
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(728) + m_buyCost);
			}
			// Assumes the next template exists, as in the star-up layout where the owned count and
			// button color live.
			T_base_godequip_Template nextGodTeml = XMLManager.GetGodequip(m_godEquipTeml.next_id);
			int ownNum = GameManager.instrance.GetItemNum(283);
			m_ownNum.text = ownNum.ToString();
			m_ownNum.color = ownNum >= m_starUpNeedNum ? Color.green : Color.red;
			m_starUpBtn.color = ownNum >= m_starUpNeedNum && GameManager.uInfo.level >= nextGodTeml.limit_lv ? Color.white : Color.black;
		}
	}

	void RemoveEffect()
	{
		// Clearing the field after recycling makes repeated calls from OnDisable, RefreshData and
		// the timed Invoke harmless.
		if (null != m_advanceLvUpEffect)
		{
			PoolManager.instrance.RecycleResource(m_advanceLvUpEffect, false);
			m_advanceLvUpEffect = null;
		}
	}
}
