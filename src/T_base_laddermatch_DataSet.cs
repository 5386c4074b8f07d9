/*
 * Indexes ladder-match brackets by id, each row holding a start_level, end_level and score_max
 * parsed as integers. ParseNode stores the first row seen per id, and the lookups read DataSet.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_laddermatch_DataSet:XMLReader
{
	static T_base_laddermatch_Template Template;
	public Dictionary<int,T_base_laddermatch_Template> DataSet= new Dictionary<int,T_base_laddermatch_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.start_level = int.Parse(node["start_level"].InnerText);
		   Template.end_level = int.Parse(node["end_level"].InnerText);
		   Template.score_max = int.Parse(node["score_max"].InnerText);
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_laddermatch_Template GetTemplate(int key)
	{
		// Throws KeyNotFoundException for an id not stored.
		return DataSet[key];
	}
	
}
