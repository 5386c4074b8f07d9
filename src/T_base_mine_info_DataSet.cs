/*
 * Indexes mine definitions by id from XML record nodes. ParseNode reads the name,
 * income_permillage and the list columns into the static Template and adds it to DataSet when the
 * id is new.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_mine_info_DataSet:XMLReader
{
	static T_base_mine_info_Tempate Template;
	public Dictionary<int,T_base_mine_info_Tempate> DataSet= new Dictionary<int,T_base_mine_info_Tempate>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.mine_name = node["mine_name"].InnerText;
		   Template.mine_parameter = MyTool.GetXmlChild(node["mine_parameter"].InnerText);
		   // income_permillage is kept as the raw integer from the data; no division by 1000
		   // happens here.
		   Template.income_permillage = int.Parse(node["income_permillage"].InnerText);
		   Template.output_id = MyTool.GetXmlChild(node["output_id"].InnerText);
		   Template.output_min = MyTool.GetXmlChild(node["output_min"].InnerText);
		   Template.output_max = MyTool.GetXmlChild(node["output_max"].InnerText);
		// Later rows with a known id are dropped.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_mine_info_Tempate GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
