/*
 * Holds the server list read from XML: each record's site id, name, address, port and type, keyed
 * by the record's id rather than by site_id. ClearDic empties the list, after which ParseNode can
 * fill it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_sevice_list :XMLReader {
	private static T_sevice_list_Template Template;
	
	public Dictionary<int, T_sevice_list_Template> DataSet = new Dictionary<int, T_sevice_list_Template>();
	
	public override void ParseNode(XmlNode node)
	{
		Template.id = int.Parse(node["id"].InnerText);
		Template.site_id = int.Parse(node["site_id"].InnerText);
		Template.site_name = node["site_name"].InnerText;
		// site_ip is kept as raw text with no format check.
		Template.site_ip = node["site_ip"].InnerText;
		Template.site_port = int.Parse(node["site_port"].InnerText);
		Template.type = int.Parse(node["type"].InnerText);
		
		
		if (!DataSet.ContainsKey(Template.id))
			DataSet.Add(Template.id, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_sevice_list_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	public void ClearDic()
	{
		DataSet.Clear();
	}
}
