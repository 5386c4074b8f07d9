/*
 * Indexes halo random-draw rows by id: ParseNode reads one record into the static Template and
 * stores it in DataSet if the id is new.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_halos_random:XMLReader
{
	static T_base_halos_random_Template Template;
	public Dictionary<int,T_base_halos_random_Template> DataSet= new Dictionary<int,T_base_halos_random_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.activate_cost = int.Parse(node["activate_cost"].InnerText);
		   Template.replace_cost = int.Parse(node["replace_cost"].InnerText);
		   Template.halos_id = MyTool.GetXmlChild(node["activate_cost"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_halos_random_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException when the id is absent; HasTemplate is the non-throwing
		// check.
		return DataSet[key];
	}
	
}
