using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Level row. signAward and menberStruct are int lists.
/// </summary>
public class T_base_gang_level_Template
{

	public int level;
	public int menberNum;
	public int upCost;

	public List<int> signAward;
	public List<int> menberStruct;
    public int signCash;

}
#endif
public class T_base_gang_level : XMLReader
{
    public Dictionary<int, T_base_gang_level_Template> DataSet = new Dictionary<int, T_base_gang_level_Template>();

    private static T_base_gang_level_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_gang_level_Template();
        Template.level = int.Parse(node["level"].InnerText);
        Template.menberNum = int.Parse(node["menberNum"].InnerText);
        Template.upCost = int.Parse(node["upCost"].InnerText);
        // Both lists use the single-level int split.
        Template.signAward = MyTool.GetXmlChild(node["signAward"].InnerText);
        Template.menberStruct = MyTool.GetXmlChild(node["menberStruct"].InnerText);
        Template.signCash = int.Parse(node["signCash"].InnerText);
        

        // Keyed by level; the first row for a level wins.
        if (!DataSet.ContainsKey(Template.level))
            DataSet.Add(Template.level, Template);
    }


    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_gang_level_Template GetTemplate(int key)
    {
        // Throws for a level with no row.
        return DataSet[key];
    }

    /// <summary>
    /// Counts distinct levels, so duplicate rows are not included.
    /// </summary>
    public int GetCount()
    {
        return DataSet.Count;
    }
}
