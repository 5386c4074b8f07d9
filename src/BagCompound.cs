/*
 * Shows the synthesis recipe for a selected bag item and sends the compound request. Init looks up
 * the recipe by item id, fills four material slots from it and counts how many slots report enough
 * stock. Compounding is allowed only when every required slot is satisfied. It then shows the
 * target's description, plus up to two attribute lines when the target is equipment. Awake must
 * run before Init, because Init uses the child widgets Awake finds. The equipment uid that the
 * slots pick during Init is what DoCompound later sends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BagCompound : MonoBehaviour 
{
	private T_base_synthetic_systemo_Template m_template;
	private UILabel m_despLab;
	private UISprite m_compoundBtn;
	private bool m_canCompound = false;
	
	private List<UILabel> m_attrList = new List<UILabel>();
	private List<BagCompoundItem> m_materialIconList = new List<BagCompoundItem>();
	
	private BagItemInfo m_itemInfo;
	private int m_equipUid;
	
	void Awake()
	{
		m_despLab = transform.FindChild("Desp").GetComponent<UILabel>();
		m_compoundBtn = transform.FindChild("Compound").GetComponent<UISprite>();
		m_attrList.Add(transform.FindChild("Attribute0").GetComponent<UILabel>());
		m_attrList.Add(transform.FindChild("Attribute1").GetComponent<UILabel>());
		
		string attrStr = "Material/";
		for(int j = 0; j < 4; j++)
		{
			m_materialIconList.Add(transform.FindChild(attrStr + j).GetComponent<BagCompoundItem>());
		}
		
		UIEventListener.Get(m_compoundBtn.gameObject).onClick = DoCompound;
		UIEventListener.Get(transform.FindChild("Sell").gameObject).onClick = DoSell;
	}
	
	public void Init(BagItemInfo info)
	{
		m_itemInfo = info;
		m_template = XMLManager.GetSyntheticSystem(m_itemInfo.id);
		
		int length = m_materialIconList.Count;
		int enoughNum = 0;
		m_equipUid = 0;
		for(int i = 0; i < length; i++)
		{
			// Recipe entry 0 is skipped, so slot i shows entry i+1 as [type, id, count]. For
			// example, three entries fill slots 0 and 1, and slots 2 and 3 are cleared with type
			// 0.
			if(i < m_template.need_material.Count - 1)
			{
				// Both counters are passed by ref through all slots, so each satisfied slot adds
				// one and an equipment slot may replace the chosen uid.
				m_materialIconList[i].Init(m_template.need_material[i+1][0], m_template.need_material[i+1][1], m_template.need_material[i+1][2], ref enoughNum,ref m_equipUid);
			}
			else
			{
				m_materialIconList[i].Init(0, 0, 0, ref enoughNum,ref m_equipUid);
			}
		}
		
		// Cleared slots never add to enoughNum. With three recipe entries, both real slots must
		// report enough (enoughNum 2).
		if(enoughNum == m_template.need_material.Count - 1)
		{
			m_canCompound = true;
			m_compoundBtn.color = new Color(1, 1, 1);
		}
		else
		{
			m_canCompound = false;
			m_compoundBtn.color = new Color(0, 0, 0);
		}
		
		// Only types 1 and 2 are handled; any other type leaves the labels as the previous Init
		// set them.
		switch(m_template.type) //类型判定
		{
		case 1://道具
			m_attrList[0].enabled = false;
			m_attrList[1].enabled = false;
			T_base_item_Template itemTemplate = XMLManager.GetBaseItemSDTplt(m_template.target_id);
			m_despLab.text = itemTemplate.description;
			break;
		case 2://装备
			m_attrList[0].enabled = true;
			m_attrList[1].enabled = true;
			T_base_equip_Template equipTemplate = XMLManager.GetBaseEquipDSTplt(m_template.target_id);
			m_despLab.text = equipTemplate.desc[0];
			length = m_attrList.Count;
			for(int i = 0; i < length; i++)
			{
				if(i < equipTemplate.attr_base_value.Count)
				{
                    string desc = string.Empty;
                    T_base_fightattrname_Template fitemTemplate = XMLManager.GetBaseFightattrnameDSTplt(equipTemplate.attr_name[i]);
                    // Values for attribute names containing these substrings are stored in tenths
                    // of a percent, so "125" is shown as "12.5%". A non-integer value makes
                    // int.Parse throw.
                    if (equipTemplate.attr_name[i].Contains("Per")||equipTemplate.attr_name[i].Contains("Count")||equipTemplate.attr_name[i].Contains("apReduceHurt"))
                    {
                        desc = (int.Parse(equipTemplate.attr_base_value[i])/10.0f) + "%";
                    }
                    else
                    {
                        desc = equipTemplate.attr_base_value[i];
                    }
					m_attrList[i].text = fitemTemplate.desc + " : " + desc;
				}
				else
				{
					// Hides a label when the equipment has fewer base values than there are
					// labels.
					m_attrList[i].enabled = false;
				}
			}
			break;
		}
	}
	
	private void DoCompound (GameObject obj)
	{
		if(m_canCompound)
		{
			// Resets the bag view's gem state before sending, as the Use path in the item panel
			// also does.
			UIManager.instance.m_lastPanel.GetComponent<BagView>().m_gemState = 0;
			// Sends the item uid with the equipment uid the material slots chose, which stays 0
			// when no equipment material matched.
			TcpSend.RequestCompound(m_itemInfo.uId,m_equipUid,0,0);
		}
		else
		{
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(833));
		}
	}
	
	//点击出售按钮
	private void DoSell(GameObject obj)
	{
		// The event is keyed by the enum member's name as a string, with the show type as its
		// argument.
		NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BagChangeMsgShow), new object[] { BagItemShowType.BagShowSell });
	}

}
