using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Maps an attribute type string to its description text.
/// </summary>
public class T_base_fightattrname_Template
{

	public string type;
	public string desc;
}
#endif

public class T_base_fightattrname_DataSet : XMLReader
{
    private static T_base_fightattrname_Template Template;

    private Dictionary<string, T_base_fightattrname_Template> DataSet = new Dictionary<string, T_base_fightattrname_Template>();

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_fightattrname_Template();
        Template.type = node["type"].InnerText;
        Template.desc = node["desc"].InnerText;

        // The first row with a type wins. DataSet is private.
        if (!DataSet.ContainsKey(Template.type))
            DataSet.Add(Template.type, Template);
    }

    public bool HasTemplate(string key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_fightattrname_Template GetTemplate(string key)
    {
        // Throws for an unknown type; guard with HasTemplate.
        return DataSet[key];
    }
}
