/*
 * Reads treasure-house rows, each an id and a reward list converted by MyTool.GetXmlChild, into a
 * dictionary keyed by id that HasTemplate and GetTemplate query.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_treasure_house : XMLReader
{
    static T_base_activity_treasure_house_Template Template;
    public Dictionary<int, T_base_activity_treasure_house_Template> DataSet = new Dictionary<int, T_base_activity_treasure_house_Template>();
    public T_base_activity_treasure_house()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.reward = MyTool.GetXmlChild(node["reward"].InnerText);
        // If an id repeats, the first row wins and the later node is dropped.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_treasure_house_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
