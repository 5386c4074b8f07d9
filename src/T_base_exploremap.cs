using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Map row. boss, moster and box are string arrays; moster is the element name as it appears in the
/// XML.
/// </summary>
public class T_base_exploremap_Template
{

	public int id;
	public int level;
	public int row;

	public int cost;
	public string[] boss;
	public string[] moster;
	public string[] box;
	public int heart_level;
	

}
#endif
public class T_base_exploremap : XMLReader
{
    public Dictionary<int, T_base_exploremap_Template> DataSet = new Dictionary<int, T_base_exploremap_Template>();

    private static T_base_exploremap_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exploremap_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.level = int.Parse(node["level"].InnerText);
		Template.row = int.Parse(node["row"].InnerText);
		Template.cost = int.Parse(node["cost"].InnerText);
		// All three arrays come from the single-level string split.
		Template.boss = MyTool.GetXmlChildToString(node["boss"].InnerText);
		Template.moster = MyTool.GetXmlChildToString(node["moster"].InnerText);
		Template.box = MyTool.GetXmlChildToString(node["box"].InnerText);
		Template.heart_level = int.Parse(node["heart_level"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_exploremap_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
