using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_recruit_award_Template
{
    public int id;
    //抽取次数、铜钱、钻石、经验
    public List<int[]> requirement;
    //类型、抽取次数、出现类型对应数量、几率
    public List<int> award;
};
#endif

/// <summary>
/// t_base_recruit_award 征兵类型表格
/// </summary>
public class T_base_recruit_award : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; every row overwrites all of its fields before being copied
    /// into the dictionary.
    /// </summary>
    private static T_base_recruit_award_Template Template;
    public Dictionary<int, T_base_recruit_award_Template> DataSet = new Dictionary<int, T_base_recruit_award_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.requirement = MyTool.GetXmlSecondaryChild(node["requirement"].InnerText);
        // award is a flat list, while requirement is a list of int arrays.
        Template.award = MyTool.GetXmlChild(node["award"].InnerText);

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

    public T_base_recruit_award_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
