using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// A parameter name and int value, keyed by name.
/// </summary>
public class T_base_fight_parameter_Template
{

	public string name;
	public int value;

	

}
#endif
public class T_base_fight_parameter : XMLReader
{
    public Dictionary<string, T_base_fight_parameter_Template> DataSet = new Dictionary<string, T_base_fight_parameter_Template>();

    private static T_base_fight_parameter_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_fight_parameter_Template();
        Template.name = node["name"].InnerText;
		// int.Parse rejects decimal values.
		Template.value = int.Parse(node["value"].InnerText);

        // The first row with a name wins.
        if (!DataSet.ContainsKey(Template.name))
            DataSet.Add(Template.name, Template);
    }

    public bool HasTemplate(string key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_fight_parameter_Template GetTemplate(string key)
    {
        // Throws KeyNotFoundException for an unknown name.
        return DataSet[key];
    }
}
