using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Row keyed by id, with heroId and an equip_id int list.
/// </summary>
public class T_base_fatalism_Template
{

	public int id;
	public int heroId;
	public string fight_attr;

	public int attr_value;
	public int grow_value;
	public int type;
	public List<int> equip_id;
	

}
#endif
public class T_base_fatalism_DataSet : XMLReader
{
    private static T_base_fatalism_Template Template;

    private Dictionary<int, T_base_fatalism_Template> DataSet = new Dictionary<int, T_base_fatalism_Template>();

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_fatalism_Template();
        Template.id = int.Parse(node["id"].InnerText);
        Template.heroId = int.Parse(node["heroId"].InnerText);
        Template.fight_attr = node["fight_attr"].InnerText;
        Template.attr_value = int.Parse(node["attr_value"].InnerText);
        Template.grow_value = int.Parse(node["grow_value"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        // equip_id uses the single-level int split.
        Template.equip_id = MyTool.GetXmlChild(node["equip_id"].InnerText);
 
        // The first row with an id wins. DataSet is private.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_fatalism_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
