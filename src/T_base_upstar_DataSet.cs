/*
 * Turns upgrade-level record nodes into templates stored by their lv value and serves them by key.
 * ParseNode fills the shared static Template from one node's child elements and files it under lv;
 * HasTemplate checks whether a key is present and GetTemplate returns the stored template.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_base_upstar_DataSet :XMLReader {
	private static T_base_upstar_Template Template;
	
	private Dictionary<int, T_base_upstar_Template> DataSet = new Dictionary<int, T_base_upstar_Template>();
	
	public override void ParseNode(XmlNode node)
	{		
	    Template.lv = int.Parse(node["lv"].InnerText);
		
		Template.need_lv = int.Parse(node["need_lv"].InnerText);
		
		Template.need_item = MyTool.GetXmlChild(node["need_item"].InnerText);
		
		Template.need_num = MyTool.GetXmlChild(node["need_num"].InnerText);
		
		// InvariantCulture makes '.' the decimal separator whatever the device locale, so 1.5
		// parses the same everywhere.
		Template.init_attack_per = float.Parse(node["init_attack_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		
		Template.init_life_per = float.Parse(node["init_life_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		
		Template.init_armor_per = float.Parse(node["init_armor_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		
		Template.need_extra = MyTool.GetXmlChild(node["need_extra"].InnerText);
		
		Template.extra_number = int.Parse(node["extra_number"].InnerText);
		
		// On a repeated lv only the first node is kept; later ones are ignored.
		if (!DataSet.ContainsKey(Template.lv))
			DataSet.Add(Template.lv, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_upstar_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an absent key, so callers check with HasTemplate first.
		return DataSet[key];
	}
}
