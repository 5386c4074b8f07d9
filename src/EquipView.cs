/*
 * Drives the equipment screen by switching between its hero, bag, attribute and strengthen
 * sub-panels. While enabled it listens for notify events. Bag clicks flow from ClickBagEquipItem
 * into ShowEquipInfo, which fills the attribute panel, and DoCloseUI and DoChangeUI switch panels
 * by numeric code or by button name. ActivePanel keeps m_lastPanel as the one visible sub-panel.
 * Disabling resets that panel, the selection and the shared GameManager and UIManager equip state,
 * then removes the handlers. Awake must run first because every handler uses the panel references
 * it finds.
 */
using UnityEngine;

public class EquipView : View
{
	private GameObject m_obj;
	private GameObject m_secondPanel;
	private GameObject m_equipBagPanel;
	private GameObject m_equipStrengthenPanel;
	[HideInInspector]
	public GameObject m_equipAttributePanel;
	[HideInInspector]
	public GameObject m_equipHeroPanel;
	
	/// <summary>
	/// Sub-panel last shown through ActivePanel. It is null until the first activation and again
	/// after InitInDisable, which makes InitPage fall back to the hero panel.
	/// </summary>
	private GameObject m_lastPanel;
	/// <summary>
	/// Bag item that is currently highlighted; its SELECT flag is cleared whenever it is replaced
	/// or the view is disabled.
	/// </summary>
	private EquipItem m_selectEquipItem;
	private EquipInfo m_lastEquipInfo;
	private GameObject m_equipBookPanel;
	private GameObject m_equipBookBtn;
    /// <summary>
    /// Amount read from the first value of the fosterCostChaosNum config entry; CheckGodRedPoint
    /// compares the held item count against it.
    /// </summary>
    int m_starUpNeedNum;
	
	void Awake()
	{
		m_secondPanel = transform.FindChild("Panel/SecondPanel").gameObject;
		m_equipBagPanel =  m_secondPanel.transform.FindChild("EquipBagPanel").gameObject;
		m_equipStrengthenPanel = transform.FindChild("Panel/EquipStrengthen").gameObject;
		m_equipAttributePanel =  m_secondPanel.transform.FindChild("EquipAttribute").gameObject;
		m_equipHeroPanel =  m_secondPanel.transform.FindChild("EquipHero").gameObject;
		m_equipBookBtn 	= transform.FindChild("Top/EquipBookBtn").gameObject;
        m_starUpNeedNum = XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
		UIEventListener.Get(m_equipBookBtn).onClick = ShowEquipBook;
	}
	
	void OnEnable()
	{
		// Handlers are added here and removed in InitInDisable, so they are live only while the
		// view is enabled.
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipClickBag).ToString(), ClickBagEquipItem);
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipShowInfo).ToString(), ShowEquipInfo);
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipChangeUI).ToString(), DoChangeUI);
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipRefreshSelectItem).ToString(), RefreshSelectItem);
		NotifyManager.AddEventHandle(((FunctionAction)FunctionAction.Action_EquipCloseUI).ToString(), DoCloseUI);
		
		// The book button is shown only when the UI manager exists and is in the equipment panel
		// state.
		if(null != UIManager.instance && UIState.UI_EquipPanel == UIManager.instance.uiState)
		{
			m_equipBookBtn.SetActive(true);
		}
		else
		{
			m_equipBookBtn.SetActive(false);
		}
		
		// Code 4 resets the view to the bag list with the attribute panel hidden each time it
		// opens.
		DoCloseUI(4);
	}
	
	void OnDisable()
	{
		InitInDisable();
	}
	
	public override void InitPage()
	{
		// When strengthening is open it keeps focus and is only refreshed; otherwise the last
		// sub-panel, or the hero panel by default, is reactivated.
		if(m_equipStrengthenPanel.activeSelf)
		{
			m_equipStrengthenPanel.GetComponent<InnerView>().InitPage();
		}
		else
		{
			m_secondPanel.SetActive(true);
			if(null != m_lastPanel)
			{
				ActivePanel(m_lastPanel);
			}
			else
			{
				ActivePanel(m_equipHeroPanel);
			}
		}
		// ActivePanel already refreshes the panel it activates, so the bag is refreshed here only
		// when it was not that panel.
		if(m_lastPanel != m_equipBagPanel)
		{
			m_equipBagPanel.GetComponent<View>().InitPage();	
		}
		if(m_equipAttributePanel.activeSelf)
		{
			m_equipAttributePanel.GetComponent<View>().InitPage();	
		}
	}
	
	public void InitInDisable()
	{
		if(null == GameManager.instrance || null == UIManager.instance)
		{
			return;
		}

		// Resets the shared equip state and bag show type so the next opening starts in bag view
		// listing hero equipment.
		GameManager.instrance.equipState = EquipItemState.EquipBagView;
		UIManager.instance.equipBagShowType = (int)EquipBagView.EquipBagShowType.HeroEquip;
		m_lastEquipInfo = null;
		m_equipStrengthenPanel.SetActive(false);
		if(null != m_selectEquipItem)
		{
			m_selectEquipItem.SELECT = false;
			m_selectEquipItem = null;
		}
		m_equipBagPanel.GetComponent<EquipBagView>().InitDisable();
		m_equipHeroPanel.GetComponent<EquipHero>().InitDisable();
		m_lastPanel = null;
		
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipClickBag).ToString(), ClickBagEquipItem);
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipShowInfo).ToString(), ShowEquipInfo);
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipChangeUI).ToString(), DoChangeUI);
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipRefreshSelectItem).ToString(), RefreshSelectItem);
		NotifyManager.RemoveEventHandle(((FunctionAction)FunctionAction.Action_EquipCloseUI).ToString(), DoCloseUI);
	}
	
	void DoChangeUI(params object[] args)
	{
		// The first argument is the clicked button, and its object name picks the action.
		GameObject obj = (GameObject) args[0];
		switch(obj.name)
		{
		case "Strengthen":
			if(m_lastEquipInfo != UIManager.instance.selectEquipInfo)
			{
				m_lastEquipInfo = UIManager.instance.selectEquipInfo;
			}
			// Switches away from the second panel only when strengthening is not already the
			// recorded panel; the strengthen page is initialised after it is activated.
			if(m_lastPanel != m_equipStrengthenPanel)
			{
				m_secondPanel.SetActive(false);
				m_equipStrengthenPanel.SetActive(true);
				m_equipStrengthenPanel.GetComponent<InnerView>().InitPage();	
			}
			break;
		default:
			break;
		}
	}
	
	
	void ActivePanel(GameObject panel)
	{
		// Re-selecting the visible panel just refreshes it. Otherwise the previous panel is hidden
		// before the new one is shown, recorded and refreshed, so this method keeps at most one of
		// these panels active.
		if(m_lastPanel == panel)
		{
			m_lastPanel.GetComponent<View>().InitPage();
		}
		else
		{
			if(null != m_lastPanel)
			{
				m_lastPanel.SetActive(false);
			}
			panel.SetActive(true);
			m_lastPanel = panel;
			m_lastPanel.GetComponent<View>().InitPage();	
		}
	}
	
	
	void ClickBagEquipItem(params object[] args)
	{
		GameObject obj = (GameObject) args[0];
		// The previous highlight is cleared only in bag view state and only when a different item
		// was clicked; the clicked item then becomes the selection and its info is shown.
		if(null != m_selectEquipItem && obj != m_selectEquipItem.gameObject && GameManager.instrance.equipState == EquipItemState.EquipBagView)
		{
			m_selectEquipItem.SELECT = false;	
		}
		m_selectEquipItem = obj.GetComponent<EquipItem>();
		ShowEquipInfo(m_selectEquipItem.m_equipInfo);
	}
	
	
	void ShowEquipInfo(params object[] args)
	{
		EquipInfo tempEquipInfo = (EquipInfo)args[0];
		if(tempEquipInfo != null)
		{
			// With strengthening open, the click only refreshes that panel and the attribute panel
			// is left alone.
			if(m_equipStrengthenPanel.activeSelf)
			{
				m_equipStrengthenPanel.GetComponent<View>().InitPage();
			}
			else
			{
				// changeState is 0 when the equipment already sits at the selected hero's slot and
				// 1 when it does not. It becomes 2 when the hero already wears an item of the same
				// base type; for example, a bag item whose base type matches one in the hero's
				// list yields 2.
				int changeState = 0;
				if(tempEquipInfo.position == UIManager.instance.equipSelectHeroSite)
				{
				}
				else
				{
					changeState = 1;
					EquipInfo otherEquip = null;
					int tempid = 0;
					// A negative strengthen level marks an entry whose id must first be mapped
					// through the god equipment table to its equip_type before the base type can
					// be read.
					if(tempEquipInfo.strengthenLv >= 0)
					{
						tempid = tempEquipInfo.id;
					}
					else
					{
						tempid = XMLManager.GetGodequip(tempEquipInfo.id).equip_type;
					}
					int tType = XMLManager.GetBaseEquipDSTplt(tempid).type;
					// Scans the selected hero's equipped list and stops at the first item whose
					// base type matches.
					if(GameManager.EnEquipList.ContainsKey(UIManager.instance.equipSelectHeroSite))
					{
						int count = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite].Count;
						for(int i = 0; i < count; i ++ )
						{
							EquipInfo tempEquipInfo2 = GameManager.EnEquipList[UIManager.instance.equipSelectHeroSite][i];
							int tId = 0;
							if(tempEquipInfo2.strengthenLv >= 0)
							{
								tId = tempEquipInfo2.id;
							}
							else
							{
								tId = XMLManager.GetGodequip(tempEquipInfo2.id).equip_type;
							}
							int tType2 = XMLManager.GetBaseEquipDSTplt(tId).type;
							if(tType2 == tType)
							{
								otherEquip = tempEquipInfo2;
								break;
							}
						}
					}
					if(otherEquip != null)
					{
						changeState = 2;
					}
				}
				
				// The attribute panel replaces the bag list; both live inside the second panel.
				m_equipAttributePanel.SetActive(true);
				m_equipBagPanel.SetActive(false);
				m_equipAttributePanel.GetComponent<EquipAttribute>().SetInfo(tempEquipInfo,changeState,(int)EquipAttribute.AttributeShowType.EquipState);
			}
		}
	}
	
	void RefreshSelectItem(params object[] args)
	{
		// With an item argument, that item becomes the highlighted selection; with no arguments,
		// the current selection, if any, is cleared.
		if(args.Length > 0)
		{
			m_selectEquipItem = (EquipItem)args[0];
			m_selectEquipItem.SELECT = true;
		}
		else if(null != m_selectEquipItem)
		{
			m_selectEquipItem.SELECT = false;
			m_selectEquipItem = null;
		}
	}
	
	void DoCloseUI(params object[] args)
	{
		// Returns early when the attribute panel reference is not set yet.
		if(null == m_equipAttributePanel)
		{
			return;
		}
		// Codes: 0 shows the hero panel, 1 closes the attribute panel, 2 leaves strengthening and
		// refreshes the bag, hero and attribute panels, 3 shows attributes in place of the bag,
		// and 4 shows the bag.
		int state = (int)args[0];
		switch(state)
		{
		case 0:
			ActivePanel(m_equipHeroPanel);
			break;
		case 1:	//关闭attr UI界面
			// The attribute panel is swapped back to the bag when its synthetic panel exists and
			// is hidden, or when that panel exists and GameManager reports isEquip.
			if(m_secondPanel.transform.FindChild("EquipAttribute").GetComponent<EquipAttribute>().m_syntheticPanel != null)
			{
				if(!m_secondPanel.transform.FindChild("EquipAttribute").GetComponent<EquipAttribute>().m_syntheticPanel.activeSelf)
				{
					m_equipAttributePanel.SetActive(false);
					m_equipBagPanel.SetActive(true);
				}
			}
			if(m_secondPanel.transform.FindChild("EquipAttribute").GetComponent<EquipAttribute>().m_syntheticPanel != null)
			{
				if(GameManager.instrance.isEquip)
				{
					m_equipAttributePanel.SetActive(false);
					m_equipBagPanel.SetActive(true);
				}
			}
			break;
		case 2:
			m_secondPanel.SetActive(true);
			m_equipBagPanel.GetComponent<View>().InitPage();	
			m_equipHeroPanel.GetComponent<View>().InitPage();
			m_equipAttributePanel.GetComponent<View>().InitPage();
			m_equipStrengthenPanel.SetActive(false);
			break;
		case 3:
			m_equipAttributePanel.SetActive(true);
			m_equipBagPanel.SetActive(false);	
			break;
		case 4:
			m_equipAttributePanel.SetActive(false);
			m_equipBagPanel.SetActive(true);	
			break;
		default:
			break;
		}
	}
	
	void ClickCloseAttr(GameObject obj)
	{
		DoCloseUI(1);
	}
	
	private void ShowEquipBook(GameObject obj)
	{
		// A new pooled book panel is requested only when none is held or the held one is inactive,
		// so repeated clicks while it is open do nothing.
		if(null == m_equipBookPanel || !m_equipBookPanel.activeSelf)
       	{
			m_equipBookPanel = PoolManager.instrance.GetResource("UI_EquipBookPanel", transform);
		}
	}
	
	public override void RefreshPage (params object[] args)
	{
		// Type 0 refreshes the compound materials of an open book panel; type 1 does nothing.
		int t_type = (int)args[0];
		switch(t_type)
		{
		case 0:
			if(null != m_equipBookPanel && m_equipBookPanel.activeSelf)
			{
				m_equipBookPanel.GetComponent<EquipBook>().UpdateCompoundMetrial();
			}
			break;
		case 1:

			break;
		}
	}

	/// <summary>
	/// 显示紫装红点 新装备列表在EquipHero
	/// isActive为ture 显示新装备列表 false不显示新装备列表
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void ShowGoldPoint(bool isActive)
	{
		Debug.Log("ShowGoldPoint 红点提示");
		// Forwards the flag to both the hero panel and the bag panel so their red points stay in
		// step.
		m_equipHeroPanel.GetComponent<EquipHero>().ShowGoldEquipPoint(isActive);
		m_equipBagPanel.GetComponent<EquipBagView>().ShowGoldEquipPoint(isActive);
	}

	public void CheckGodRedPoint()
	{
		// Only hides the red points when the held count falls below m_starUpNeedNum; this method
		// never turns them on.
		int needChaos = GameManager.instrance.GetItemNum(283);
		if (needChaos < m_starUpNeedNum)
        {
			m_equipHeroPanel.GetComponent<EquipHero>().ShowGoldEquipPoint(false);
			m_equipBagPanel.GetComponent<EquipBagView>().ShowGoldEquipPoint(false);
		}
	}
}
