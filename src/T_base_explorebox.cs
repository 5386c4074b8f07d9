using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Box row keyed by id.
/// </summary>
public class T_base_explorebox_Template
{

	public int id;
	public string icon;
	public string name;
	public string desc;

	public int natural_time;
	public int open_cost;
    public int lottery;

    
}
#endif
public class T_base_explorebox : XMLReader
{
    public Dictionary<int, T_base_explorebox_Template> DataSet = new Dictionary<int, T_base_explorebox_Template>();

    private static T_base_explorebox_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_explorebox_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.icon = node["icon"].InnerText;
		Template.name = node["name"].InnerText;
		Template.desc = node["desc"].InnerText;
		// natural_time, open_cost and lottery are plain ints and are not checked for range.
		Template.natural_time = int.Parse(node["natural_time"].InnerText);
		Template.open_cost = int.Parse(node["open_cost"].InnerText);
        Template.lottery = int.Parse(node["lottery"].InnerText);

        // The first row with an id wins.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_explorebox_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
