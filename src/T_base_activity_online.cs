/*
 * Turns online-time reward nodes into a dictionary keyed by id. Currency rewards go through
 * MyTool.GetXmlChild, while item and equip rewards go through MyTool.GetXmlSecondaryChild.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_online : XMLReader
{
    static T_base_activity_online_Template Template;
    public Dictionary<int, T_base_activity_online_Template> DataSet = new Dictionary<int, T_base_activity_online_Template>();
    public T_base_activity_online()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        // A missing child element makes node[name] null and InnerText throws, so the whole node
        // fails before the dictionary is touched.
        Template.id = int.Parse(node["id"].InnerText);
        Template.times = int.Parse(node["times"].InnerText);
        Template.award_currency = MyTool.GetXmlChild(node["award_currency"].InnerText);
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
        // A later node whose id is already present is ignored.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_online_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
