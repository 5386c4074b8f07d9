/*
 * Shows the player's equipment bag as a table of pooled item cells, filtered by the tab the user
 * picks. A tab click, InitPage or the show-one-type event reaches DoChangeEquipType, which marks
 * the tab, may fade the list out, and then runs InitEquipItem to fill cells from GameManager's
 * equipment data. The table's reposition callback, ResetPosition, then resets scrolling, plays the
 * slide-in coroutine and turns culling back on. Tab 0 lists all equipment, with the type-7 list
 * first, and also works out the upgrade red point shown by the parent EquipView. The m_outCall
 * flag tells calls from code apart from user clicks, so only clicks raise the close and change
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipBagView : View {
	public enum EquipBagShowType { HeroEquip = 0 }
	//base data
	EquipModel		m_model;
	//ui
	GameObject		m_obj;
	/// <summary>
	/// Shown while a tab-switch slide plays; the TweenPosition onFinished callback set in Awake
	/// hides it again.
	/// </summary>
	GameObject		m_animMask;
	/// <summary>
	/// Currently selected tab, kept disabled as its pressed look; null before the first tab change
	/// and after InitDisable.
	/// </summary>
	GameObject		m_lastTagObj;
	GameObject		m_GodEquipRedPoint;
	UIScrollView	m_scrollView;
	UITable			m_equipInBagTable;

	/// <summary>
	/// Pooled UI_EquipItem cells; the list grows when a filter needs more cells, and unused tail
	/// cells are cleared and hidden rather than removed.
	/// </summary>
	List<GameObject> m_equipItemList	= new List<GameObject>();
	List<GameObject> m_tagList			= new List<GameObject>();
	/// <summary>
	/// Filled by m_model.Init in InitPage and read only by tab 0.
	/// </summary>
	List<EquipInfo> m_allEquipList		= new List<EquipInfo>();
	List<int> m_sellSelectUidList		= new List<int>();

	/// <summary>
	/// Number of cells filled by the last InitEquipItem; ResetPosition uses it to decide whether
	/// scrolling is allowed.
	/// </summary>
	int m_showNum;
	/// <summary>
	/// Tab index parsed from the tab object's name; 0 shows all equipment, and any other value is
	/// used as a key into GameManager.m_equipTypeEquipDic.
	/// </summary>
	int m_showType;
	/// <summary>
	/// Set when any shown item has position -1.
	/// </summary>
	bool  m_hasEquipSell;
	/// <summary>
	/// True only when the selection moves from one tab to a different tab; this triggers the
	/// fade-out and the slide-in.
	/// </summary>
	bool m_move;
	/// <summary>
	/// Delay before the cells are filled: 0 normally, 0.15 s when m_move is set.
	/// </summary>
	float m_time;
	/// <summary>
	/// True when the next DoChangeEquipType comes from InitPage or ShowOneTypeEquip rather than a
	/// click; it suppresses the events and is reset to false after each change.
	/// </summary>
	bool m_outCall;

	/// <summary>
	/// Last red point state, kept so that InitPage can apply it again when the page reopens.
	/// </summary>
	bool isGodRed;
	/// <summary>
	/// Item count needed for a star-up, read once from the base config.
	/// </summary>
	int m_starUpNeedNum;

	#region Init Method
	private void Awake() {
		m_model				= new EquipModel();
		m_scrollView		= transform.FindChild("ScrollView")			.GetComponent<UIScrollView>();
		m_equipInBagTable	= m_scrollView.transform.FindChild("Table")	.GetComponent<UITable>();
		m_animMask			= transform.FindChild("AnimMask").gameObject;
		m_GodEquipRedPoint	= transform.FindChild("Tag/7/Label/redPoint").gameObject;

		UIEventListener.Get(transform.FindChild("TakeOffStones").gameObject).onClick = TakeOffAllStones;
		// ResetPosition therefore runs after every reposition, which means after each
		// InitEquipItem.
		m_equipInBagTable.onReposition = ResetPosition;
		EventDelegate.Add(m_scrollView.GetComponent<TweenPosition>().onFinished, delegate() {
			m_animMask.SetActive(false);
		});

		// Eight tabs found at Tag/i/i; each tab's name is its show type, later read with
		// int.Parse.
		for (int i = 0; i < 8; ++i) {
			GameObject obj = transform.FindChild("Tag/" + i + "/" + i).gameObject;
			m_tagList.Add(obj);

			UIEventListener.Get(obj).onClick = DoChangeEquipType;
		}
		
		m_starUpNeedNum	= XMLManager.GetBaseConfigDSTplt("fosterCostChaosNum").config_value[0];
		// Pre-creates ten cells named by index, so small lists need no pool fetch while filling.
		for (int i = 0; i < 10; i++) {
			GameObject obj = PoolManager.instrance.GetResource("UI_EquipItem", m_equipInBagTable.transform, LayerMask.NameToLayer("UI"));
			obj.name = i.ToString();

			m_equipItemList.Add(obj);
		}

		m_equipInBagTable.repositionNow = true;

		isGodRed = false;
	}

	void OnEnable() {
		// The handlers are registered only while the view is active; OnDisable removes the same
		// pair.
		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowOneType),       ShowOneTypeEquip);
		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshEquipBagArrow),   RefreshEquipBagArrow);

		m_scrollView.enabled = true;
	}

	void OnDisable() {
		NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipShowOneType),       ShowOneTypeEquip);
		NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshEquipBagArrow),   RefreshEquipBagArrow);

		m_scrollView.enabled = false;
	}
	#endregion

	#region public 
	/// <summary>
	/// Reloads the equipment list, restores the red point and reselects the tab stored in
	/// UIManager.equipBagShowType; m_outCall is set first so this selection raises no events.
	/// </summary>
	public override void InitPage() {
		m_model.Init(ref m_allEquipList);
		m_sellSelectUidList.Clear();
		m_animMask.SetActive(false);
		m_outCall = true;
		m_GodEquipRedPoint.SetActive(isGodRed);

		// If no tab name matches the stored type, no tab is selected and the cells are left as
		// they were.
		for (int i = 0; i < m_tagList.Count; ++i) {
			if (int.Parse(m_tagList[i].name) == UIManager.instance.equipBagShowType) {
				DoChangeEquipType(m_tagList[i]);
				break;
			}
		}
	}
	
	/// <summary>
	/// Releases the selected tab and fades the list; because m_lastTagObj becomes null, the next
	/// tab change skips the fade and the slide.
	/// </summary>
	public void InitDisable() {
		if (null != m_lastTagObj) {
			m_lastTagObj.GetComponent<UIButton>().isEnabled		= true;
			m_lastTagObj.GetComponent<UISprite>().MakePixelPerfect();
			m_lastTagObj = null;
		}

		m_scrollView.GetComponent<TweenAlpha>().PlayForward();
	}
	#endregion
	
	#region private 
	/// <summary>
	/// Fills cells in order for m_showType, reusing pooled cells and fetching new ones past the end
	/// of the pool, then clears and hides the leftover cells. For each shown item it resets the
	/// selection, raises the select-refresh event again for the item equal to
	/// UIManager.selectEquipInfo, and notes items at position -1.
	/// </summary>
	void InitEquipItem() {

		m_hasEquipSell		= false;
		int iCount		= 0;
		m_showNum		= 0;
		EquipItem item	= null;
		// Culling is paused while cells change; ResetPosition turns it back on after the
		// reposition.
		m_equipInBagTable.GetComponent<UICullContent>().working = false;

			if (m_showType == 0) {
				bool isGoldCanUp = false;
				if (GameManager.m_equipTypeEquipDic.ContainsKey(7)) {
					iCount = GameManager.m_equipTypeEquipDic[7].Count;
					for (int i = 0; i < iCount; ++i) {
						// Type 1 entries get no cell here; they only feed the upgrade check and
						// then continue.
						if (GameManager.m_equipTypeEquipDic[7][i].type == 1) {
							EquipInfo tInfo = GameManager.m_equipTypeEquipDic[7][i];
							T_base_godequip_Template godEquipTemp = XMLManager.GetGodequip(tInfo.id);
							//属性没有满级
							if (XMLManager.baseGodequip.HasTemplate(godEquipTemp.next_id)) {
								T_base_godequip_Template nextGodEquipTemp = XMLManager.GetGodequip(godEquipTemp.next_id);
								//人物等级达到下一个形态神装等级
								if (GameManager.uInfo.level >= nextGodEquipTemp.limit_lv) {
									//可以星级升阶 材料满足 || 可以升阶 品阶不满足 && 材料满足
									if ((nextGodEquipTemp.up_star_exp > 0 && GameManager.instrance.GetItemNum(283) >= m_starUpNeedNum)
										|| (nextGodEquipTemp.up_star_exp == 0 && (GameManager.instrance.GetGodEquipNumExcept(tInfo) >= nextGodEquipTemp.up_need_stage) && nextGodEquipTemp.equip_stage < 5)) {
										// The red point is raised only while the equipment panel
										// or the squad panel is the current UI state.
										if (UIManager.instance.uiState == UIState.UI_EquipPanel || UIManager.instance.uiState == UIState.UI_SquadPanel) {
											isGoldCanUp = true;
										}
									}
								}
							}

							continue;
						}
						if (m_showNum < m_equipItemList.Count) {
							m_equipItemList[m_showNum].SetActive(true);
						} else {
							GameObject newObj	= PoolManager.instrance.GetResource("UI_EquipItem", m_equipInBagTable.transform, LayerMask.NameToLayer("UI"));
							newObj.name			= m_equipItemList.Count.ToString();
							m_equipItemList.Add(newObj);
						}
						// A true result from InitEquipInfo also raises the red point.
						if (m_equipItemList[m_showNum].GetComponent<EquipItem>().InitEquipInfo(GameManager.m_equipTypeEquipDic[7][i], EquipItemState.EquipBagView)) {
							isGoldCanUp = true;
						}
						item = m_equipItemList[m_showNum].GetComponent<EquipItem>();
						item.SELECT = false;
						if (item.m_equipInfo == UIManager.instance.selectEquipInfo) {
							NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipRefreshSelectItem), new System.Object[]{item});
						}

						if (!m_hasEquipSell && item.m_equipInfo.position == -1) {
							m_hasEquipSell = true;
						}

						m_showNum++;
					}	

					// Pushes the result to the EquipView of the last panel, found inside SquadView
					// when the squad panel is open.
					if (UIManager.instance.uiState == UIState.UI_SquadPanel) {
						UIManager.instance.m_lastPanel.GetComponent<SquadView> ().squadEquipView.GetComponent<EquipView> ().ShowGoldPoint (isGoldCanUp);
					} else {
						UIManager.instance.m_lastPanel.GetComponent<EquipView> ().ShowGoldPoint (isGoldCanUp);
					}
				}

				// Second pass over the full list, again skipping type 1; here the result of
				// InitEquipInfo is not used.
				iCount	= m_allEquipList.Count;
				for (int i = 0; i < iCount; ++i) {
					if (m_allEquipList[i].type == 1) {
						continue;
					}
					if (m_showNum < m_equipItemList.Count) {
						m_equipItemList[m_showNum].SetActive(true);
					} else {
						GameObject newObj	= PoolManager.instrance.GetResource("UI_EquipItem", m_equipInBagTable.transform, LayerMask.NameToLayer("UI"));
						newObj.name			= m_equipItemList.Count.ToString();
						m_equipItemList.Add(newObj);
					}
				m_equipItemList[m_showNum].GetComponent<EquipItem>().InitEquipInfo(m_allEquipList[i], EquipItemState.EquipBagView);
				item = m_equipItemList[m_showNum].GetComponent<EquipItem>();
				item.SELECT = false;
				if (item.m_equipInfo == UIManager.instance.selectEquipInfo) {
					NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipRefreshSelectItem), new System.Object[]{item});
				}

				if (!m_hasEquipSell && item.m_equipInfo.position == -1) {
					m_hasEquipSell = true;
				}
					m_showNum++;
				}	

			} else {
				// No ContainsKey check here, so m_showType must be a key of m_equipTypeEquipDic.
				iCount	= GameManager.m_equipTypeEquipDic[m_showType].Count;
				for (int i = 0; i < iCount; ++i) {
					if (GameManager.m_equipTypeEquipDic[m_showType][i].type == 1) {
						continue;
					}
					if (m_showNum < m_equipItemList.Count) {
						m_equipItemList[m_showNum].SetActive(true);
					} else {
						GameObject newObj	= PoolManager.instrance.GetResource("UI_EquipItem", m_equipInBagTable.transform, LayerMask.NameToLayer("UI"));
						m_equipItemList.Add(newObj);
					}
					m_equipItemList[m_showNum].GetComponent<EquipItem>().InitEquipInfo(GameManager.m_equipTypeEquipDic[m_showType][i], EquipItemState.EquipBagView);
					item = m_equipItemList[m_showNum].GetComponent<EquipItem>();
					item.SELECT = false;
					if (item.m_equipInfo == UIManager.instance.selectEquipInfo) {
						NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipRefreshSelectItem), new System.Object[]{item});
					}

					if (!m_hasEquipSell && item.m_equipInfo.position == -1) {
						m_hasEquipSell = true;
					}

					m_showNum++;
				}
			}

		// Leftover cells get a null info, which lets RefreshEquipBagArrow stop at the first of
		// them, and are then hidden.
		if (m_showNum < m_equipItemList.Count) {
			iCount	= m_equipItemList.Count;
			for (int i = m_showNum; i < iCount; ++i) {
				
				m_equipItemList[i].GetComponent<EquipItem>().InitEquipInfo(null, EquipItemState.EquipBagView);
				m_equipItemList[i].SetActive(false);
			}
		}

		// This triggers ResetPosition through onReposition.
		m_equipInBagTable.repositionNow = true;
		// Stores the tab so that the next InitPage reopens it.
		UIManager.instance.equipBagShowType = m_showType;
	}

	/// <summary>
	/// Resets the position.
	/// </summary>
	void ResetPosition() {

		m_scrollView.ResetPosition();
		// The coroutine is restarted, so a pending slide from a quick earlier switch is dropped.
		if (m_move) {
			StopCoroutine("DoAnimation");
			StartCoroutine("DoAnimation");
		}
		// Up to 16 items leave scrolling off at the reset position; for example 16 items keep it
		// off and 17 turn it on.
		if (m_showNum <= 16) {
			m_scrollView.enabled = false;
		} else { 
			m_scrollView.enabled = true;
		}
		m_equipInBagTable.GetComponent<UICullContent>().CollectChild();
		m_equipInBagTable.GetComponent<UICullContent>().working = true;
	}
	
	/// <summary>
	/// Waits m_time, then slides the list up from 700 units below its current position and fades it
	/// in again; the position is read after ResetPosition, so the slide ends at the reset spot.
	/// </summary>
	IEnumerator DoAnimation(){

		yield return new WaitForSeconds(m_time);
		m_scrollView.GetComponent<TweenPosition>().from = m_scrollView.transform.localPosition - new Vector3(0, 700, 0);
		m_scrollView.GetComponent<TweenPosition>().to = m_scrollView.transform.localPosition;
		m_scrollView.GetComponent<TweenPosition>().ResetToBeginning();
		m_scrollView.GetComponent<TweenPosition>().PlayForward();
		m_scrollView.GetComponent<TweenAlpha>().PlayForward();
		
	}

	/// <summary>
	/// Handler for the show-one-type event; args[0] must be the tab type as a boxed int, and a type
	/// with no matching tab does nothing.
	/// </summary>
	private void ShowOneTypeEquip(params object[] args) {
		int type	= (int)args[0];

		m_outCall	= true;
		for (int i = 0; i < m_tagList.Count; ++i) {
			if (int.Parse(m_tagList[i].name) == type) {
				DoChangeEquipType(m_tagList[i]);
				break;
			}
		}
	}

	/// <summary>
	/// Order of the switch: restore the previous tab, disable the new one, then fill the cells,
	/// immediately or after the fade.
	/// </summary>
	void DoChangeEquipType(GameObject obj) {
		if (!m_outCall) {
			NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipCloseUI), new System.Object[]{1});
		}
			
		m_move		= false;
		if (null != m_lastTagObj) {
			m_lastTagObj.GetComponent<UIButton>().isEnabled		= true;
			m_lastTagObj.GetComponent<UISprite>().MakePixelPerfect();

			// Clicking the same tab again refills the cells without any animation.
			if (m_lastTagObj != obj) {
				m_animMask.SetActive(true);
				m_move	= true;
			}
		}

		obj.GetComponent<UIButton>().isEnabled		= false;
		obj.GetComponent<UISprite>().MakePixelPerfect();

		m_lastTagObj		= obj;
		 
		m_time				= 0;
		if (m_move) {
			m_scrollView.GetComponent<TweenAlpha>().PlayReverse();
			m_time			= 0.15f;
		}
		m_showType = int.Parse(obj.name);
		if (m_time > 0) {
			// Delays the fill until the 0.15 s fade-out has run; Invoke finds InitEquipItem by its
			// name.
			Invoke("InitEquipItem", m_time);
		} else {
			InitEquipItem();
		}

		if (!m_outCall) {
			// Sends 2 for tab 7 and 1 for any other tab.
			NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipChangeGodEquip), new System.Object[]{m_showType == 7 ? 2 : 1});
		}

		m_outCall = false;
	}

	/// <summary>
	/// Asks for confirmation and sends the stone-removal request only if some equipment holds at
	/// least one stone; otherwise it shows a fly text.
	/// </summary>
	void TakeOffAllStones(GameObject obj) {
		bool state = false;
		foreach (KeyValuePair<int, EquipInfo> vPair in GameManager.equipList) {
			if (vPair.Value.equipStones.Count > 0) {
				state = true;
				break;
			}
		}

		if (state) {
		UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(2500),
			delegate() {
				TcpSend.ReqStoneDown();
				UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1362));
			}
			, XMLManager.GetContentDSTplt(3000),
			XMLManager.GetContentDSTplt(3912),
			XMLManager.GetContentDSTplt(4197),
			true, null);
		} else {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1361));
		}
	}

	/// <summary>
	/// Updates arrows on filled cells only; InitEquipItem puts every filled cell before the cleared
	/// ones, so the first null info ends the scan.
	/// </summary>
	void RefreshEquipBagArrow(params object[] args) {
		int iCount	= m_equipItemList.Count;
		for (int i = 0; i < iCount; ++i) {
			if (m_equipItemList[i].GetComponent<EquipItem>().m_equipInfo == null) {
				break;
			}
			m_equipItemList[i].GetComponent<EquipItem>().CheckArrow();
		}
	}
	#endregion

	/// <summary>
	/// 公共接口，控制主装备红点的显示
	/// </summary>
	/// <param name="isShow"></param>
	public void ShowGoldEquipPoint(bool isShow) {
		m_GodEquipRedPoint.SetActive(isShow);
		// Kept so that InitPage can restore the point.
		isGodRed = isShow;
	}
}
