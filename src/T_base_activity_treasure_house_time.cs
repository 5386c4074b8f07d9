/*
 * Loads treasure-house count rows into a dictionary keyed by id, with the reward column converted
 * by MyTool.GetXmlSecondaryChild.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_treasure_house_time : XMLReader
{
    static T_base_activity_treasure_house_time_Template Template;
    public Dictionary<int, T_base_activity_treasure_house_time_Template> DataSet = new Dictionary<int, T_base_activity_treasure_house_time_Template>();
    public T_base_activity_treasure_house_time()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // count must be integer text, or int.Parse throws FormatException and the node is not
        // stored.
        Template.count = int.Parse(node["count"].InnerText);
        Template.reward = MyTool.GetXmlSecondaryChild(node["reward"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_treasure_house_time_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException when key is absent.
        return DataSet[key];
    }

}
