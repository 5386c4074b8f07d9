using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_strengthen_Template
{
    public int lv;
    public int need_stone;
    public int sale_stone;
};
#endif

/// <summary>
/// T_base_strengthen 符石强化(等级对照表)
/// </summary>
public class T_base_strengthen_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied per row.
    /// </summary>
    private static T_base_strengthen_Template Template;
    public Dictionary<int, T_base_strengthen_Template> DataSet = new Dictionary<int, T_base_strengthen_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        // Rows are keyed by lv.
        Template.lv = int.Parse(node["lv"].InnerText);
        Template.need_stone = int.Parse(node["need_stone"].InnerText);
        Template.sale_stone = int.Parse(node["sale_stone"].InnerText);

        // The first row for a level wins.
        if (!DataSet.ContainsKey(Template.lv))
        {
            DataSet.Add(Template.lv, Template);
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
    public T_base_strengthen_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
