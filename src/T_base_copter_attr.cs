using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// A name and int value pair, keyed by name.
/// </summary>
public class T_base_copter_attr_Template
{

	public string name;
	public int value;

	

}
#endif
public class T_base_copter_attr : XMLReader
{
    public Dictionary<string, T_base_copter_attr_Template> DataSet = new Dictionary<string, T_base_copter_attr_Template>();

    private static T_base_copter_attr_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_copter_attr_Template();
        Template.name = node["name"].InnerText;
		Template.value = int.Parse(node["value"].InnerText);

        // The first row with a name wins; later duplicates are dropped.
        if (!DataSet.ContainsKey(Template.name))
            DataSet.Add(Template.name, Template);
    }

    public bool HasTemplate(string key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_copter_attr_Template GetTemplate(string key)
    {
        // Throws KeyNotFoundException for an unknown name.
        return DataSet[key];
    }
}
