/*
 * Indexes halo definitions by id from XML record nodes. ParseNode reads each child element into
 * the static Template, keeping text fields raw and parsing the two float fields
 * culture-independently. It then adds the Template to DataSet unless the id is already present.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_halos:XMLReader
{
	static T_base_halos_Template Template;
	public Dictionary<int,T_base_halos_Template> DataSet= new Dictionary<int,T_base_halos_Template>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.halos_name = node["halos_name"].InnerText;
		   Template.halos_pic = node["halos_pic"].InnerText;
		   Template.halos_type = int.Parse(node["halos_type"].InnerText);
		   Template.add_attribute = node["add_attribute"].InnerText;
		   // Parsed with the invariant culture, so the decimal separator in the data is always a dot.
		   Template.add_value = float.Parse(node["add_value"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   // With the invariant culture, "0.5" reads as 0.5 on any device, while "0,5" reads as 5
		   // because the comma is taken as a group separator.
		   Template.add_growth = float.Parse(node["add_growth"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
		   Template.add_power = int.Parse(node["add_power"].InnerText);
		   Template.add_growth_power = int.Parse(node["add_growth_power"].InnerText);
		// The first record with a given id wins; later duplicates are ignored.
		if (!DataSet.ContainsKey(Template.id)) 
	    {
	    	DataSet.Add(Template.id, Template);
		}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_halos_Template GetTemplate(int key)
	{
		return DataSet[key];
	}
	
}
