using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_recruit_award_detail_Template
{
    public int id;
    //金钱、钻钱、道具（key_id,num）、装备(key_id,num)
    public int award_money;
    public int award_diamond;
    public List<int[]> award_item;
    public List<int[]> award_equip;
};
#endif

/// <summary>
/// 征兵奖励详情 t_base_recruit_award_detail
/// </summary>
public class T_base_recruit_award_detail : XMLReader
{
    /// <summary>
    /// Shared static scratch struct, copied into the dictionary by value on each add.
    /// </summary>
    private static T_base_recruit_award_detail_Template Template;
    public Dictionary<int, T_base_recruit_award_detail_Template> DataSet = new Dictionary<int, T_base_recruit_award_detail_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.award_money = int.Parse(node["award_money"].InnerText);
        Template.award_diamond = int.Parse(node["award_diamond"].InnerText);
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);

        // The first row with an id wins; later duplicates are dropped.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_recruit_award_detail_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
