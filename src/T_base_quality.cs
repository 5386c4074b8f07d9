using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_quality_Template
{
    public int id;
    public int get_need_stone;
    public int up_need_stone;
    public float ap_attack_per;
    public float ap_life_per;
    public float ap_armor_per;
};
#endif

/// <summary>
/// T_base_quality 表数据
/// </summary>
public class T_base_quality_DataSet : XMLReader
{
    /// <summary>
    /// Parsing fills this one shared static struct and then adds a copy of it, so each row must set
    /// every field before the add.
    /// </summary>
    private static T_base_quality_Template Template;
    private Dictionary<int, T_base_quality_Template> DataSet = new Dictionary<int, T_base_quality_Template>();

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.get_need_stone = int.Parse(node["get_need_stone"].InnerText);
        Template.up_need_stone = int.Parse(node["up_need_stone"].InnerText);
        Template.ap_attack_per = float.Parse(node["ap_attack_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.ap_life_per = float.Parse(node["ap_life_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.ap_armor_per = float.Parse(node["ap_armor_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        
        // Only the first row with a given id is kept; later duplicates are silently dropped.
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

    /// T_base_quality_Template 返回单个模板数据
    public T_base_quality_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
