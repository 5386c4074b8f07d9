using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_team_monster_Template
{
    public int id;
    public int run_time;
    public int monster_id;
    public string pic;
};
#endif

/// <summary>
/// t_base_team_monster
/// </summary>
public class T_base_team_monster_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied per row.
    /// </summary>
    private static T_base_team_monster_Template Template;
    public Dictionary<int, T_base_team_monster_Template> DataSet = new Dictionary<int, T_base_team_monster_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.run_time = int.Parse(node["run_time"].InnerText);
        Template.monster_id = int.Parse(node["monster_id"].InnerText);
        Template.pic = node["pic"].InnerText;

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
    public T_base_team_monster_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
