/*
 * Maps practice levels to their cost and opFunction list from XML record nodes, keyed by level
 * rather than an id. ParseNode keeps the first row per level, and GetCount reports how many
 * distinct levels are stored.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_practice_level:XMLReader
{
	static T_base_practice_level_Template Template;
	public Dictionary<int,T_base_practice_level_Template> DataSet= new Dictionary<int,T_base_practice_level_Template>();

	public override void ParseNode(XmlNode node)
	{
		Template.level = int.Parse(node["level"].InnerText);
		Template.cost = int.Parse(node["cost"].InnerText);
		Template.opFunction = MyTool.GetXmlChild (node["opFunction"].InnerText);
		if (!DataSet.ContainsKey(Template.level)) 
	    {
	    	DataSet.Add(Template.level, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_practice_level_Template GetTemplate(int key)
	{
		return DataSet[key];
	}

	/// <summary>
	/// Two rows for the same level count once, since the second was never added.
	/// </summary>
	public int GetCount()
	{
		return DataSet.Count; 
	}
}
