/*
 * Indexes practice rows by id from XML record nodes. ParseNode reads cost, soulWeight and
 * skillWeight as lists via MyTool.GetXmlChild and the rest as integers, then adds the static
 * Template to DataSet if the id is new.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_practice:XMLReader
{
	static T_base_practice_Template Template;
	public Dictionary<int,T_base_practice_Template> DataSet= new Dictionary<int,T_base_practice_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.cost = MyTool.GetXmlChild(node["cost"].InnerText);
		   Template.costTime = int.Parse(node["costTime"].InnerText);
		   Template.exp = int.Parse(node["exp"].InnerText);
		   Template.awardsId = int.Parse(node["awardsId"].InnerText);
		   Template.soulWeight = MyTool.GetXmlChild(node["soulWeight"].InnerText);
		   Template.skillWeight = MyTool.GetXmlChild(node["skillWeight"].InnerText);
		// Only the first row per id is kept.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_practice_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
