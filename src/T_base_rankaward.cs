using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_rankaward_Template
{
    public int key;
    public int id;
    public int type;
    public int start_rank;
    public int end_rank;
    public int award_money;
    public int award_diamond;
    public int add_reputation;
    public List<int[]> award_item;
    public List<int[]> award_equip;
    public Dictionary<int, int> award_attr;
    public string desc;
    public int gang_score;
};
#endif

/// <summary>
/// t_base_rankaward
/// </summary>
public class T_base_rankaward_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; the list and dictionary fields are reassigned on every row, so
    /// stored rows do not share them.
    /// </summary>
    private static T_base_rankaward_Template Template;
    public Dictionary<int, T_base_rankaward_Template> DataSet = new Dictionary<int, T_base_rankaward_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        // Rows are indexed by the key_id column, not by id, so several rows may share the same id.
        Template.key = int.Parse(node["key_id"].InnerText);
        Template.id = int.Parse(node["id"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.start_rank = int.Parse(node["start_rank"].InnerText);
        Template.end_rank = int.Parse(node["end_rank"].InnerText);
        Template.award_money = int.Parse(node["award_money"].InnerText);
        Template.award_diamond = int.Parse(node["award_diamond"].InnerText);
        Template.add_reputation = int.Parse(node["add_reputation"].InnerText);
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
        Template.award_attr = MyTool.GetXmlSecondaryChildToString(node["award_attr"].InnerText);
        Template.desc = node["desc"].InnerText;
        Template.gang_score = int.Parse(node["gang_score"].InnerText);

        // The first row for a key_id wins; later duplicates are ignored.
        if (!DataSet.ContainsKey(Template.key))
        {
            DataSet.Add(Template.key, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_rankaward_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
