using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Reward row. The item and equip lists are flat int lists from the secondary split.
/// </summary>
public class T_base_copter_award_Template
{

	public int id;
    public List<int> award_item;
	public List<int> award_equip;
	public int award_reputation;
	public int award_diamond;

	

}
#endif
public class T_base_copter_award : XMLReader
{
    public Dictionary<int, T_base_copter_award_Template> DataSet = new Dictionary<int, T_base_copter_award_Template>();

    private static T_base_copter_award_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_copter_award_Template();
        Template.id = int.Parse(node["id"].InnerText);
        // Both award lists use GetXmlSecondaryChild, not the single-level GetXmlChild.
        Template.award_item = MyTool.GetXmlSecondaryChild(node["award_item"].InnerText);
        Template.award_equip = MyTool.GetXmlSecondaryChild(node["award_equip"].InnerText);
		Template.award_reputation = int.Parse(node["award_reputation"].InnerText);
		Template.award_diamond = int.Parse(node["award_diamond"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_copter_award_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
