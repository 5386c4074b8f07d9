using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_relicwar_Template
{
    public int id;
    public string name;
    public string icon;
    public int level;
    public string bg;
    public int monster_id;
    public int stand_hurt;
    public List<int[]> stand_award;
    public List<int[]> min_award;
    public string mode_id;
    public string mode_size;
    public int occupy_time;
    public int protect_time;
    public List<int[]> occupy_award;
    public List<int[]> base_award;
};
#endif

/// <summary>
/// T_base_relicwar
/// </summary>
public class T_base_relicwar : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; every field is reassigned per row, so nothing carries over
    /// between rows.
    /// </summary>
    private static T_base_relicwar_Template Template;
    public Dictionary<int, T_base_relicwar_Template> DataSet = new Dictionary<int, T_base_relicwar_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.name = node["name"].InnerText;
        Template.icon = node["icon"].InnerText;
        Template.level = int.Parse(node["level"].InnerText);
        Template.bg = node["bg"].InnerText;
        Template.monster_id = int.Parse(node["monster_id"].InnerText);
        Template.stand_hurt = int.Parse(node["stand_hurt"].InnerText);
        Template.stand_award = MyTool.GetXmlSecondaryChild(node["stand_award"].InnerText);
        Template.min_award = MyTool.GetXmlSecondaryChild(node["min_award"].InnerText);
        // mode_id and mode_size are kept as raw strings, with no parsing at load time.
        Template.mode_id = node["mode_id"].InnerText;
        Template.mode_size = node["mode_size"].InnerText;
        Template.occupy_time = int.Parse(node["occupy_time"].InnerText);
        Template.protect_time = int.Parse(node["protect_time"].InnerText);
        Template.occupy_award = MyTool.GetXmlSecondaryChild(node["occupy_award"].InnerText);
        Template.base_award = MyTool.GetXmlSecondaryChild(node["base_award"].InnerText);

        // Only the first row for an id is stored.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_relicwar_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
