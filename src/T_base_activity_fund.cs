/*
 * Reads fund rows (id, lv, award_diamond) from XML into a dictionary keyed by id. No lookup by lv
 * is offered, so a caller holding only a level must scan DataSet.Values.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_fund : XMLReader
{
    static T_base_activity_fund_Template Template;
    public Dictionary<int, T_base_activity_fund_Template> DataSet = new Dictionary<int, T_base_activity_fund_Template>();
    public T_base_activity_fund()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.lv = int.Parse(node["lv"].InnerText);
        Template.award_diamond = int.Parse(node["award_diamond"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_fund_Template GetTemplate(int key)
    {
        // The indexer throws KeyNotFoundException for an unknown id.
        return DataSet[key];
    }

}
