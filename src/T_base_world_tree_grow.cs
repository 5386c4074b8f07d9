/*
 * Reads world tree growth records into a public dictionary keyed by id, one entry per distinct id,
 * each holding a grow time and the amounts of three resources gained.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_base_world_tree_grow :XMLReader {
	private static T_base_world_tree_Template Template;
	
	public Dictionary<int, T_base_world_tree_Template> DataSet = new Dictionary<int, T_base_world_tree_Template>();
	
	public override void ParseNode(XmlNode node)
	{		
	    Template.id = int.Parse(node["id"].InnerText);
		
		Template.grow_time = int.Parse(node["grow_time"].InnerText);
		
		Template.gain_magic_stone = int.Parse(node["gain_magic_stone"].InnerText);
		
		Template.gain_diamond = int.Parse(node["gain_diamond"].InnerText);
		
		Template.gain_essence = int.Parse(node["gain_essence"].InnerText);
		
		// A later node with an id already stored is ignored.
		if (!DataSet.ContainsKey(Template.id))
			DataSet.Add(Template.id, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_world_tree_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an unknown id; check with HasTemplate first.
		return DataSet[key];
	}
}
