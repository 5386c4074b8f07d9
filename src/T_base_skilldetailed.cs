using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_skilldetailed_Template
{
    public int id;
    public List<string> value_desc;
    public int use_life;
    public int lv;
    public int need_money;
    public int need_skill_point;
    public int next_id;
    public Dictionary<int, int> effect;
    public List<int> mybuff;
    public List<int> goal_buff;
    public int add_hatred;
    public int add_power;
};
#endif

/// <summary>
/// t_base_skilldetailed
/// </summary>
public class T_base_skilldetailed : XMLReader
{
    private XmlDocument xmlDoc = null;
    private static T_base_skilldetailed_Template Template;
    private Dictionary<int, T_base_skilldetailed_Template> DataSet = new Dictionary<int, T_base_skilldetailed_Template>();   //模板数据集合

    /// <summary>
    /// Takes XML text rather than a file name: LoadXml parses the string itself.
    /// </summary>
    public void Load(string xmlName)             //xml文配置
    {
        xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlName);
        XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("RECORD");
        foreach (XmlNode node in xmlNodeList)
        {
            // Stops the whole load at the first RECORD with no children, so any records after it
            // are never parsed.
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
        // Rows are keyed by id; ShowSkillDesc finds the common skill row at id / 100, so for
        // example 10203 uses common id 102.
        Template.id = int.Parse(node["id"].InnerText);
        Template.value_desc = MyTool.GetXmlChildToString(node["value_desc"].InnerText);
        Template.use_life = int.Parse(node["use_life"].InnerText);
        Template.lv = int.Parse(node["lv"].InnerText);
        Template.need_money = int.Parse(node["need_money"].InnerText);
        Template.need_skill_point = int.Parse(node["need_skill_point"].InnerText);
        Template.next_id = int.Parse(node["next_id"].InnerText);
        Template.effect = MyTool.GetXmlSecondaryChildToString(node["effect"].InnerText);
        Template.mybuff = MyTool.GetXmlChild(node["mybuff"].InnerText);
        Template.goal_buff = MyTool.GetXmlChild(node["goal_buff"].InnerText);
        Template.add_hatred = int.Parse(node["add_hatred"].InnerText);
        Template.add_power = int.Parse(node["add_power"].InnerText);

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
    public T_base_skilldetailed_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


    /// <summary>
    /// 通过模板显示技能描述(值1,值2...)
    /// </summary>
    /// <param name="Template"></param>
    public string ShowSkillDesc(T_base_skilldetailed_Template Template)
    {
        string desc = null;
        int count = Template.value_desc.Count;

        // A single value of "0" means the desc is returned without formatting.
        if (count == 1 && Template.value_desc[0] == "0")
        {
            desc = XMLManager.GetSkillCommonDSTplt(Template.id / 100).desc;//小兵技能为一个值的时候直接返回好了
        }
        else
        {
            desc = XMLManager.GetSkillCommonDSTplt(Template.id / 100).desc;
            // Counts above 7, and a count of 0, fall through and return desc unformatted; a desc
            // with more placeholders than values throws FormatException.
            switch (count)
            {
                case 1:
                    desc = string.Format(desc, Template.value_desc[0]);
                    break;
                case 2:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1]);
                    break;
                case 3:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1], Template.value_desc[2]);
                    break;
                case 4:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1], Template.value_desc[2], Template.value_desc[3]);
                    break;
                case 5:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1], Template.value_desc[2], Template.value_desc[3], Template.value_desc[4]);
                    break;
                case 6:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1], Template.value_desc[2], Template.value_desc[3], Template.value_desc[4], Template.value_desc[5]);
                    break;
                case 7:
                    desc = string.Format(desc, Template.value_desc[0], Template.value_desc[1], Template.value_desc[2], Template.value_desc[3], Template.value_desc[4], Template.value_desc[5], Template.value_desc[6]);
                    break;
                default:
                    break;
            }
        }

        return desc;
    }

}
