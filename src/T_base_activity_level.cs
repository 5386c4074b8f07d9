/*
 * Loads level-range reward rows from XML into a dictionary keyed by id, one row per ParseNode
 * call.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_level : XMLReader
{
    static T_base_activity_level_Template Template;
    public Dictionary<int, T_base_activity_level_Template> DataSet = new Dictionary<int, T_base_activity_level_Template>();
    public T_base_activity_level()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // start_level and end_level are stored as given, and nothing here checks that the start is
        // not above the end.
        Template.start_level = int.Parse(node["start_level"].InnerText);
        Template.end_level = int.Parse(node["end_level"].InnerText);
        Template.diamond_reward = int.Parse(node["diamond_reward"].InnerText);
        Template.money_reward = int.Parse(node["money_reward"].InnerText);
        // Duplicate ids keep the first row.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_level_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id, so pair it with HasTemplate.
        return DataSet[key];
    }

}
