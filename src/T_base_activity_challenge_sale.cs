/*
 * Loads sale rows for challenge activities from XML into a dictionary keyed by the row's own id,
 * not by challenge_id. ParseNode fills the static Template and stores it, and GetTemplate reads it
 * back.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_challenge_sale : XMLReader
{
    static T_base_activity_challenge_sale_Template Template;
    public Dictionary<int, T_base_activity_challenge_sale_Template> DataSet = new Dictionary<int, T_base_activity_challenge_sale_Template>();
    public T_base_activity_challenge_sale()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // challenge_id is stored as read, and nothing here checks that a matching challenge row
        // exists.
        Template.challenge_id = int.Parse(node["challenge_id"].InnerText);
        Template.content = node["content"].InnerText;
        Template.commodity = MyTool.GetXmlSecondaryChild(node["commodity"].InnerText);
        Template.original_price = int.Parse(node["original_price"].InnerText);
        Template.present_price = int.Parse(node["present_price"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_activity_challenge_sale_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException when key is absent, which HasTemplate lets a caller avoid.
        return DataSet[key];
    }

}
