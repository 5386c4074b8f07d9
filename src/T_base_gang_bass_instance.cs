using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Maps level to instanceId, keyed by level.
/// </summary>
public class T_base_gang_bass_instance_Template
{

	public int level;
	public int instanceId;

	

}
#endif
public class T_base_gang_bass_instance : XMLReader
{
    public Dictionary<int, T_base_gang_bass_instance_Template> DataSet = new Dictionary<int, T_base_gang_bass_instance_Template>();

    private static T_base_gang_bass_instance_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_gang_bass_instance_Template();
        Template.level = int.Parse(node["level"].InnerText);
		// The XML element is named intanceId, not instanceId.
		Template.instanceId = int.Parse(node["intanceId"].InnerText);

        // The first row for a level wins.
        if (!DataSet.ContainsKey(Template.level))
            DataSet.Add(Template.level, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_gang_bass_instance_Template GetTemplate(int key)
    {
        // Throws for a level with no row.
        return DataSet[key];
    }
}
