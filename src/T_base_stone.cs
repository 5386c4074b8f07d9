using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_stone_Template
{
    public int id;
    public int level;
    public int type;
    public string attributename;
    public int attributevalue;
    public int nextId;
    public int add_power;
};
#endif

/// <summary>
/// T_base_stone 符石强化
/// </summary>
public class T_base_stone_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct, copied into the dictionary on add.
    /// </summary>
    private static T_base_stone_Template Template;
    public Dictionary<int, T_base_stone_Template> DataSet = new Dictionary<int, T_base_stone_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.level = int.Parse(node["level"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.attributename = node["attributename"].InnerText;
        Template.attributevalue = int.Parse(node["attributevalue"].InnerText);
        // nextId links to the following stone row; the link is not checked during load.
        Template.nextId = int.Parse(node["nextId"].InnerText);
        Template.add_power = int.Parse(node["add_power"].InnerText);

        // Duplicate ids keep the first row.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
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
    public T_base_stone_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
