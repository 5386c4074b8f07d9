/*
 * Loads VIP level records into a public dictionary keyed by lv and answers privilege questions.
 * ParseNode fills the static Template from one node, converting list-like fields through MyTool,
 * and keeps the first record per lv. GetVipRightValue looks a privilege up in parallel type and
 * value lists. GetNextVipRightValue compares the player's current level with higher levels held in
 * the global XMLManager.baseVipDS.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_base_vip_DataSet:XMLReader {
	private static T_base_vip_Template Template;
	
	public  Dictionary<int, T_base_vip_Template> DataSet = new Dictionary<int, T_base_vip_Template>();
	
	public override void ParseNode(XmlNode node)
	{
		Template.lv = int.Parse(node["lv"].InnerText);
		Template.need_diamond = int.Parse(node["need_diamond"].InnerText);
		Template.vip_gift = MyTool.GetXmlSecondaryChildToString(node["vip_gift"].InnerText);
		Template.vip_gift_initialprice = int.Parse(node["vip_gift_initialprice"].InnerText);
		Template.vip_gift_pic = node["vip_gift_pic"].InnerText;
		Template.vip_gift_price = int.Parse(node["vip_gift_price"].InnerText);
		Template.desc = MyTool.GetXmlChildToString(node["desc"].InnerText);
		// vip_right_type and vip_right_value are read as parallel lists: the value at index i
		// belongs to the type at index i, which both lookup methods below rely on.
		Template.vip_right_type = MyTool.GetXmlChild(node["vip_right_type"].InnerText);
		Template.vip_right_value = MyTool.GetXmlChildToString(node["vip_right_value"].InnerText);
		Template.vip_pic = MyTool.GetXmlChildToString(node["vip_pic"].InnerText);
		Template.chaos_num = int.Parse(node["chaos_num"].InnerText);
		Template.essence_num = int.Parse(node["essence_num"].InnerText);
		Template.relicwar_add_time = int.Parse(node["relicwar_add_time"].InnerText);
		Template.relicwar_num = int.Parse(node["relicwar_num"].InnerText);
		Template.mop_cap = int.Parse(node["mop_cap"].InnerText);
		Template.vipShop = MyTool.GetXmlChildToString(node["shop"].InnerText);
		Template.action = int.Parse(node["action"].InnerText);
		Template.daily_award = MyTool.GetXmlSecondaryChild(node["daily_award"].InnerText);
		Template.daily_award_worth = int.Parse(node["daily_award_worth"].InnerText);
		Template.daily_award_double_need = int.Parse(node["daily_award_double_need"].InnerText);
		Template.get_multiple = int.Parse(node["get_multiple"].InnerText);
		Template.culture_times = int.Parse(node["culture_times"].InnerText);
		if (!DataSet.ContainsKey(Template.lv))
			DataSet.Add(Template.lv, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_vip_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
	/// <summary>
    ///VIP 特权值查询
    /// </summary>
    /// <param name="mVipType">VipType</param>
    /// <returns>string</returns>
    public string GetVipRightValue(List<int> listType,List<string> listValue,VipType mVipType)
	{
		// Returns the value paired with the first matching type, or null if the type is absent;
		// listValue must be at least as long as listType.
		for (int i = 0; i < listType.Count; i++)
		{
			if (listType[i] == (int)mVipType)
			{
				return listValue[i];
			}
		}
		return null;
	}
	
	/// <summary>
    /// 获取下一个有此特权值的VIP等级
    /// </summary>
    /// <param name="mVipType">VipType</param>
    /// <returns>Vip等级</returns>
    public int GetNextVipRightValue(VipType mVipType)
	{
		// Stays 0 when the player's level has no template or lacks this privilege, so any positive
		// value at a higher level then counts as an improvement.
		int currentVipValue = 0;
		if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv))
		{
			T_base_vip_Template itemData = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
			for (int i = 0; i < itemData.vip_right_type.Count; i++)
			{
				if (itemData.vip_right_type[i] == (int)mVipType)
				{
					currentVipValue = int.Parse(itemData.vip_right_value[i]);
					break;
				}
			}
		}
		int dataValue = 0;
		int vipLv = 0;
		// Walks levels upward from the one after the player's, stopping at the first missing level
		// or once i passes the entry count. Example: current value 3, next level also 3, the level
		// after gives 5, so that level is returned; 0 means no higher level improves the value.
		for (int i = (GameManager.uInfo.vipLv + 1); i <= XMLManager.baseVipDS.DataSet.Count && XMLManager.baseVipDS.HasTemplate(i); i++)
		{
			T_base_vip_Template itemData = XMLManager.GetBaseVipDSTplt(i);
			for (int j = 0; j < itemData.vip_right_type.Count; j++)
			{
				if (itemData.vip_right_type[j] == (int)mVipType)
				{
					dataValue = int.Parse(itemData.vip_right_value[j]);
					
					if (dataValue > currentVipValue)
					{
						vipLv = i;
						break;
					}
				}
			}
			// dataValue carries the last matching value out of the inner loop, so this ends the
			// search as soon as a better level has been found.
			if (dataValue > currentVipValue)
			{
				break;
			}
		}
		return vipLv;
	}
}
