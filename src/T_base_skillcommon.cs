using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_skillcommon_Template
{
    public int id;
    public string name;
    public string pic;
    public string desc;
    public string release_effect;
    public string hurt_effect;
    public int hurt_type;
    public int skill_type;
    public int is_initiatived;
    public int find_type;
    public float find_R;
    public int max_num;
    public int immune_control;
    public float release_dis;
    public int cd;
    public float skill_param;
    public int release_action;
    public int find_mode;
    public int use_action;
    public int setting_time;
    public int call_type;
    public List<int> skill_ai;
    public List<string> exhibition_effect;
    public List<int> skills_mark;
    public int item_id;
} ;
#endif

/// <summary>
/// t_base_skillcommon
/// </summary>
public class T_base_skillcommon : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; all 25 fields are overwritten for each row before the copy is
    /// stored.
    /// </summary>
    private static T_base_skillcommon_Template Template;
    public Dictionary<int, T_base_skillcommon_Template> DataSet = new Dictionary<int, T_base_skillcommon_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.name = node["name"].InnerText;
        Template.pic = node["pic"].InnerText;
        Template.desc = node["desc"].InnerText;
        Template.release_effect = node["release_effect"].InnerText;
        Template.hurt_effect = node["hurt_effect"].InnerText;
        Template.hurt_type = int.Parse(node["hurt_type"].InnerText);
        Template.skill_type = int.Parse(node["skill_type"].InnerText);
        Template.is_initiatived = int.Parse(node["is_initiatived"].InnerText);
        Template.find_type = int.Parse(node["find_type"].InnerText);
        // find_R, release_dis and skill_param are parsed as float with the invariant culture, so
        // the decimal separator in the XML is always a dot.
        Template.find_R = float.Parse(node["find_R"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.max_num = int.Parse(node["max_num"].InnerText);
        Template.immune_control = int.Parse(node["immune_control"].InnerText);
        Template.release_dis = float.Parse(node["release_dis"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.cd = int.Parse(node["cd"].InnerText);
        Template.skill_param = float.Parse(node["skill_param"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.release_action = int.Parse(node["release_action"].InnerText);
        Template.find_mode = int.Parse(node["find_mode"].InnerText);
        Template.use_action = int.Parse(node["use_action"].InnerText);
        Template.setting_time = int.Parse(node["setting_time"].InnerText);
        Template.call_type = int.Parse(node["call_type"].InnerText);
        // skill_ai and skills_mark are int lists, while exhibition_effect keeps its entries as
        // strings.
        Template.skill_ai = MyTool.GetXmlChild(node["skill_ai"].InnerText);
        Template.exhibition_effect = MyTool.GetXmlChildToString(node["exhibition_effect"].InnerText);
        Template.skills_mark = MyTool.GetXmlChild(node["skills_mark"].InnerText);
        Template.item_id = int.Parse(node["item_id"].InnerText);

        // The first row for an id wins.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_skillcommon_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
