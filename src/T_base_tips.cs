using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_tipse_Template
{
    public int id;
    public string tips;
};
#endif

/// <summary>
/// t_base_tips
/// </summary>
public class T_base_tips : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied per row.
    /// </summary>
    private static T_base_tipse_Template Template;
    public Dictionary<int, T_base_tipse_Template> DataSet = new Dictionary<int, T_base_tipse_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.tips = node["tips"].InnerText;

        // The first row for an id wins.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    /// <summary>
    /// Counts distinct ids, not rows; ids are not necessarily 0..count-1.
    /// </summary>
    public int GetSize()
    {
        return DataSet.Count;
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
    public T_base_tipse_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
