using System.Xml;
using System.Collections.Generic;
using System.Globalization;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Row keyed by id, with diamond stored as a float.
/// </summary>
public class T_base_diamond_add_train_Template
{

	public int id;
	public string name;

    public float diamond;
	

}
#endif
public class T_base_diamond_add_train :XMLReader
{
    public Dictionary<int, T_base_diamond_add_train_Template> DataSet = new Dictionary<int, T_base_diamond_add_train_Template>();

    private static T_base_diamond_add_train_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_diamond_add_train_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.name = node["name"].InnerText;
        // Parsed with the invariant culture so the decimal separator is always a dot.
        Template.diamond = float.Parse(node["diamond"].InnerText, CultureInfo.InvariantCulture);

        // The first row with an id wins.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_diamond_add_train_Template GetTemplate(int key)
    {
        // Throws for an unknown id.
        return DataSet[key];
    }

}
