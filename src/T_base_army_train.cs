/*
 * Reads army training rows into a dictionary keyed by id. show_model and property_type are kept as
 * raw text, grow_value as a float and fight_capacity as an integer.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_army_train : XMLReader
{
    static T_base_army_train_Template Template;
    public Dictionary<int, T_base_army_train_Template> DataSet = new Dictionary<int, T_base_army_train_Template>();
    public T_base_army_train()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.show_model = node["show_model"].InnerText;
        Template.property_type = node["property_type"].InnerText;
        // Parsed with the invariant culture, so the decimal separator is always a dot.
        Template.grow_value = float.Parse(node["grow_value"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        // fight_capacity must be integer text, or a decimal throws FormatException and the node is
        // not stored.
        Template.fight_capacity = int.Parse(node["fight_capacity"].InnerText);
        // Only the first row for an id is kept.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_army_train_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
