using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Instance row. monster is a string array; award_id is stored here as an int and not resolved
/// during parsing.
/// </summary>
public class T_base_copter_instance_Template
{

	public int id;
	public string[] monster;

	public int award_money;
	public int reset_cost;
	public int award_id;
	public int level;

	

}
#endif
public class T_base_copter_instance : XMLReader
{
    public Dictionary<int, T_base_copter_instance_Template> DataSet = new Dictionary<int, T_base_copter_instance_Template>();

    private static T_base_copter_instance_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_copter_instance_Template();
        Template.id = int.Parse(node["id"].InnerText);
		// monster comes from the single-level string split.
		Template.monster = MyTool.GetXmlChildToString(node["monster"].InnerText);
		Template.award_money = int.Parse(node["award_money"].InnerText);
		Template.reset_cost = int.Parse(node["reset_cost"].InnerText);
		Template.award_id = int.Parse(node["award_id"].InnerText);
		Template.level = int.Parse(node["level"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }


    public T_base_copter_instance_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
