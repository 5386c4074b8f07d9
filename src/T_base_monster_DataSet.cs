/*
 * Loads monster definitions from XML text and indexes them by id. Load parses the text without an
 * XML resolver, feeds each RECORD to ParseNode in document order and stops at the first RECORD
 * with no child nodes. ParseNode reads the identity and picture columns, a block of float combat
 * stats, the skill list and the ai value into the single static Template. It then adds the
 * Template to DataSet if the id is unused.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_monster_DataSet:XMLReader
{
	XmlDocument xmlDoc;
	static T_base_monster_Template Template;
	public Dictionary<int,T_base_monster_Template> DataSet= new Dictionary<int,T_base_monster_Template>();

	public void Load(string xmlName)
	{
		xmlDoc = new XmlDocument();
		// Clearing the resolver keeps LoadXml from fetching external DTDs or entities named in the
		// text.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(xmlName);

		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("RECORD");
		foreach (XmlNode node in nodeList)
		{
			// Returning here abandons every later RECORD; rows parsed earlier stay in DataSet.
			if (!node.HasChildNodes)
				return;

			ParseNode(node);
		}
		
	}

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.name = node["name"].InnerText;
		   Template.head_pic = node["head_pic"].InnerText;
		   Template.model_pic = node["model_pic"].InnerText;
		   Template.bossmodel_pic = MyTool.GetXmlChildToString(node["bossmodel_pic"].InnerText);
		   // These stats are parsed with the invariant culture too, so "12.5" gives 12.5 whatever
		   // the device locale.
		   Template.init_life = float.Parse(node["init_life"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.init_armor = float.Parse(node["init_armor"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   // The field Init_attack is filled from the lower-case init_attack element, so the two
		   // names must stay matched independently.
		   Template.Init_attack = float.Parse(node["init_attack"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.monster_lv = int.Parse(node["monster_lv"].InnerText);
		   Template.monster_type = int.Parse(node["monster_type"].InnerText);
		   Template.attack_type = int.Parse(node["attack_type"].InnerText);
		   Template.base_move_speed = float.Parse(node["base_move_speed"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.base_attack_time = float.Parse(node["base_attack_time"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.base_attack_dis = float.Parse(node["base_attack_dis"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   // The combat float fields are parsed with the invariant culture's decimal separator.
		   Template.hit = float.Parse(node["hit"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_restore = float.Parse(node["append_restore"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_arp = float.Parse(node["append_arp"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_dodge = float.Parse(node["append_dodge"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_parry = float.Parse(node["append_parry"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_critical_hurt = float.Parse(node["append_critical_hurt"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_tenacity = float.Parse(node["append_tenacity"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.append_resist_control = float.Parse(node["append_resist_control"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.skill = MyTool.GetXmlChild(node["skill"].InnerText);
		   Template.ai = int.Parse(node["ai"].InnerText);
		// If two rows share an id, the first one parsed is the one kept.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_monster_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an id not in the table; HasTemplate is the non-throwing
		// check.
		return DataSet[key];
	}
	
}
