using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// One guide step. Rows are grouped by part, then by step within a part.
/// </summary>
public class T_base_condition_guide_Template
{

	public int id;
	public int part;
	public int step;
	public int key_step;
	public string head;
	public string content;
	public string[] click_path;
	public int tip_type;
	public int level;

	

}
#endif
/// <summary>
/// DataSet maps part to a step-keyed dictionary, so one lookup returns a whole part.
/// </summary>
public class T_base_condition_guide : XMLReader
{
    public Dictionary<int, Dictionary<int, T_base_condition_guide_Template>> DataSet = new Dictionary<int, Dictionary<int, T_base_condition_guide_Template>>();
    public static T_base_condition_guide_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_condition_guide_Template();
        Template.id = int.Parse(node["id"].InnerText);
        Template.part = int.Parse(node["part"].InnerText);
        Template.step = int.Parse(node["step"].InnerText);
        Template.key_step = int.Parse(node["key_step"].InnerText);
        Template.head = node["head"].InnerText;
        Template.content = node["content"].InnerText;
        Template.click_path = MyTool.GetXmlChildToString(node["click_path"].InnerText);
        Template.tip_type = int.Parse(node["tip_type"].InnerText);
        Template.level = int.Parse(node["level"].InnerText);
        
        // The first row of a part creates its inner dictionary. A later row with a step already
        // present in that part is dropped, so the first one wins.
        if (!DataSet.ContainsKey(Template.part))
        {
            Dictionary<int, T_base_condition_guide_Template> dic = new Dictionary<int, T_base_condition_guide_Template>();
            dic.Add(Template.step, Template);
            DataSet.Add(Template.part, dic);
        }
        else if (!DataSet[Template.part].ContainsKey(Template.step))
        {
            DataSet[Template.part].Add(Template.step, Template);
        }
    }

    /// <summary>
    /// Checks only that a part exists, not any step within it.
    /// </summary>
    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public Dictionary<int, T_base_condition_guide_Template> GetTemplate(int key)
    {
        // Returns the live inner dictionary, so a caller that edits it changes the table. Throws
        // for an unknown part.
        return DataSet[key];
    }
}
