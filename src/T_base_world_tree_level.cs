/*
 * Reads world tree level records into a public dictionary keyed by id: the requirements to level
 * up, an output promotion scale and the skills opened, the last read through MyTool.GetXmlChild.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_base_world_tree_level :XMLReader {
	private static T_world_tree_level_Template Template;
	
	public Dictionary<int, T_world_tree_level_Template> DataSet = new Dictionary<int, T_world_tree_level_Template>();
	
	public override void ParseNode(XmlNode node)
	{		
	    Template.id = int.Parse(node["id"].InnerText);
		
		Template.up_need_level = int.Parse(node["up_need_level"].InnerText);
		
		Template.up_need_money = int.Parse(node["up_need_money"].InnerText);
		
		// output_promote_scale is parsed as a whole number, so a fractional value in the data
		// makes int.Parse throw.
		Template.output_promote_scale = int.Parse(node["output_promote_scale"].InnerText);
		
		Template.open_otc_skills = MyTool.GetXmlChild(node["open_otc_skills"].InnerText);
		
		// Only the first node for each id is stored.
		if (!DataSet.ContainsKey(Template.id))
			DataSet.Add(Template.id, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_world_tree_level_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
}
