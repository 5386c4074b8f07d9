using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_stone_synthesis_Template
{
    public int level;
    public int num;
    public int cost;
    public int swapStoneCost;
};
#endif

/// <summary>
/// T_base_stone_synthesis 符石合成
/// </summary>
public class T_base_stone_synthesis : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied per row.
    /// </summary>
    private static T_base_stone_synthesis_Template Template;
    public Dictionary<int, T_base_stone_synthesis_Template> DataSet = new Dictionary<int, T_base_stone_synthesis_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        // Rows are keyed by level.
        Template.level = int.Parse(node["level"].InnerText);
        Template.num = int.Parse(node["num"].InnerText);
        Template.cost = int.Parse(node["cost"].InnerText);
        Template.swapStoneCost = int.Parse(node["swapStoneCost"].InnerText);

        // The first row for a level wins.
        if (DataSet.ContainsKey(Template.level)==false)
        {
            DataSet.Add(Template.level, Template);
        }
    }

    /// <summary>
    ///  是否存在key模板
    /// </summary>
    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    /// <summary>
    ///  返回key模板
    /// </summary>
    public T_base_stone_synthesis_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
