using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Exchange price row keyed by exchange_times.
/// </summary>
public class T_base_exchange_Template
{
	public int exchange_times;

	public int need_diamond;
	
	public int get_gold;
}
#endif

public class T_base_exchange_DataSet : XMLReader
{
    private Dictionary<int, T_base_exchange_Template> DataSet = new Dictionary<int, T_base_exchange_Template>();

    private T_base_exchange_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exchange_Template();
        Template.exchange_times = int.Parse(node["exchange_times"].InnerText);
        Template.need_diamond = int.Parse(node["need_diamond"].InnerText);
        Template.get_gold = int.Parse(node["get_gold"].InnerText);

        // exchange_times is the key, so duplicate counts keep only the first row.
        if (!DataSet.ContainsKey(Template.exchange_times))
            DataSet.Add(Template.exchange_times, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_exchange_Template GetTemplate(int key)
    {
        // Throws for a count with no row; guard with HasTemplate, since DataSet is private.
        return DataSet[key];
    }
}
