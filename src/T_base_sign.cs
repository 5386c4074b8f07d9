using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_sign_Template
{
    public int id;
    public int item_id;
    public int item_type;
    public int item_quality;
    public int need_vip;
    public int item_num;
    public int type;
};
#endif

/// <summary>
/// t_base_sign 签到奖励
/// </summary>
public class T_base_sign_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied on add.
    /// </summary>
    private static T_base_sign_Template Template;
    public Dictionary<int, T_base_sign_Template> DataSet = new Dictionary<int, T_base_sign_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.item_id = int.Parse(node["item_id"].InnerText);
        Template.item_type = int.Parse(node["item_type"].InnerText);
        Template.item_quality = int.Parse(node["item_quality"].InnerText);
        Template.need_vip = int.Parse(node["need_vip"].InnerText);
        Template.item_num = int.Parse(node["item_num"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);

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

    public T_base_sign_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
