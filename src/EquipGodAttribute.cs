/*
 * Fills an equipment detail panel with three lists built from templates: main attributes plus a
 * battle-halo row, stage attributes marked by the stage that unlocks them, and fatalism lines for
 * heroes whose type-1 fatalism lists this equipment. Init must run before SetInfo, because it
 * finds the child grids and labels and hooks the reposition callbacks. SetInfo reuses row objects
 * kept per index, creates new ones only when more are needed, and hides any surplus. A main-grid
 * reposition makes the parent UITable reposition, and a fatalism-grid reposition toggles that grid
 * off and on.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipGodAttribute : MonoBehaviour {
	private UIGrid m_mainAttrGrid;
	private UIGrid m_stageGrid;
	private UIGrid m_fatalismGrid;
	private UILabel m_desp;
	private UILabel m_fatalismDesp;
	private EquipInfo m_equipInfo;
	/// <summary>
	/// Rows are kept per index across calls and never removed, only hidden when unused.
	/// </summary>
	private List<EquipMainAttrItem> m_mainAttrList = new List<EquipMainAttrItem>();
	private List<EquipStageAttrItem> m_stageAttrList = new List<EquipStageAttrItem>();
	private List<UILabel> m_fatalismList = new List<UILabel>();

	public void Init() {
		m_mainAttrGrid = transform.FindChild("MainAttribute/Grid").GetComponent<UIGrid>();
		m_stageGrid = transform.FindChild("StageAttr/Grid").GetComponent<UIGrid>();
		m_fatalismGrid = transform.FindChild("Fatalism/Grid").GetComponent<UIGrid>();
		m_desp = transform.FindChild("Desp/Desp").GetComponent<UILabel>();
		m_fatalismDesp = transform.FindChild("Fatalism/Advance").GetComponent<UILabel>();
		// This existing label is entry 0, and every extra fatalism label is cloned from it.
		m_fatalismList.Add(m_fatalismGrid.transform.FindChild("Desp").GetComponent<UILabel>());

		m_mainAttrGrid.onReposition = this.UpdatePosition;
		m_fatalismGrid.onReposition = this.UpdateFatalism;
	}

	public void SetInfo(EquipInfo info, T_base_godequip_Template godTempl, int equip_state) {
		m_equipInfo = info;
		T_base_equip_Template item = XMLManager.GetBaseEquipDSTplt(godTempl.equip_type);
		m_desp.text = item.desc[0];
		// The drop tip is added only for equipment from Other when the first tip is not "0"; the
		// bracket tags are NGUI colour markup.
		if (equip_state == (int)EquipFrom.Other && item.drop_tip.Count > 0 && !item.drop_tip[0].Equals("0")) {
			m_desp.text += "\n([6DEC2B]" + item.drop_tip[0] + "[-])";
		}

		int count = godTempl.equip_attribute.Count;
		for (int i = 0; i < count; i++) {
			if (i >= m_mainAttrList.Count) {
				m_mainAttrList.Add(PoolManager.instrance.GetResource("UI_EquipMainAttrItem", m_mainAttrGrid.transform, -1).GetComponent<EquipMainAttrItem>());
			}
			else if (!m_mainAttrList[i].gameObject.activeSelf) {
				m_mainAttrList[i].gameObject.SetActive(true);
			}
			m_mainAttrList[i].SetInfo(XMLManager.GetBaseFightattrnameDSTplt(godTempl.equip_attribute[i]).desc + XMLManager.GetContentDSTplt((int)ContentList.AEPrefix), godTempl.equip_value[i].ToString(), 1f);
		}

		// After the loop the list holds at least count rows, so row count is the extra halo-level
		// row: for example, 3 attributes fill rows 0 to 2 and the halo uses row 3.
		if (count >= m_mainAttrList.Count) {
			m_mainAttrList.Add(PoolManager.instrance.GetResource("UI_EquipMainAttrItem", m_mainAttrGrid.transform, -1).GetComponent<EquipMainAttrItem>());
		}
		else if (!m_mainAttrList[count].gameObject.activeSelf) {
			m_mainAttrList[count].gameObject.SetActive(true);
		}
		m_mainAttrList[count].SetInfo(XMLManager.GetContentDSTplt((int)ContentList.AttrBattleHalo), godTempl.promote_haloslv.ToString(), 1f);
		// Rows left over from an earlier call with more attributes are hidden here.
		if (count + 1 < m_mainAttrList.Count) {
			for (int i = count + 1; i < m_mainAttrList.Count; i++) {
				m_mainAttrList[i].gameObject.SetActive(false);
			}
		}
		m_mainAttrGrid.repositionNow = true;

		count = item.stage_attribute.Count;
		for (int i = 0; i < count; i++) {
			if (i >= m_stageAttrList.Count) {
				m_stageAttrList.Add(PoolManager.instrance.GetResource("UI_EquipStageAttrItem", m_stageGrid.transform, -1).GetComponent<EquipStageAttrItem>());
			}
			else if (!m_stageAttrList[i].gameObject.activeSelf) {
				m_stageAttrList[i].gameObject.SetActive(true);
			}

			// Each entry is read as name, raw value, required stage. Names containing Per, Count
			// or apReduceHurt hold tenths of a percent, so "125" shows as "12.5%"; other values
			// are shown unchanged.
			string value = item.stage_attribute[i][0];
			if (value.Contains("Per") || value.Contains("Count") || value.Contains("apReduceHurt")) {
				value = (int.Parse(item.stage_attribute[i][1]) / 10.0f).ToString("f1") + "%";
			}
			else {
				value = item.stage_attribute[i][1];
			}
			// The last argument is true once equip_stage has reached the entry's required stage.
			m_stageAttrList[i].SetInfo(XMLManager.GetBaseFightattrnameDSTplt(item.stage_attribute[i][0]).desc,
			                           value, int.Parse(item.stage_attribute[i][2]),
			                           (godTempl.equip_stage >= int.Parse(item.stage_attribute[i][2])));
		}
		if (count < m_stageAttrList.Count) {
			for (int i = count; i < m_stageAttrList.Count; i++) {
				m_stageAttrList[i].gameObject.SetActive(false);
			}
		}
		m_stageGrid.repositionNow = true;

		int fatalismCount = 0;
		// The description starts as LockLineUp and switches to FatalismActive if any line matches.
		// It never switches back within one call.
		int sid = (int)ContentList.LockLineUp;
		foreach (KeyValuePair<int, T_base_hero_Template> pair in XMLManager.heroDs.DataSet) {
			if (pair.Value.lot.Count < 1) {
				continue;
			}
			// Heroes with no lot entries, or with a first lot id of zero or less, are skipped.
			if (pair.Value.lot [0] <= 0) {
				continue;
			}
			count = pair.Value.lot.Count;
			for (int i = 0; i < count; i++) {
				T_base_fatalism_Template fatalism = XMLManager.GetBaseFatalismDSTplt(pair.Value.lot[i]);
				// Only type-1 fatalism whose equip_id contains this equipment's id yields a line,
				// so one hero can yield several lines.
				if (fatalism.type != 1 || !fatalism.equip_id.Contains(item.id)) {
					continue;
				}
				if (fatalismCount >= m_fatalismList.Count) {
					GameObject go = Instantiate(m_fatalismList[0].gameObject) as GameObject;
					go.transform.parent = m_fatalismGrid.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					m_fatalismList.Add(go.GetComponent<UILabel>());
				}
				else if (!m_fatalismList[fatalismCount].enabled) {
					m_fatalismList[fatalismCount].enabled = true;
				}
				// Every line starts dimmed at half alpha.
				m_fatalismList[fatalismCount].alpha = 0.5f;
				ComTool.SetReplaceLabel(m_fatalismList[fatalismCount], (int)ContentList.FatalismNum, new object[]{pair.Value.name, GameManager.instrance.NumToString(godTempl.equip_stage)});
				
				// The lineup search stops at the first entry whose site matches the equipment's
				// position, and the line is brightened only if the hero at that site is this hero.
				if(m_equipInfo.position != -1) {
					for (int j = 0; j < GameManager.lineUpHeroList.Count; j++) {
						if (m_equipInfo.position == GameManager.lineUpHeroList[j].siteId) {
							if (GameManager.lineUpHeroList [j].heroId == pair.Value.id) {
								sid = (int)ContentList.FatalismActive;
								m_fatalismList[fatalismCount].alpha = 1f;
							}
							break;
						}
					}
				}

				++fatalismCount;
			}
		}
		ComTool.SetLabel(m_fatalismDesp, sid);

		if (fatalismCount < m_fatalismList.Count) {
			for (int i = fatalismCount; i < m_fatalismList.Count; i++) {
				m_fatalismList[i].enabled = false;
			}
		}
		m_fatalismGrid.repositionNow = true;
    }

	/// <summary>
	/// Runs through the main grid's onReposition, so the surrounding table lays out again after the
	/// main grid's size changes.
	/// </summary>
	private void UpdatePosition() {
		GetComponent<UITable>().repositionNow = true;
	}

	private void UpdateFatalism() {
		// Deactivating and then reactivating the grid's GameObject runs its disable and enable
		// handling after each reposition.
		m_fatalismGrid.gameObject.SetActive(false);
		m_fatalismGrid.gameObject.SetActive(true);
	}
}
