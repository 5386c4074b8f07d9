using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Event row with two int lists, award and back_award.
/// </summary>
public class T_base_exploreevent_Template
{

	public int id;
	public string name;
	public List<int> award;
	public List<int> back_award;
	public string desc;
	public string back_desc;

	

}
#endif
public class T_base_exploreevent : XMLReader
{
    public Dictionary<int, T_base_exploreevent_Template> DataSet = new Dictionary<int, T_base_exploreevent_Template>();

    private static T_base_exploreevent_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exploreevent_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.name = node["name"].InnerText;
		// Both award lists use the single-level int split.
		Template.award = MyTool.GetXmlChild(node["award"].InnerText);
		Template.back_award = MyTool.GetXmlChild(node["back_award"].InnerText);
		Template.desc = node["desc"].InnerText;
		Template.back_desc = node["back_desc"].InnerText;

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    
    public T_base_exploreevent_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
