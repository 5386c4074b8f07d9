using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_team_map_type_Template
{
    public int id;
    //消耗道具
    public List<int> cost_item;
    public int type;
    public string type_name;
    //奖励道具
    public int award_item;
    //奖励场景
    public string scene;
};
#endif

/// <summary>
/// t_base_team_map_type
/// </summary>
public class T_base_team_map_type_DataSet : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied per row.
    /// </summary>
    private static T_base_team_map_type_Template Template;
    public Dictionary<int, T_base_team_map_type_Template> DataSet = new Dictionary<int, T_base_team_map_type_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.cost_item = MyTool.GetXmlChild(node["cost_item"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.type_name = node["type_name"].InnerText;
        Template.award_item = int.Parse(node["award_item"].InnerText);
        Template.scene = node["scene"].InnerText;

        // The first row for an id wins.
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
    public T_base_team_map_type_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

    /// <summary>
    /// 通过id查找 胆大心细地图的type
    /// </summary>
    public int GetType(int id)
    {
        foreach (T_base_team_map_type_Template tmp in DataSet.Values)
        {
            for (int i = 0; i < tmp.cost_item.Count; i++)
            {
                if (tmp.cost_item[i] == id)
                {
                    return tmp.type;
                }
            }
        }
        return 0;
    }


}
