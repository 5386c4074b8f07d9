using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// One chapter row. resource is split into strings and the three id lists into ints.
/// </summary>
public class T_base_chapterinfo_Template
{

	public int id;
	public string[] resource;
	public string name;
	public List<int> instance_id;
	public List<int> award_bag_icon;
	public List<int> award_bag;

	

}
#endif
public class T_base_chapterinfo_DataSet : XMLReader
{

    public Dictionary<int, T_base_chapterinfo_Template> DataSet = new Dictionary<int, T_base_chapterinfo_Template>();
    private static T_base_chapterinfo_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_chapterinfo_Template();
        Template.id = int.Parse(node["id"].InnerText);
		// GetXmlChildToString is the single-level split, unlike the secondary split used for other
		// fields.
		Template.resource = MyTool.GetXmlChildToString(node["resource"].InnerText);
		Template.name = node["name"].InnerText;
		Template.instance_id = MyTool.GetXmlChild(node["instance_id"].InnerText);
		Template.award_bag_icon = MyTool.GetXmlChild(node["award_bag_icon"].InnerText);
		Template.award_bag = MyTool.GetXmlChild(node["award_bag"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_chapterinfo_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
