/*
 * Builds a dictionary of seven-day recharge rows keyed by id from XML nodes, filled through the
 * static Template.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_seven_recharge : XMLReader
{
    static T_base_activity_seven_recharge_Template Template;
    public Dictionary<int, T_base_activity_seven_recharge_Template> DataSet = new Dictionary<int, T_base_activity_seven_recharge_Template>();
    public T_base_activity_seven_recharge()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.diamond = int.Parse(node["diamond"].InnerText);
        Template.gold = int.Parse(node["gold"].InnerText);
        // award goes through MyTool.GetXmlSecondaryChildToString rather than GetXmlSecondaryChild,
        // so its stored form follows that method.
        Template.award = MyTool.GetXmlSecondaryChildToString(node["award"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_seven_recharge_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id, so check HasTemplate first.
        return DataSet[key];
    }

}
