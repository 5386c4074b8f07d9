/*
 * Loads battlefield store rows, each an id, itemId and price, into a dictionary keyed by the row
 * id rather than by itemId.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_battlefield_store : XMLReader
{
    static T_base_battlefield_store_Template Template;
    public Dictionary<int, T_base_battlefield_store_Template> DataSet = new Dictionary<int, T_base_battlefield_store_Template>();
    public T_base_battlefield_store()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // itemId and price must be integer text, or int.Parse throws and the node is not stored.
        Template.itemId = int.Parse(node["itemId"].InnerText);
        Template.price = int.Parse(node["price"].InnerText);
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_battlefield_store_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id.
        return DataSet[key];
    }

}
