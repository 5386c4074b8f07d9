/*
 * Indexes mine output rows by id from XML record nodes. Times and the money and mineral amounts
 * are read as integers, the picture name as text, and monster_list as a MyTool.GetXmlChild list.
 * ParseNode keeps the first row per id.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_mine_output_DataSet:XMLReader
{
	static T_base_mine_output_Tempate Template;
	public Dictionary<int,T_base_mine_output_Tempate> DataSet= new Dictionary<int,T_base_mine_output_Tempate>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.mine_name = node["mine_name"].InnerText;
		   // capture_time and protect_time are stored exactly as parsed; no unit conversion is
		   // applied here.
		   Template.capture_time = int.Parse(node["capture_time"].InnerText);
		   Template.output_money = int.Parse(node["output_money"].InnerText);
		   Template.output_mineral = int.Parse(node["output_mineral"].InnerText);
		   Template.mineral_picture = node["mineral_picture"].InnerText;
		   Template.produce_radices = int.Parse(node["produce_radices"].InnerText);
		   Template.protect_time = int.Parse(node["protect_time"].InnerText);
		   Template.monster_list = MyTool.GetXmlChild(node["monster_list"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_mine_output_Tempate GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an unknown id.
		return DataSet[key];
	}
	
}
