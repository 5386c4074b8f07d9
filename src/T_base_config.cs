using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// config_float_value always holds the parsed values. config_value holds the same values as ints.
/// </summary>
public class T_base_config_Template
{

	public string config_name;
	public List<int> config_value;
    public List<float> config_float_value = new List<float>();
	

}
#endif
public class T_base_config_DataSet : XMLReader
{
    public Dictionary<string, T_base_config_Template> DataSet = new Dictionary<string, T_base_config_Template>();

    private static T_base_config_Template Template;

    /// <summary>
    /// A colon in the value is rewritten to '#' before parsing, so both separators give the same
    /// lists.
    /// </summary>
    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_config_Template();
        Template.config_name = node["config_name"].InnerText;
        string xmlConfig = node["config_value"].InnerText;

        if (xmlConfig.Contains(":"))
        {
            xmlConfig = xmlConfig.Replace(":", "#");

            Template.config_float_value = MyTool.GetXmlChildToFloat(xmlConfig);
            
            // If any value has a decimal point, the ints are floored from the floats. For example,
            // "1.5#2" gives floats 1.5 and 2 and ints 1 and 2; without a point the ints are parsed
            // directly.
            if (xmlConfig.Contains("."))
            {
                Template.config_value = new List<int>();
                for (int i = 0; i < Template.config_float_value.Count; i++)
                {
                    Template.config_value.Add(Mathf.FloorToInt(Template.config_float_value[i]));
                }
            }
            else
            {
                Template.config_value = MyTool.GetXmlChild(xmlConfig);
            }
        }
        else
        {
            // The same branch logic as above, used for values without a colon.
            Template.config_float_value = MyTool.GetXmlChildToFloat(node["config_value"].InnerText);
            if (node["config_value"].InnerText.Contains("."))
            {
                Template.config_value = new List<int>();
                for (int i = 0; i < Template.config_float_value.Count; i++)
                {
                    Template.config_value.Add(Mathf.FloorToInt(Template.config_float_value[i]));
                }
            }
            else
            {
                Template.config_value = MyTool.GetXmlChild(node["config_value"].InnerText);
            }
        }

        // Keyed by config_name; the first row with a name wins.
        if (!DataSet.ContainsKey(Template.config_name))
            DataSet.Add(Template.config_name, Template);
    }


    public bool HasTemplate(string key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_config_Template GetTemplate(string key)
    {
        // Throws for an unknown name; guard with HasTemplate.
        return DataSet[key];
    }
}
