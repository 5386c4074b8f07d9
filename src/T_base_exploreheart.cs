using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Row keyed by id. attr is a name string, and the values and powers are ints.
/// </summary>
public class T_base_exploreheart_Template
{

	public int id;
	public int type;
	public string attr;

    public int attr_value;
	public int grow_value;
	public int init_power;
	public int grow_power;

	

}
#endif
public class T_base_exploreheart : XMLReader
{
    public Dictionary<int, T_base_exploreheart_Template> DataSet = new Dictionary<int, T_base_exploreheart_Template>();

    private static T_base_exploreheart_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exploreheart_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.type = int.Parse(node["type"].InnerText);
		Template.attr = node["attr"].InnerText;
        // All four numeric fields are parsed as ints, so a decimal in the data throws.
        Template.attr_value = int.Parse(node["attr_value"].InnerText);
        Template.grow_value = int.Parse(node["grow_value"].InnerText);
        Template.init_power = int.Parse(node["init_power"].InnerText);
		Template.grow_power = int.Parse(node["grow_power"].InnerText);

        // The first row with an id wins.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_exploreheart_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
