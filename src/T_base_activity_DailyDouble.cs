/*
 * Loads daily-double rows from XML into a dictionary keyed by id. ParseNode fills the static
 * Template and adds it unless the id is already present.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_DailyDouble : XMLReader
{
    static T_base_activity_daily_double Template;
    public Dictionary<int, T_base_activity_daily_double> DataSet = new Dictionary<int, T_base_activity_daily_double>();
    public T_base_activity_DailyDouble()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // If the doubles or open_parameter element is missing, node[...] is null and InnerText
        // throws a NullReferenceException, so the node is never stored.
        Template.doubleValue = MyTool.GetXmlChild(node["doubles"].InnerText);
        Template.open_parameter = MyTool.GetXmlSecondaryChild(node["open_parameter"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_daily_double GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an absent id, so call HasTemplate first.
        return DataSet[key];
    }

}
