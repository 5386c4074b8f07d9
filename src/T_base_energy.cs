using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Price row keyed by buy_times. There is no separate id.
/// </summary>
public class T_base_energy_Template
{
	public int buy_times;

	public int need_diamond;
}
#endif

public class T_base_energy_DataSet : XMLReader
{
    private Dictionary<int, T_base_energy_Template> DataSet = new Dictionary<int, T_base_energy_Template>();

    private T_base_energy_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_energy_Template();
        Template.buy_times = int.Parse(node["buy_times"].InnerText);
        Template.need_diamond = int.Parse(node["need_diamond"].InnerText);

        // buy_times is the key, so two rows with the same count keep only the first.
        if (!DataSet.ContainsKey(Template.buy_times))
            DataSet.Add(Template.buy_times, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_energy_Template GetTemplate(int key)
    {
        // Throws for a count with no row. DataSet is private, so check HasTemplate first.
        return DataSet[key];
    }
}
