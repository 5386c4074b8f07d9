/*
 * Indexes monster-wave rows by id from XML record nodes. ParseNode reads the id and counts with
 * int.Parse and the four nested columns with MyTool.GetXmlSecondaryChild. It then stores the
 * static Template in DataSet if the id is new.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_instance_monster:XMLReader
{
	static T_base_instance_monster_Template Template;
	public Dictionary<int,T_base_instance_monster_Template> DataSet= new Dictionary<int,T_base_instance_monster_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.monster_info = MyTool.GetXmlSecondaryChild(node["monster_info"].InnerText);
		   Template.interval = int.Parse(node["interval"].InnerText);
		   Template.loop_monster_id = MyTool.GetXmlSecondaryChild(node["loop_monster_id"].InnerText);
		   Template.loop_monster_num = MyTool.GetXmlSecondaryChild(node["loop_monster_num"].InnerText);
		   Template.monster_num = MyTool.GetXmlSecondaryChild(node["monster_num"].InnerText);
		   Template.challenges_num = int.Parse(node["challenges_num"].InnerText);
		// A repeated id leaves the first row in place.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_instance_monster_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
