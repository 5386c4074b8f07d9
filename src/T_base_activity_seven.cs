/*
 * Loads seven-day activity rows from XML into a dictionary keyed by id, one row per ParseNode
 * call.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_seven : XMLReader
{
    static T_base_activity_seven_Template Template;
    public Dictionary<int, T_base_activity_seven_Template> DataSet = new Dictionary<int, T_base_activity_seven_Template>();
    public T_base_activity_seven()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // days is stored as read, but rows are keyed by id, so a lookup by day needs a scan of
        // DataSet.Values.
        Template.days = int.Parse(node["days"].InnerText);
        Template.diamond_reward = int.Parse(node["diamond_reward"].InnerText);
        Template.money_reward = int.Parse(node["money_reward"].InnerText);
        Template.item_reward = MyTool.GetXmlSecondaryChild(node["item_reward"].InnerText);
        Template.equip_reward = MyTool.GetXmlSecondaryChild(node["equip_reward"].InnerText);
        // vip_reward is parsed as a single integer, and non-integer text throws here, leaving the
        // node unstored.
        Template.vip_reward = int.Parse(node["vip_reward"].InnerText);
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

    public T_base_activity_seven_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
