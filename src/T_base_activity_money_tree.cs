/*
 * Reads money-tree rows from XML into a dictionary keyed by id. ParseNode parses the integer
 * fields with int.Parse and the reward with MyTool.GetXmlSecondaryChild, then stores the static
 * Template if the id is new.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_money_tree : XMLReader
{
    static T_base_activity_money_tree_Template Template;
    public Dictionary<int, T_base_activity_money_tree_Template> DataSet = new Dictionary<int, T_base_activity_money_tree_Template>();
    public T_base_activity_money_tree()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.name = node["name"].InnerText;
        Template.investment = int.Parse(node["investment"].InnerText);
        Template.reward = MyTool.GetXmlSecondaryChild(node["reward"].InnerText);
        // return_time must be integer text, or int.Parse throws FormatException and the node is
        // not stored.
        Template.return_time = int.Parse(node["return_time"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_money_tree_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an absent key.
        return DataSet[key];
    }

}
