/*
 * Loads army break rows into a dictionary keyed by lv, since these rows carry no id column.
 * HasTemplate and GetTemplate therefore take a level.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_armybreak_DataSet : XMLReader
{
    static T_base_armybreak_Template Template;
    public Dictionary<int, T_base_armybreak_Template> DataSet = new Dictionary<int, T_base_armybreak_Template>();
    public T_base_armybreak_DataSet()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        // lv is both a field and the key, so two nodes with the same lv keep only the first.
        Template.lv = int.Parse(node["lv"].InnerText);
        Template.need_item_num = int.Parse(node["need_item_num"].InnerText);
        // With the invariant culture "0.25" parses as 0.25, while in "0,25" the comma is read as a
        // group separator and gives 25.
        Template.init_attack_per = float.Parse(node["init_attack_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.init_life_per = float.Parse(node["init_life_per"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        if (!DataSet.ContainsKey(Template.lv))
        {
            DataSet.Add(Template.lv, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_armybreak_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
