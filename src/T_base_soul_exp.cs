using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_soul_exp_Template
{
    public int lv;
    public int need_lv;
    public List<int> culture_times_range;
    public List<string> rate_range_cap;
    public int max_culture_times;
    public int culture_cost;
    public int culture_multiple;
    public int diamond_culture_cost;
    public int prop_param;
    public int prop_hero_power;
    public int prop_army_power;
};
#endif

/// <summary>
///  t_base_soul_exp
/// </summary>
public class T_base_soul_exp : XMLReader
{
    /// <summary>
    /// Shared static scratch struct that is copied into the dictionary.
    /// </summary>
    private static T_base_soul_exp_Template Template;
    public Dictionary<int, T_base_soul_exp_Template> DataSet = new Dictionary<int, T_base_soul_exp_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        // Rows are keyed by lv, not by an id column.
        Template.lv = int.Parse(node["lv"].InnerText);
        Template.need_lv = int.Parse(node["need_lv"].InnerText);
        // culture_times_range is parsed as ints, while rate_range_cap keeps its entries as
        // strings.
        Template.culture_times_range = MyTool.GetXmlChild(node["culture_times_range"].InnerText);
        Template.rate_range_cap = MyTool.GetXmlChildToString(node["rate_range_cap"].InnerText);
        Template.max_culture_times = int.Parse(node["max_culture_times"].InnerText);
        Template.culture_cost = int.Parse(node["culture_cost"].InnerText);
        Template.culture_multiple = int.Parse(node["culture_multiple"].InnerText);
        Template.diamond_culture_cost = int.Parse(node["diamond_culture_cost"].InnerText);
        Template.prop_param = int.Parse(node["prop_param"].InnerText);
        Template.prop_hero_power = int.Parse(node["prop_hero_power"].InnerText);
        Template.prop_army_power = int.Parse(node["prop_army_power"].InnerText);
        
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
    public T_base_soul_exp_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
