/*
 * A reward row in the open-box view. Awake resolves the child objects and wires the two buttons,
 * so it must run before SetData. SetData stores the pack info and the view, fills the icon, shows
 * the claim state, and decides whether the exchange button is visible from the recycle_ticket of
 * the item or equip template. The Get button sends a backpack request and sets the view's m_Type.
 * The exchange button hands the stored info to the view's confirm box.
 */
using UnityEngine;

public class OpenBoxRewardItem : MonoBehaviour
{

	public GameObject m_ChangeBtn;
	private OpenBoxItemIcon m_ItemData;
	private GameObject m_HasFlag;
	private GameObject m_HasChange;
	private OpenBoxRewardPackInfo m_info;
	private OpenBoxView m_view;

	private void Awake()
	{
		m_ChangeBtn = transform.FindChild("ChangeBtn").gameObject;
		UIEventListener.Get(transform.FindChild("GetBtn").gameObject).onClick = GetEvent;
		UIEventListener.Get(transform.FindChild("ChangeBtn").gameObject).onClick = ChangeEvent;
		m_HasFlag = transform.FindChild("HasFlag").gameObject;
		m_HasChange = transform.FindChild("HasChange").gameObject;

		m_ItemData = transform.FindChild("Icon").GetComponent<OpenBoxItemIcon>();
	}

	public void SetData(OpenBoxRewardPackInfo info, OpenBoxView view)
	{
		m_info = info;
		m_view = view;
		ArenRewardItem item = new ArenRewardItem();
		item.id = info.awardId;
		item.itemNum = info.awardNum;
		// awardType 1 maps to Item and 2 maps to Equip. Any other value leaves item.type at its
		// default.
		if (info.awardType == 1)
		{
			item.type = RewardType.Item;
		}
		else if (info.awardType == 2)
		{
			item.type = RewardType.Equip;
		}
		m_ItemData.Init(item,false);

		// State 1 shows HasFlag and state 2 shows HasChange. Any other value hides both.
		if (info.state == 1)
		{
			m_HasFlag.SetActive(true);
			m_HasChange.SetActive(false);
		}
		else if (info.state == 2)
		{
			m_HasFlag.SetActive(false);
			m_HasChange.SetActive(true);
		}
		else
		{
			m_HasFlag.SetActive(false);
			m_HasChange.SetActive(false);
		}

		// For award types other than 1 and 2, the change button keeps whatever active state it
		// already had.
		if (m_info.awardType == 1)
		{
			T_base_item_Template itemTplt = XMLManager.GetBaseItemSDTplt(m_info.awardId); ;
			if (itemTplt.recycle_ticket == 0)
			{
				m_ChangeBtn.SetActive(false);
				return;
			}
			else
			{
				m_ChangeBtn.SetActive(true);
			}
		}
		else if (m_info.awardType == 2)
		{
			int id = m_info.awardId;
			// An id that is missing from the base equip table but present in the god-equip table
			// is replaced by its equip_type, so that recycle_ticket is read from a base equip
			// template.
			if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
			{
				id = XMLManager.GetGodequip(id).equip_type;
			}

			T_base_equip_Template equipTplt = XMLManager.GetBaseEquipDSTplt(id);
			if (equipTplt.recycle_ticket == 0)
			{
				m_ChangeBtn.SetActive(false);
				return;
			}
			else
			{
				m_ChangeBtn.SetActive(true);
			}
		}
	}

	void GetEvent(GameObject obj)
	{
		// This sends the pack entry's own id, not awardId.
		TcpSend.ReqBackpackOneMsg(m_info.id, 1, 1);
		m_view.m_Type = 1;
	}

	void ChangeEvent(GameObject obj)
	{
		if (m_info.awardType == 1)
		{

		}
		else if (m_info.awardType == 2)
		{
			int id = m_info.awardId;
			if (!XMLManager.baseEquipDS.HasTemplate(id) && XMLManager.baseGodequip.HasTemplate(id))
			{
				id = XMLManager.GetGodequip(id).equip_type;
			}
		}
		// The confirm box gets the whole info for every award type.
		m_view.ShowConfirmChangeBox(m_info);
	}

}
