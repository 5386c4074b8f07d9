/*
 * Catalog cell for one base equipment template. A short tap raises the show-attr event for its id.
 * Holding for 0.3 s without dragging shows a tip, which closes on release or drag-out; a click
 * that follows a long press raises nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipBookItem : MonoBehaviour {
	UISprite	m_icon;
	UISprite	m_quality;
	UILabel		m_nameLab;
	int			m_equipId;

	float		m_pressTime;
	bool		m_draging;
	bool		m_isLongPress;

	void Awake () {
		// This guard lets SetInfo call Awake early on a cell that has not yet awakened, without
		// wiring the listeners twice.
		if (null != m_icon) {
			return;
		}
		m_icon				= transform.FindChild("Icon")				.GetComponent<UISprite>();
		m_quality			= transform.FindChild("Quality")			.GetComponent<UISprite>();
		m_nameLab			= transform.FindChild("Name")				.GetComponent<UILabel>();

		UIEventListener.Get(m_icon.gameObject).onPress							= ShowEquipAttr;
		UIEventListener.Get(m_icon.gameObject).onClick							= ShowEquipGet;
		UIEventListener.Get(m_icon.gameObject).onDrag							= delegate(GameObject p, Vector2 q) { m_draging = true; };
		UIEventListener.Get(m_icon.gameObject).onDragOut						= CloseMsgTips;
	}
		
	public void SetInfo(T_base_equip_Template template) {
		if (null == m_icon) {
			Awake();
		}
		m_equipId						= template.id;
		m_icon.spriteName				= template.pic;
		// Type-7 templates use the s_quality sprite set and all others use quality, each suffixed
		// with the quality number.
		m_quality.spriteName			= (template.type == 7 ? "s_quality" : "quality") + template.quality;
		m_nameLab.text					= template.name;
		m_nameLab.color					= UIManager.instance.getColor(template.quality);
	}

	private void ShowEquipAttr(GameObject obj, bool press) {
		if (press) {
			m_draging					= false;
			m_isLongPress				= false;
			StartCoroutine("CheckLongPress");
		} else {
			StopCoroutine("CheckLongPress");
			CloseMsgTips(null);
		}
	}

	IEnumerator CheckLongPress() {

		// If a drag starts during this wait, the tip is skipped.
		yield return new WaitForSeconds(0.3f);
		if (!m_draging) {
			T_base_equip_Template equipTempl = XMLManager.GetBaseEquipDSTplt(m_equipId);
			// For type 7 the tip shows the material id instead of the equipment id.
			int showId = equipTempl.type == 7 ? equipTempl.material_id : m_equipId;
			UIManager.instance.ShowMsgTips(showId, false, 0, false, 0, string.Empty, 1, 0, false);
			m_isLongPress			= true;
		}
	}
		
	void ShowEquipGet(GameObject obj) {
		// Set by a completed long press, so releasing that hold does not also open the attribute
		// view.
		if (!m_isLongPress) {
			NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_EquipBookShowAttr), new System.Object[]{m_equipId});
		}
	}

	void CloseMsgTips(GameObject obj) {
		if (null != UIManager.msgTipsObj) {
			GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
		}
	}
}
