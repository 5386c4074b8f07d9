/*
 * Loads hero definitions keyed by id from XML record nodes. ParseNode reads every column of one
 * record into the single static Template, which all instances share and which each record
 * overwrites, then inserts it into DataSet if the id is new. Integer columns use int.Parse, float
 * columns use the invariant culture, and list columns go through MyTool.GetXmlChild. HasTemplate
 * and GetTemplate are the lookups.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class T_base_hero_DataSet:XMLReader
{
	static T_base_hero_Template Template;
	public Dictionary<int,T_base_hero_Template> DataSet= new Dictionary<int,T_base_hero_Template>();

	public override void ParseNode(XmlNode node)
	{
		   // int.Parse uses the current culture and throws FormatException on empty or non-numeric
		   // text, which aborts the record before anything is stored.
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.name = node["name"].InnerText;
		   Template.head_pic = node["head_pic"].InnerText;
		   Template.model_pic = node["model_pic"].InnerText;
		   Template.desc = node["desc"].InnerText;
		   Template.camp = int.Parse(node["camp"].InnerText);
		   Template.quality = int.Parse(node["quality"].InnerText);
		   Template.star = int.Parse(node["star"].InnerText);
		   Template.need_item = int.Parse(node["need_item"].InnerText);
		   // The float fields are parsed with the invariant culture's decimal separator.
		   Template.attack_time = float.Parse(node["attack_time"].InnerText, CultureInfo.InvariantCulture);
		   Template.attack_dis = float.Parse(node["attack_dis"].InnerText, CultureInfo.InvariantCulture);
		   Template.move_speed = float.Parse(node["move_speed"].InnerText, CultureInfo.InvariantCulture);
		   Template.init_attack = float.Parse(node["init_attack"].InnerText, CultureInfo.InvariantCulture);
		   Template.init_life = float.Parse(node["init_life"].InnerText, CultureInfo.InvariantCulture);
		   Template.init_armor = float.Parse(node["init_armor"].InnerText, CultureInfo.InvariantCulture);
		   Template.attak_grow = float.Parse(node["attak_grow"].InnerText, CultureInfo.InvariantCulture);
		   Template.life_grow = float.Parse(node["life_grow"].InnerText, CultureInfo.InvariantCulture);
		   Template.armor_grow = float.Parse(node["armor_grow"].InnerText, CultureInfo.InvariantCulture);
		   Template.lot = MyTool.GetXmlChild(node["lot"].InnerText);
		   Template.skill = MyTool.GetXmlChild(node["skill"].InnerText);
		   Template.base_ai = int.Parse(node["base_ai"].InnerText);
		   Template.talent_skills = MyTool.GetXmlChild(node["talent_skills"].InnerText);
		   Template.skill_book = MyTool.GetXmlChild(node["skill_book"].InnerText);
		   Template.hero_halos = int.Parse(node["hero_halos"].InnerText);
		   Template.show = int.Parse(node["show"].InnerText);
		   Template.base_power = int.Parse(node["base_power"].InnerText);
		   Template.prop_type_id = MyTool.GetXmlChild(node["prop_type_id"].InnerText);
		// An id already present keeps its first template; duplicate rows are silently skipped.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_hero_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for unknown ids.
		return DataSet[key];
	}
	
}
