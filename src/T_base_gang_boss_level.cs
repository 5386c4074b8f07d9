using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Level row. Index i of boss pairs with index i of weight, but the lengths are not checked here.
/// </summary>
public class T_base_gang_boss_level_Template
{

	public int level;
	public int upCost;

    public List<int> boss;
	public List<int> weight;
	

}
#endif
public class T_base_gang_boss_level : XMLReader
{
    public Dictionary<int, T_base_gang_boss_level_Template> DataSet = new Dictionary<int, T_base_gang_boss_level_Template>();

    private static T_base_gang_boss_level_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_gang_boss_level_Template();
        Template.level = int.Parse(node["level"].InnerText);
		Template.upCost = int.Parse(node["upCost"].InnerText);
        Template.boss = MyTool.GetXmlChild(node["boss"].InnerText);
		Template.weight = MyTool.GetXmlChild(node["weight"].InnerText);
        
        // The first row for a level wins.
        if (!DataSet.ContainsKey(Template.level))
            DataSet.Add(Template.level, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_gang_boss_level_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

    /// <summary>
    /// Counts distinct levels kept, not raw rows.
    /// </summary>
    public int GetCount()
    {
        return DataSet.Count;
    }

    public int GetBossNum(int key)
    {
        // Throws for an unknown level; the count may differ from weight.Count.
        return DataSet[key].boss.Count;
    }
}
