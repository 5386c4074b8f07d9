using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// One row of the tips table, filled by T_base_bestrong.ParseNode.
/// </summary>
public class T_base_bestrong_Template
{

	public int id;
	public int type;
	public string title;
	public string content;
	public int needLv;
	public int change_type;
	public string click_path;
	public string icon;

	

}
#endif
public class T_base_bestrong : XMLReader
{
    public Dictionary<int, T_base_bestrong_Template> DataSet = new Dictionary<int, T_base_bestrong_Template>();

    private static T_base_bestrong_Template Template;

    /// <summary>
    /// Throws if any named child element is missing or a number field does not parse. The XML
    /// element is needlevel, stored as needLv.
    /// </summary>
    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_bestrong_Template();
        Template.id = int.Parse(node["id"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.title = node["title"].InnerText;
        Template.content = node["content"].InnerText;
        Template.needLv = int.Parse(node["needlevel"].InnerText);
        Template.change_type = int.Parse(node["change_type"].InnerText);
        Template.click_path = node["click_path"].InnerText;
        Template.icon = node["icon"].InnerText;

        // The first row with a given id wins; later duplicates are dropped silently.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_bestrong_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id, so check HasTemplate first.
        return DataSet[key];
    }
    /// <summary>
    /// Returns ids in dictionary enumeration order, which is not guaranteed sorted. Empty list when
    /// no row has the type.
    /// </summary>
    public List<int> GetTemplateByType(int type)
    {
        List<int> lineList = new List<int>();
        foreach (KeyValuePair<int, T_base_bestrong_Template> pair in DataSet)
        {
            if (pair.Value.type == type)
                lineList.Add(pair.Key);
        }
        return lineList;
    }
}
