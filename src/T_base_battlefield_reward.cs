/*
 * Builds battlefield reward rows keyed by id from XML. Each node mixes integer columns, a currency
 * list through MyTool.GetXmlChild, an item list through MyTool.GetXmlSecondaryChild and a
 * description through MyTool.GetXmlSecondaryChildToString.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_battlefield_reward : XMLReader
{
    static T_base_battlefield_reward_Template Template;

    public Dictionary<int, T_base_battlefield_reward_Template> DataSet = new Dictionary<int, T_base_battlefield_reward_Template>();
    public T_base_battlefield_reward()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.reward_type = int.Parse(node["reward_type"].InnerText);
        // numerical is a single integer, and non-integer text throws FormatException, so the node
        // is not stored.
        Template.numerical = int.Parse(node["numerical"].InnerText);
        Template.currency_reward = MyTool.GetXmlChild(node["currency_reward"].InnerText);
        Template.item_reward = MyTool.GetXmlSecondaryChild(node["item_reward"].InnerText);
        Template.award_des = MyTool.GetXmlSecondaryChildToString(node["award_des"].InnerText);
        // A repeated id keeps the first row.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_battlefield_reward_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
