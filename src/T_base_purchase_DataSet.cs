/*
 * Indexes purchase options by id from XML record nodes. ParseNode reads the channel, diamond and
 * price figures as integers and stores the first row per id in DataSet for HasTemplate and
 * GetTemplate.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_purchase_DataSet:XMLReader
{
	static T_base_purchase_Template Template;
	public Dictionary<int,T_base_purchase_Template> DataSet= new Dictionary<int,T_base_purchase_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.channel_id = int.Parse(node["channel_id"].InnerText);
		   Template.channel_name = node["channel_name"].InnerText;
		   Template.number_of_diamond = int.Parse(node["number_of_diamond"].InnerText);
		   Template.need_RMB = int.Parse(node["need_RMB"].InnerText);
		   Template.rate = int.Parse(node["rate"].InnerText);
		   // extra_diamond stays the raw element text; it is not parsed into a number here.
		   Template.extra_diamond = node["extra_diamond"].InnerText;
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_purchase_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
