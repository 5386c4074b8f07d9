/*
 * Reads instance monster records into a private dictionary keyed by id, keeping the first record
 * for each id; each record's lists are converted from node text through MyTool helpers.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class T_instacne_monster_DataSet:XMLReader {
	
	private static T_instacne_monster_Template Template;
	
	private Dictionary<int, T_instacne_monster_Template> DataSet = new Dictionary<int, T_instacne_monster_Template>();
	
	public override void ParseNode(XmlNode node)
	{
		// A missing child element makes node[...] return null and the InnerText access throw, as
		// in every field read here.
		Template.id = int.Parse(node["id"].InnerText);
		
		Template.all_monster = MyTool.GetXmlChild(node["all_monster"].InnerText);
		
		Template.pr_type = MyTool.GetXmlChild(node["pr_type"].InnerText);
		
		Template.pr_param = MyTool.GetXmlChild(node["pr_param"].InnerText);
		
		
		Template.pr_monster_id = MyTool.GetXmlSecondaryChild(node["pr_monster_id"].InnerText);
		
		Template.monster_num = MyTool.GetXmlSecondaryChild(node["monster_num"].InnerText);
		
		if (!DataSet.ContainsKey(Template.id))
			DataSet.Add(Template.id, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_instacne_monster_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an unknown id; check with HasTemplate first.
		return DataSet[key];
	}
}
