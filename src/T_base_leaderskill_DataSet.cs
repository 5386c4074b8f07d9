/*
 * Indexes leader-skill rows by id from XML record nodes, reading float lists through
 * MyTool.GetXmlChildToFloat. ParseNode fills the static Template and keeps the first row per id.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_leaderskill_DataSet:XMLReader
{
	static T_base_leaderskill_Tempate Template;
	/// <summary>
	/// DataSet has no access modifier, so it is private; outside code reaches rows only through
	/// HasTemplate and GetTemplate.
	/// </summary>
	Dictionary<int,T_base_leaderskill_Tempate> DataSet= new Dictionary<int,T_base_leaderskill_Tempate>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.base_army_id = int.Parse(node["base_army_id"].InnerText);
		   Template.add_fight_attr = MyTool.GetXmlChildToString(node["add_fight_attr"].InnerText);
		   Template.init_attr = MyTool.GetXmlChildToFloat(node["init_attr"].InnerText);
		   Template.cha_add_attr = MyTool.GetXmlChildToFloat(node["cha_add_attr"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_leaderskill_Tempate GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
