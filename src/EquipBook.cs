/*
 * Equipment catalog panel. Awake sorts every base equipment template into seven lists, one for
 * each tab, and wires the tab and close buttons. Templates with an outfit go to list 6 once per
 * outfit, type-7 templates go to list 7, and the rest go to the list keyed by their quality.
 * Choosing a tab fills pooled cells from its list: tab 6 uses a separate outfit view, and extra
 * cells are hidden. Cell clicks raise the show-attr event, which builds a preview EquipInfo and
 * opens EquipAttribute.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipBook : MonoBehaviour {
	UIScrollView	m_scrollView;
	UIGrid			m_grid;
	/// <summary>
	/// First child of Center/Tag; it is shown again each time the panel is enabled.
	/// </summary>
	GameObject		m_defaultag;
	GameObject		m_lastTag;

	bool			m_modelActive;
	EquipAttribute	m_equipAttribute;

	UIScrollView    outFitView;
	UIGrid	        m_outFitgrid;
	List<EquipBookItem>		m_bookItemList	= new List<EquipBookItem>();
	/// <summary>
	/// Keys 1 to 7 are created in InitData; every tab name must parse to one of them.
	/// </summary>
	Dictionary<int, List<EquipBaseInfo>>	m_equipDic		= new Dictionary<int, List<EquipBaseInfo>>();
	List<EquipBookOutFitItem> m_outFitItemList = new List<EquipBookOutFitItem>();

	void Awake() {
		m_scrollView		= transform.FindChild("Center/ItemList")				 .GetComponent<UIScrollView>();
		m_grid				= m_scrollView.transform.FindChild("Grid")				 .GetComponent<UIGrid>();
		outFitView          = transform.FindChild("Center/OutFitList")               .GetComponent<UIScrollView>();
		m_outFitgrid        = outFitView.transform.FindChild("Grid")                 .GetComponent<UIGrid>();
		m_equipAttribute	= transform.FindChild("Center/EquipAttr")				 .GetComponent<EquipAttribute>();

		Transform tagT		= transform.FindChild("Center/Tag");
		// Each child's name is later parsed in ShowTag as its list key.
		foreach (Transform t in tagT) {
			if (null == m_defaultag) {
				m_defaultag	= t.gameObject;
			}

			UIEventListener.Get(t.gameObject).onClick = ShowTag;
		}

		UIEventListener.Get(transform.FindChild("Center/CloseBtn").gameObject).onClick = ClosePanel;
		InitData();
	}

	void OnEnable() {
		ShowTag(m_defaultag);

		NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipBookShowAttr),      ShowEquipAttr);
	}

	void OnDisable() {
		NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipBookShowAttr),      ShowEquipAttr);
	}

	void InitData() {

		for (int i = 1; i < 8; ++i) {
			List<EquipBaseInfo> tList	= new List<EquipBaseInfo>();
			m_equipDic.Add(i, tList);
			tList						= null;
		}

		foreach (KeyValuePair<int, T_base_equip_Template> vPaire in XMLManager.baseEquipDS.DataSet) {
			// Counts existing outfit entries that differ; the template is added only when all
			// differ. For example, with outfits 3 and 5 stored, outfit 3 gives 1 of 2 and is
			// skipped, while outfit 4 gives 2 of 2 and is added.
			if (vPaire.Value.outfit > 0) {
				int equalNum			= 0;
				int iCount				= m_equipDic[6].Count;
				for (int i = 0; i < iCount; ++i) {
					if (m_equipDic[6][i].equipTemplate.outfit != vPaire.Value.outfit) {
						equalNum++;
					}
				}

				if (equalNum == m_equipDic[6].Count) {
					EquipBaseInfo baseInfo	= new EquipBaseInfo();
					baseInfo.equipTemplate	= vPaire.Value;;
					m_equipDic[6].Add(baseInfo);
					baseInfo				= null;
				}
			} else if (vPaire.Value.type == 7) {
				EquipBaseInfo	baseInfo	= new EquipBaseInfo();
				baseInfo.equipTemplate		= vPaire.Value;;
				m_equipDic[7].Add(baseInfo);
				baseInfo					= null;
			} else {
				EquipBaseInfo baseInfo		= new EquipBaseInfo();
				baseInfo.equipTemplate		= vPaire.Value;;
				// The quality must be a key from 1 to 7, or the lookup throws.
				m_equipDic[vPaire.Value.quality].Add(baseInfo);
				baseInfo					= null;
			}
		}

		foreach (KeyValuePair<int, List<EquipBaseInfo>> vPaire in m_equipDic) {
			// Sorts each list with EquipBaseInfo's default comparer.
			vPaire.Value.Sort();
		}
	}

	/// <summary>
	/// Swaps the enabled look to the new tab, then shows either the item grid or, for tab 6, the
	/// outfit view.
	/// </summary>
	void ShowTag(GameObject obj) {
		m_scrollView.ResetPosition();
		if (null != m_lastTag) {
			m_lastTag.GetComponent<UIButton>().isEnabled	= true;
		}

		m_lastTag			= obj;
		m_lastTag.GetComponent<UIButton>().isEnabled		= false;
		int t = int.Parse(obj.name);
		if (t != 6) {
			m_scrollView.gameObject.SetActive(true); 
			outFitView.gameObject.SetActive(false);
			int iCount		= m_equipDic[t].Count;
			for (int i = 0; i < iCount; ++i) {
				if (i >= m_bookItemList.Count) {
					GameObject tempI = PoolManager.instrance.GetResource("UI_EquipBookItem", m_grid.transform, -1);
					EquipBookItem item= tempI.GetComponent<EquipBookItem>();
					m_bookItemList.Add(item);
				} else if (!m_bookItemList[i].gameObject.activeSelf) {
					m_bookItemList[i].gameObject.SetActive(true);
				}
				m_bookItemList[i].SetInfo(m_equipDic[t][i].equipTemplate);
			}

			if (m_equipDic[t].Count < m_bookItemList.Count) {
				for (int i = m_equipDic[t].Count; i < m_bookItemList.Count; ++i) {
					m_bookItemList[i].gameObject.SetActive(false);
				}
			}

			m_grid.repositionNow	= true;
			// The item grid scrolls only with more than 15 entries; the outfit view scrolls with
			// more than 2.
			m_scrollView.enabled = m_equipDic[t].Count > 15;
		} else {
			m_scrollView.gameObject.SetActive(false);
			outFitView.gameObject.SetActive(true);
			int iCount = m_equipDic[t].Count;
			for (int i = 0; i < iCount; ++i) {
				if (i >= m_outFitItemList.Count) {
					GameObject tempI = PoolManager.instrance.GetResource("UI_EquipBookOutFitItem", m_outFitgrid.transform, -1);
					EquipBookOutFitItem item= tempI.GetComponent<EquipBookOutFitItem>();
					m_outFitItemList.Add(item);
				} else if (!m_outFitItemList[i].gameObject.activeSelf) {
					m_outFitItemList[i].gameObject.SetActive(true);
				}
				// Each outfit cell gets the outfit id of the stored template and loads its own six
				// items.
				m_outFitItemList[i].Init(m_equipDic[t][i].equipTemplate.outfit);
			}

			if (m_equipDic[t].Count < m_outFitItemList.Count) {
				for (int i = m_equipDic[t].Count; i < m_outFitItemList.Count; ++i) {
					m_outFitItemList[i].gameObject.SetActive(false);
				}
			}

			m_outFitgrid.repositionNow = true;
			outFitView.enabled = m_equipDic[t].Count > 2;
			outFitView.ResetPosition();
		}
	}

	void ClosePanel(GameObject obj) {
		// Closing returns the panel to the pool instead of destroying it.
		PoolManager.instrance.RecycleResource(gameObject, false);
	}

	/// <summary>
	/// Builds a preview EquipInfo for an unowned item: uid 0, position -1, zero exp. For type-7
	/// templates it uses material_id as the id and sets strengthenLv to -1.
	/// </summary>
	void ShowEquipAttr(params System.Object[] args) {
		int equipId					= (int)args[0];
		T_base_equip_Template tTemp	= XMLManager.GetBaseEquipDSTplt(equipId);
		EquipInfo tInfo				= new EquipInfo();
		tInfo.id					= tTemp.type == 7 ? tTemp.material_id : equipId;
		tInfo.uId					= 0;				
		tInfo.strengthenLv          = tTemp.type == 7 ? -1 : 0;
		tInfo.type                  = 0;
		tInfo.position              = -1;
		tInfo.combatPower			= AttributeValue.GetEquipCombatPower(equipId);
		tInfo.exp					= 0;
		tInfo.equipType				= tTemp.type;
		tInfo.quality				= tTemp.quality;

		m_equipAttribute.gameObject.SetActive(true);
		m_equipAttribute.SetInfo(tInfo, 0, 2);
		m_equipAttribute.GetComponent<View>().InitPage();
		
		tInfo						= null;
	}

	public void UpdateCompoundMetrial() {
		m_equipAttribute.UpdateCompoundMetrial();
	}
}
