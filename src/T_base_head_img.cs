/*
 * Maps head-image ids to their picture name and vip value from XML record nodes, keeping the first
 * record per id; HasTemplate and GetTemplate look entries up.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_head_img:XMLReader
{
	static T_base_head_img_Template Template;
	public Dictionary<int,T_base_head_img_Template> DataSet= new Dictionary<int,T_base_head_img_Template>();

	public override void ParseNode(XmlNode node)
	{
		   // A missing child element makes node[...] null and its InnerText throws
		   // NullReferenceException, so every listed element must be present.
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.pic = node["pic"].InnerText;
		   Template.vip = int.Parse(node["vip"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_head_img_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
