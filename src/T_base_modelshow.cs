/*
 * Holds model display settings keyed by model name instead of an integer id. ParseNode reads the
 * name and four floats with the invariant culture and stores the first row per name; HasTemplate
 * and GetTemplate take the same string key.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_modelshow:XMLReader
{
	static T_base_modelshow_Template Template;
	public Dictionary<string,T_base_modelshow_Template> DataSet= new Dictionary<string,T_base_modelshow_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.model_name = node["model_name"].InnerText;
		   Template.yposition = float.Parse(node["yposition"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.scale = float.Parse(node["scale"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.battleScale = float.Parse(node["battleScale"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.yHallPosition = float.Parse(node["yHallPosition"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		// Keys use the default string comparer, so "Hero" and "hero" are separate entries and
		// lookups must match case exactly.
		if (!DataSet.ContainsKey(Template.model_name)) 
	    {
	    	DataSet.Add(Template.model_name, Template);
		}
	}

	public bool HasTemplate(string key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_modelshow_Template GetTemplate(string key)
	{
		return DataSet[key];
	}
	
}
