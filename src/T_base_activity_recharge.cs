/*
 * Reads recharge reward rows from XML into a dictionary keyed by id. Each node supplies
 * repeat_rewards, demand_amount and type as integers, plus item and equip rewards converted by
 * MyTool.GetXmlSecondaryChild.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_recharge : XMLReader
{
    static T_base_activity_recharge_Template Template;
    public Dictionary<int, T_base_activity_recharge_Template> DataSet = new Dictionary<int, T_base_activity_recharge_Template>();
    public T_base_activity_recharge()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.repeat_rewards = int.Parse(node["repeat_rewards"].InnerText);
        Template.demand_amount = int.Parse(node["demand_amount"].InnerText);
        // type is stored but is not part of the key, so two rows with the same id and different
        // types keep only the first.
        Template.type = int.Parse(node["type"].InnerText);
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_recharge_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id.
        return DataSet[key];
    }

}
