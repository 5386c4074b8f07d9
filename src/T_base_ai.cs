/*
 * Reads AI parameter rows from XML into a dictionary keyed by id. Integer columns use int.Parse
 * and the two float columns use float.Parse. A node missing any listed child throws before it
 * reaches the dictionary, and a repeated id keeps the first row.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_ai : XMLReader
{
    static T_base_ai_Template Template;
    public Dictionary<int, T_base_ai_Template> DataSet = new Dictionary<int, T_base_ai_Template>();
    public T_base_ai()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // Parsed with the invariant culture, so the decimal separator in the file is always a dot.
        // radius is read the same way.
        Template.unit_interval = float.Parse(node["unit_interval"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        // life_retreat_type and life_retreat_value are read as separate integers, and nothing here
        // ties the value to the type.
        Template.life_retreat_type = int.Parse(node["life_retreat_type"].InnerText);
        Template.life_retreat_value = int.Parse(node["life_retreat_value"].InnerText);
        Template.radius = float.Parse(node["radius"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.warn_value = int.Parse(node["warn_value"].InnerText);
        Template.warn_period = int.Parse(node["warn_period"].InnerText);
        // The warn and retreat columns must be integer text, so a value such as "1.5" throws
        // FormatException here, unlike in the float columns.
        Template.retreat_last_time = int.Parse(node["retreat_last_time"].InnerText);
        Template.retreat_stop_time = int.Parse(node["retreat_stop_time"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_ai_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
