/*
 * Reads recharge-back rows whose three stage columns are '#'-separated integer lists. ParseNode
 * gives Template fresh lists on every node, splits each column and parses every piece, then stores
 * the row under its id.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_rechargeback : XMLReader
{
    static T_base_activity_rechargeback_Template Template;
    public Dictionary<int, T_base_activity_rechargeback_Template> DataSet = new Dictionary<int, T_base_activity_rechargeback_Template>();
    public T_base_activity_rechargeback()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.need_diamond = int.Parse(node["need_diamond"].InnerText);
        Template.awards = MyTool.GetXmlSecondaryChild(node["awards"].InnerText);
        // Creating new lists per node keeps each row from appending to the lists of the row parsed
        // before it.
        Template.lottery_stage = new List<int>();
        Template.stageneed_min = new List<int>();
        Template.stageneed_max = new List<int>();
        // For example, "10#20#30" gives 10, 20 and 30. An empty element or a trailing '#' yields
        // an empty piece, and int.Parse("") throws FormatException.
        string[] str = node["lottery_stage"].InnerText.Split('#');
        for (int i = 0; i < str.Length; i++)
            Template.lottery_stage.Add(int.Parse(str[i]));

        str = node["stageneed_min"].InnerText.Split('#');
        for (int i = 0; i < str.Length; i++)
            Template.stageneed_min.Add(int.Parse(str[i]));

        // The three lists are not checked to have equal lengths.
        str = node["stageneed_max"].InnerText.Split('#');
        for (int i = 0; i < str.Length; i++)
            Template.stageneed_max.Add(int.Parse(str[i]));
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_rechargeback_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
