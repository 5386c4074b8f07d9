/*
 * Stores rebate rows under a running counter rather than their id, because rows are looked up by
 * the pair of id and type. HasTemplate and GetTemplate scan every stored row for that pair, so
 * lookup time grows with the row count.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_base_activity_rebate : XMLReader
{
    static T_base_activity_rebate_Template Template;

    /// <summary>
    /// Counts parsed nodes and doubles as the key of the last row. It starts at 0, so the first row
    /// is stored under 1.
    /// </summary>
    public int num;
    public Dictionary<int, T_base_activity_rebate_Template> DataSet = new Dictionary<int, T_base_activity_rebate_Template>();
    public T_base_activity_rebate()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.put_in = int.Parse(node["put_in"].InnerText);
        Template.min_reward = int.Parse(node["min_reward"].InnerText);
        Template.max_reward = int.Parse(node["max_reward"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        num++;
        // Because num rises by one per node, the key is new each time and rows sharing an id are
        // all kept.
        if (!DataSet.ContainsKey(num))
        {
            DataSet.Add(num, Template);
        }
    }

    public bool HasTemplate(int key,int type)
    {
        foreach (var item in DataSet.Values)
        {
            if (item.type == type && item.id == key)
            {
                return true;
            }
        }
        return false;
    }

    public T_base_activity_rebate_Template GetTemplate(int key, int type)
    {
        foreach (var item in DataSet.Values)
        {
            if (item.type == type && item.id == key)
            {
                return item;
            }
        }

        // When nothing matches, the last parsed row is returned instead. For example, after three
        // nodes num is 3 and row 3 comes back. With no rows, num is 0 and the indexer throws
        // KeyNotFoundException.
        return DataSet[num];
    }

}
