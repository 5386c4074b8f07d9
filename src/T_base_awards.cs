/*
 * Reads award rows whose type, pro, item_id and num columns are each converted by
 * MyTool.GetXmlChild, and stores them in a dictionary keyed by id.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_awards : XMLReader
{
    static T_base_awards_Template Template;
    public Dictionary<int, T_base_awards_Template> DataSet = new Dictionary<int, T_base_awards_Template>();
    public T_base_awards()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.type = MyTool.GetXmlChild(node["type"].InnerText);
        Template.pro = MyTool.GetXmlChild(node["pro"].InnerText);
        Template.item_id = MyTool.GetXmlChild(node["item_id"].InnerText);
        // The four columns are converted independently, and nothing here checks that they hold the
        // same number of entries.
        Template.num = MyTool.GetXmlChild(node["num"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_awards_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id.
        return DataSet[key];
    }

}
