/*
 * Indexes hero-collection rows by id and can also filter them by need_hero. ParseNode fills the
 * static Template from one record and adds it to DataSet unless the id is taken;
 * GetTemplateListByHeroNum scans all stored rows.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_hero_collection_DataSet:XMLReader
{
	static T_base_hero_collection_Template Template;
	public Dictionary<int,T_base_hero_collection_Template> DataSet= new Dictionary<int,T_base_hero_collection_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.before_id = int.Parse(node["before_id"].InnerText);
		   Template.after_id = MyTool.GetXmlChild(node["after_id"].InnerText);
		   Template.need_hero = int.Parse(node["need_hero"].InnerText);
		   Template.type = MyTool.GetXmlChild(node["type"].InnerText);
		   Template.award_value = MyTool.GetXmlChildToString(node["award_value"].InnerText);
		   Template.need_price = int.Parse(node["need_price"].InnerText);
		   Template.collection_power = int.Parse(node["collection_power"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_hero_collection_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	/// <summary>
	/// Walks every value in DataSet and collects those whose need_hero equals hero_num. It returns
	/// a new list in the dictionary's enumeration order, empty when nothing matches, and its cost
	/// grows linearly with the size of the table.
	/// </summary>
	public List<T_base_hero_collection_Template> GetTemplateListByHeroNum(int hero_num)
	{
		List<T_base_hero_collection_Template> templateList = new List<T_base_hero_collection_Template>();
		foreach (T_base_hero_collection_Template template in DataSet.Values)
		{
			if (template.need_hero == hero_num)
			{
				templateList.Add(template);
			}
		}
		return templateList;
	}
}
