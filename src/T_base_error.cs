using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Error text row keyed by id.
/// </summary>
public class T_base_error_Template
{

	public int id;
	public string word;

	

}
#endif
public class T_base_error : XMLReader
{
    public Dictionary<int, T_base_error_Template> DataSet = new Dictionary<int, T_base_error_Template>();

    private static T_base_error_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_error_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.word = node["word"].InnerText;

        // The first row with an id wins.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_error_Template GetTemplate(int key)
    {
        // Throws KeyNotFoundException for an unknown id; use HasTemplate first.
        return DataSet[key];
    }
}
