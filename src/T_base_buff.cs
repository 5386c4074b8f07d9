using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// One buff row. duration and interval are floats, the rest of the numbers are ints.
/// </summary>
public class T_base_buff_Template
{

	public int id;
	public string release_effect;
	public int buff_type;
	public int hurt_type;

    public float duration;
    public float interval;

	public int overlay_count;
	public int die_disappear;
    public int is_dispel;
	public string[] effect;

	public string[] special_effect;
	public string model_pic;

	

}
#endif
public class T_base_buff : XMLReader
{
	private XmlDocument xmlDoc; 
    private Dictionary<int, T_base_buff_Template> DataSet = new Dictionary<int, T_base_buff_Template>();

    private static T_base_buff_Template Template;

	/// <summary>
	/// Parses the string as XML text, not a file path, and feeds each RECORD element to ParseNode.
	/// </summary>
	public void Load(string xmlName)
	{
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml (xmlName);
		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("RECORD");
		foreach (XmlNode xn in nodeList)
		{
			// Returns rather than continues, so the first RECORD with no children stops the load
			// and every later record is skipped.
			if (!xn.HasChildNodes)
				return;

			ParseNode (xn);
		}
	}

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_buff_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.release_effect = node["release_effect"].InnerText;
		Template.buff_type = int.Parse(node["buff_type"].InnerText);
		Template.hurt_type = int.Parse(node["hurt_type"].InnerText);

        // Parsed with the invariant culture, so the decimal separator in the data is always a dot.
        Template.duration = float.Parse(node["duration"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
        Template.interval = float.Parse(node["interval"].InnerText, System.Globalization.CultureInfo.InvariantCulture);

		Template.overlay_count = int.Parse(node["overlay_count"].InnerText);
		Template.die_disappear = int.Parse(node["die_disappear"].InnerText);
        Template.is_dispel = int.Parse(node["is_dispel"].InnerText);
        Template.effect = MyTool.GetXmlSecondaryChildToString(node["effect"].InnerText);
		Template.special_effect = MyTool.GetXmlSecondaryChildToString(node["special_effect"].InnerText);
		Template.model_pic = node["model_pic"].InnerText;

        // Keeps the first row for a duplicate id. DataSet is private, so HasTemplate and
        // GetTemplate are the only access.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_buff_Template GetTemplate(int key)
    {
        return DataSet[key];
    }
}
