/*
 * Reads arena chat lines into a public dictionary keyed by type, so each type holds one content
 * entry: the first node seen for it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class t_base_arena_chat :XMLReader {
	private static T_base_army_Chat_template Template;
	
	public Dictionary<int, T_base_army_Chat_template> DataSet = new Dictionary<int, T_base_army_Chat_template>();
	
	public override void ParseNode(XmlNode node)
	{		
		Template.type = int.Parse(node["type"].InnerText);
		Template.content = MyTool.GetXmlChildToString(node["content"].InnerText);

		
		if (!DataSet.ContainsKey(Template.type))
			DataSet.Add(Template.type, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_army_Chat_template GetTemplate(int key)
	{
		// Throws KeyNotFoundException when no node had this type.
		return DataSet[key];
	}
}
