/*
 * Loads equipment rows from XML text and indexes them by equip_id. Load parses the whole string,
 * walks every RECORD element in document order and hands each one to ParseNode. ParseNode fills
 * the shared static Template and adds it to DataSet if the id is new. HasTemplate and GetTemplate
 * then read that table.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_godequip:XMLReader
{
	XmlDocument xmlDoc;
	static T_base_godequip_Template Template;
	public Dictionary<int,T_base_godequip_Template> DataSet= new Dictionary<int,T_base_godequip_Template>();

	public void Load(string xmlName)
	{
		xmlDoc = new XmlDocument();
		// With no resolver, references in the text to external DTDs or entities are not fetched.
		xmlDoc.XmlResolver = null;
		// LoadXml takes the XML content itself, not a path, so xmlName must hold the document
		// text; malformed text throws XmlException.
		xmlDoc.LoadXml(xmlName);

		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("RECORD");
		foreach (XmlNode node in nodeList)
		{
			// The first RECORD without child nodes ends the whole load: records after it are never
			// parsed, while those before it stay in DataSet.
			if (!node.HasChildNodes)
				return;

			ParseNode(node);
		}
		
	}

	public override void ParseNode(XmlNode node)
	{
		   Template.equip_id = int.Parse(node["equip_id"].InnerText);
		   Template.equip_star = int.Parse(node["equip_star"].InnerText);
		   Template.equip_stage = int.Parse(node["equip_stage"].InnerText);
		   Template.equip_type = int.Parse(node["equip_type"].InnerText);
		   Template.next_id = int.Parse(node["next_id"].InnerText);
		   Template.equip_power = int.Parse(node["equip_power"].InnerText);
		   Template.equip_attribute = MyTool.GetXmlChildToString(node["equip_attribute"].InnerText);
		   Template.equip_value = MyTool.GetXmlChild(node["equip_value"].InnerText);
		   Template.promote_haloslv = int.Parse(node["promote_haloslv"].InnerText);
		   Template.resolve_cream = int.Parse(node["resolve_cream"].InnerText);
		   Template.resolve_exp = int.Parse(node["resolve_exp"].InnerText);
		   Template.up_star_exp = int.Parse(node["up_star_exp"].InnerText);
		   Template.up_need_stage = int.Parse(node["up_need_stage"].InnerText);
		   Template.limit_lv = int.Parse(node["limit_lv"].InnerText);
		if (!DataSet.ContainsKey(Template.equip_id)) 
	    {
	    	DataSet.Add(Template.equip_id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_godequip_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an unknown id; check HasTemplate first.
		return DataSet[key];
	}
	
}
