/*
 * Indexes outfit set rows by id from XML record nodes. Most columns are read as lists through
 * MyTool.GetXmlChildToString, attr_power through MyTool.GetXmlChild, and outfit_name as raw text.
 * ParseNode then stores the static Template once per id.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_outfit_DataSet:XMLReader
{
	static T_base_outfit_Template Template;
	public Dictionary<int,T_base_outfit_Template> DataSet= new Dictionary<int,T_base_outfit_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.need_base_equips = MyTool.GetXmlChildToString(node["need_base_equips"].InnerText);
		   Template.need_count = MyTool.GetXmlChildToString(node["need_count"].InnerText);
		   Template.outfit_attr_name = MyTool.GetXmlChildToString(node["outfit_attr_name"].InnerText);
		   Template.outfit_attr_value = MyTool.GetXmlChildToString(node["outfit_attr_value"].InnerText);
		   Template.attr_power = MyTool.GetXmlChild(node["attr_power"].InnerText);
		   Template.outfit_des = MyTool.GetXmlChildToString(node["outfit_des"].InnerText);
		   Template.outfit_name = node["outfit_name"].InnerText;
		// Duplicate ids are skipped only after being parsed, so a bad value in a duplicate row
		// still throws.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_outfit_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
