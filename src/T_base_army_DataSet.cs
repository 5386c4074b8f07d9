/*
 * Builds the army unit table from XML. ParseNode reads one unit node into the static Template,
 * then stores it under its id. Text fields are copied verbatim, integer fields go through
 * int.Parse, float fields through float.Parse with the invariant culture, and skill and
 * prop_type_id through MyTool.GetXmlChild. HasTemplate and GetTemplate are dictionary lookups, and
 * GetTemplate throws KeyNotFoundException for an unknown id.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_army_DataSet : XMLReader
{
    static T_base_army_Template Template;
    public Dictionary<int, T_base_army_Template> DataSet = new Dictionary<int, T_base_army_Template>();
    public T_base_army_DataSet()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // name, head_pic, model_pic and desc are stored as raw InnerText, including any whitespace
        // inside the element.
        Template.name = node["name"].InnerText;
        Template.head_pic = node["head_pic"].InnerText;
        Template.model_pic = node["model_pic"].InnerText;
        Template.desc = node["desc"].InnerText;
        Template.camp = int.Parse(node["camp"].InnerText);
        Template.need_item = int.Parse(node["need_item"].InnerText);
        Template.consume = int.Parse(node["consume"].InnerText);
        Template.once_num = int.Parse(node["once_num"].InnerText);
        Template.attact_type = int.Parse(node["attact_type"].InnerText);
        // attack_time is an integer column, so "1.5" here throws FormatException even though the
        // neighbouring columns accept decimals.
        Template.attack_time = int.Parse(node["attack_time"].InnerText);
        // attack_dis through life_grow are parsed with the invariant culture, so the decimal
        // separator is always a dot.
        Template.attack_dis = float.Parse(node["attack_dis"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.move_speed = float.Parse(node["move_speed"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.init_attack = float.Parse(node["init_attack"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.init_life = float.Parse(node["init_life"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.attak_grow = float.Parse(node["attak_grow"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        // Under the invariant culture a comma counts as a group separator, so "1,5" parses as 15,
        // not 1.5.
        Template.life_grow = float.Parse(node["life_grow"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.skill = MyTool.GetXmlChild(node["skill"].InnerText);
        Template.init_power = int.Parse(node["init_power"].InnerText);
        Template.grow_power = int.Parse(node["grow_power"].InnerText);
        Template.prop_type_id = MyTool.GetXmlChild(node["prop_type_id"].InnerText);
        // Duplicate ids keep the first unit row.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_army_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
