using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Error code description row keyed by id.
/// </summary>
public class T_base_errorcode_Template
{

	public int id;
	public string desc;

}
#endif
public class T_base_errorcode_DataSet : XMLReader
{
    private Dictionary<int, T_base_errorcode_Template> DataSet = new Dictionary<int, T_base_errorcode_Template>();

    private T_base_errorcode_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_errorcode_Template();
        Template.id = int.Parse(node["id"].InnerText);
        Template.desc = node["desc"].InnerText;

        // The first row with an id wins. DataSet is private.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_errorcode_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
