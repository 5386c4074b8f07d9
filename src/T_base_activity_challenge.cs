/*
 * Reads challenge activity rows from XML into a dictionary keyed by id, one node per ParseNode
 * call. Every listed child element must exist and every numeric one must hold an integer, or
 * parsing the node throws before anything is stored. HasTemplate and GetTemplate are plain lookups
 * on that dictionary.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_challenge : XMLReader
{
    static T_base_activity_challenge_Template Template;
    public Dictionary<int, T_base_activity_challenge_Template> DataSet = new Dictionary<int, T_base_activity_challenge_Template>();
    public T_base_activity_challenge()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        // int.Parse throws FormatException for text such as "" or "1.5", and OverflowException for
        // values beyond the int range.
        Template.id = int.Parse(node["id"].InnerText);
        Template.day_type = int.Parse(node["day_type"].InnerText);
        Template.before_task = int.Parse(node["before_task"].InnerText);
        Template.after_task = int.Parse(node["after_task"].InnerText);
        Template.name = node["name"].InnerText;
        Template.pic = node["pic"].InnerText;
        Template.content = node["content"].InnerText;
        Template.demand = MyTool.GetXmlChild(node["demand"].InnerText);
        Template.change_type = int.Parse(node["change_type"].InnerText);
        Template.diamond_reward = int.Parse(node["diamond_reward"].InnerText);
        Template.money_reward = int.Parse(node["money_reward"].InnerText);
        Template.item_reward = MyTool.GetXmlSecondaryChild(node["item_reward"].InnerText);
        Template.equip_reward = MyTool.GetXmlSecondaryChild(node["equip_reward"].InnerText);
        // Only the first node with a given id is stored, and later duplicates are skipped
        // silently.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_challenge_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
