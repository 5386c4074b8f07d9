using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_task_Template
{
    public int task_id;
    public int need_level;
    public int before_task;
    public int after_task;
    public int task_type;
    public int type;
    public int repeat_times;
    public string task_name;
    public string task_content;
    public List<int[]> demand_list;
    public List<int[]> daily_demand;
    public List<int> remove_resource;
    public List<int[]> remove_item_list;
    public List<int> award_resource_list;
    public List<int[]> award_item_list;
    public List<int[]> award_equip_list;
    public int award_exp;
    public int change_type;
    public string pic;
    public int award_active;    //每日任务活跃度奖励
};
#endif

/// <summary>
/// t_base_task
/// </summary>
public class T_base_task_DataSet : XMLReader
{
    /// <summary>
    /// Holds the parsed XmlDocument after Load.
    /// </summary>
    private XmlDocument xmlDoc = null;
    /// <summary>
    /// Shared static scratch struct that is copied into the dictionary on add.
    /// </summary>
    private static T_base_task_Template Template;
    public Dictionary<int, T_base_task_Template> DataSet = new Dictionary<int, T_base_task_Template>();   //模板数据集合

    public void Load(string xmlName)             //xml文配置
    {
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlName);
        XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("RECORD");
        foreach (XmlNode node in xmlNodeList)
        {
            // Returns at the first RECORD with no children, so every later record is skipped.
            if (!node.HasChildNodes)
                return;
            ParseNode(node);
        }
    }

    /// <summary>
    /// 解析表内容
    /// </summary>
    /// <param name="node"></param>
    public override void ParseNode(XmlNode node)
    {
        // Rows are keyed by task_id; the name and content columns go into task_name and
        // task_content.
        Template.task_id = int.Parse(node["task_id"].InnerText);
        Template.need_level = int.Parse(node["need_level"].InnerText);
        Template.before_task = int.Parse(node["before_task"].InnerText);
        Template.after_task = int.Parse(node["after_task"].InnerText);
        Template.task_type = int.Parse(node["task_type"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.repeat_times = int.Parse(node["repeat_times"].InnerText);
        Template.task_name = node["name"].InnerText;
        Template.task_content = node["content"].InnerText;
        // The demand column is stored in demand_list; the XML column names differ from the field
        // names here.
        Template.demand_list = MyTool.GetXmlSecondaryChild(node["demand"].InnerText);
        Template.daily_demand = MyTool.GetXmlSecondaryChild(node["daily_demand"].InnerText);
        Template.remove_resource = MyTool.GetXmlChild(node["remove_resource"].InnerText);
        Template.remove_item_list = MyTool.GetXmlSecondaryChild(node["remove_item"].InnerText);
        Template.award_resource_list = MyTool.GetXmlChild(node["award_resource"].InnerText);
        Template.award_item_list = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip_list = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
        Template.award_exp = int.Parse(node["award_exp"].InnerText);
        Template.change_type = int.Parse(node["change_type"].InnerText);
        Template.pic = node["pic"].InnerText;
        Template.award_active = int.Parse(node["award_active"].InnerText);

        // The first row for a task_id wins.
        if (!DataSet.ContainsKey(Template.task_id))
        {
            DataSet.Add(Template.task_id, Template);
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
    public T_base_task_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
