using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Monster row. monster is a single int, unlike the array in the map rows.
/// </summary>
public class T_base_exploremonster_Template
{

	public int id;
	public int level;
	public string icon;
	public int monster;

	public int heart_value;
    public int attack_cost;

	

}
#endif
public class T_base_exploremonster : XMLReader
{
    public Dictionary<int, T_base_exploremonster_Template> DataSet = new Dictionary<int, T_base_exploremonster_Template>();

    private static T_base_exploremonster_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exploremonster_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.level = int.Parse(node["level"].InnerText);
		Template.icon = node["icon"].InnerText;
		// int.Parse throws if the data holds a list here.
		Template.monster = int.Parse(node["monster"].InnerText);
		Template.heart_value = int.Parse(node["heart_value"].InnerText);
        Template.attack_cost = int.Parse(node["attack_cost"].InnerText);

        // The first row with an id wins.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_exploremonster_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
