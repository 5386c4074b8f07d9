/*
 * Maps ids to a desc list read through MyTool.GetXmlChildToString, keeping the first row per id;
 * HasTemplate and GetTemplate look entries up.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_name:XMLReader
{
	static T_base_name_Template Template;
	public Dictionary<int,T_base_name_Template> DataSet= new Dictionary<int,T_base_name_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.desc = MyTool.GetXmlChildToString(node["desc"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_name_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
