/*
 * Builds the item table keyed by id from XML record nodes. ParseNode fills the static Template
 * with names, numeric limits, prices and descriptions, then adds it to DataSet once per id;
 * HasTemplate and GetTemplate read the result.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_item_DataSet:XMLReader
{
	static T_base_item_Template Template;
	public Dictionary<int,T_base_item_Template> DataSet= new Dictionary<int,T_base_item_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.pic_id = node["pic_id"].InnerText;
		   Template.name = node["name"].InnerText;
		   Template.max_num = int.Parse(node["max_num"].InnerText);
		   Template.page_type = int.Parse(node["page_type"].InnerText);
		   Template.quality = int.Parse(node["quality"].InnerText);
		   Template.use_fun = int.Parse(node["use_fun"].InnerText);
		   Template.use_type = int.Parse(node["use_type"].InnerText);
		   Template.need_lv = int.Parse(node["need_lv"].InnerText);
		   Template.price = int.Parse(node["price"].InnerText);
		   // gang_shop_price is a list column parsed by MyTool.GetXmlChild, while price just above
		   // is a single integer.
		   Template.gang_shop_price = MyTool.GetXmlChild(node["gang_shop_price"].InnerText);
		   Template.drop_tip = MyTool.GetXmlChildToString(node["drop_tip"].InnerText);
		   Template.effect_num = int.Parse(node["effect_num"].InnerText);
		   // InnerText concatenates the text of all descendants, so any child markup inside
		   // description is flattened to plain text.
		   Template.description = node["description"].InnerText;
		   Template.recycle_ticket = int.Parse(node["recycle_ticket"].InnerText);
		// First row wins on duplicate ids.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}
	
	
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_item_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
