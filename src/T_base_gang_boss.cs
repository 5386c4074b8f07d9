using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Boss row. otcSkill and bossMenberAward are int lists; bossAward is a single int.
/// </summary>
public class T_base_gang_boss_Template
{

	public int id;
	public List<int> otcSkill;

	public int bossAward;
	public List<int> bossMenberAward;
	public string bg;
    public string name;

    public string awardDesc;
    public string dropIcon;
    public int cash;

}
#endif
public class T_base_gang_boss : XMLReader
{
    public Dictionary<int, T_base_gang_boss_Template> DataSet = new Dictionary<int, T_base_gang_boss_Template>();

    private static T_base_gang_boss_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_gang_boss_Template();
        Template.id = int.Parse(node["id"].InnerText);
        // Both lists use the single-level int split.
        Template.otcSkill = MyTool.GetXmlChild(node["otcSkill"].InnerText);
        Template.bossAward = int.Parse(node["bossAward"].InnerText);
        Template.bossMenberAward = MyTool.GetXmlChild(node["bossMenberAward"].InnerText);
        Template.bg = node["bg"].InnerText;
        Template.name = node["name"].InnerText;

        Template.awardDesc = node["awardDesc"].InnerText;
        Template.dropIcon = node["dropIcon"].InnerText;
        Template.cash = int.Parse(node["cash"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_gang_boss_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
