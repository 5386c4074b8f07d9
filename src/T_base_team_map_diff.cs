using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_team_map_diff_Template
{
    public int id;
    public string type;
    public List<int> condition;
    public int level;
    public int over_time;
    public int max_run_num;
    public List<int> first_monster_num;
    public List<int> second_monster_num;
    public List<int> first_main_monster;
    public List<int> first_less_monster;
    public List<int> second_main_monster;
    public List<int> second_less_monster;
    public int boss_id;
    public List<int> award_soul;
    public List<int> award_item;
    public List<int> award_ratio;
};
#endif

/// <summary>
/// t_base_team_map_diff
/// </summary>
public class T_base_team_map_diff_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; every list field is reassigned for each row.
    /// </summary>
    private static T_base_team_map_diff_Template Template;
    public Dictionary<int, T_base_team_map_diff_Template> DataSet = new Dictionary<int, T_base_team_map_diff_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // type is kept as a raw string, unlike the int type fields in the other tables.
        Template.type = node["type"].InnerText;
        Template.condition = MyTool.GetXmlChild(node["condition"].InnerText);
        Template.level = int.Parse(node["level"].InnerText);
        Template.over_time = int.Parse(node["over_time"].InnerText);
        Template.max_run_num = int.Parse(node["max_run_num"].InnerText);
        // Every list column is parsed as ints.
        Template.first_monster_num = MyTool.GetXmlChild(node["first_monster_num"].InnerText);
        Template.second_monster_num = MyTool.GetXmlChild(node["second_monster_num"].InnerText);
        Template.first_main_monster = MyTool.GetXmlChild(node["first_main_monster"].InnerText);
        Template.first_less_monster = MyTool.GetXmlChild(node["first_less_monster"].InnerText);
        Template.second_main_monster = MyTool.GetXmlChild(node["second_main_monster"].InnerText);
        Template.second_less_monster = MyTool.GetXmlChild(node["second_less_monster"].InnerText);
        Template.boss_id = int.Parse(node["boss_id"].InnerText);
        Template.award_soul = MyTool.GetXmlChild(node["award_soul"].InnerText);
        Template.award_item = MyTool.GetXmlChild(node["award_item"].InnerText);
        Template.award_ratio = MyTool.GetXmlChild(node["award_ratio"].InnerText);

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
    public T_base_team_map_diff_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
