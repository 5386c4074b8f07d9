/*
 * Builds a dictionary of daily recharge reward rows keyed by id from XML nodes. ParseNode writes
 * each field into the static Template, then adds it if the id is new.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_daily_recharge : XMLReader
{
    static T_base_activity_daily_recharge_Template Template;
    public Dictionary<int, T_base_activity_daily_recharge_Template> DataSet = new Dictionary<int, T_base_activity_daily_recharge_Template>();
    public T_base_activity_daily_recharge()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.award_diamond = int.Parse(node["award_diamond"].InnerText);
        Template.award_money = int.Parse(node["award_money"].InnerText);
        // Item and equip rewards share the MyTool.GetXmlSecondaryChild conversion, while diamond
        // and money are single integers.
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
        // A repeated id leaves the first stored row unchanged.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_daily_recharge_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
