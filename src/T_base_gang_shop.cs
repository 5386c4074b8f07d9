/*
 * Builds an in-memory table of shop rows keyed by level from XML record nodes. ParseNode fills the
 * one static Template from a node's child elements and stores it under its level, and the
 * remaining methods are lookups over DataSet.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_gang_shop:XMLReader
{
	/// <summary>
	/// Template is static, so every instance of this class shares it and each ParseNode call
	/// overwrites it before storing it.
	/// </summary>
	static T_base_gang_shop_Template Template;
	public Dictionary<int,T_base_gang_shop_Template> DataSet= new Dictionary<int,T_base_gang_shop_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.level = int.Parse(node["level"].InnerText);
		   Template.upCost = int.Parse(node["upCost"].InnerText);
		   Template.goods = MyTool.GetXmlChild(node["goods"].InnerText);
		   Template.goodnum = MyTool.GetXmlChild(node["goodnum"].InnerText);
		   Template.num = int.Parse(node["num"].InnerText);
		// Only the first record for a level is kept; a later node with the same level is parsed,
		// then dropped.
		if (!DataSet.ContainsKey(Template.level)) 
	    {
	    	DataSet.Add(Template.level, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_gang_shop_Template GetTemplate(int key)
	{
		return DataSet[key];
	}

	/// <summary>
	/// Counts distinct levels stored, not rows parsed: two rows for level 3 count once.
	/// </summary>
	public int GetCount()
	{
		return DataSet.Count; 
	}
	
}
