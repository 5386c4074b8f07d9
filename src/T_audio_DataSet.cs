/*
 * Reads audio rows (id and audio_name) from XML into a dictionary keyed by id. ParseNode writes
 * each field into Template, which is static and so shared by every instance of this class, then
 * adds the row to DataSet if its id is new.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class T_audio_DataSet : XMLReader
{
    static T_audio_Template Template;
    public Dictionary<int, T_audio_Template> DataSet = new Dictionary<int, T_audio_Template>();
    public T_audio_DataSet()
    {
    }

    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.audio_name = node["audio_name"].InnerText;
        // A repeated id keeps the first row, and the later node is dropped without error.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_audio_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

}
