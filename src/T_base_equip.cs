using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Equipment row. Most multi-value fields are string arrays, synthetic_id is an int list.
/// </summary>
public class T_base_equip_Template
{

	public int id;
	public string name;
	public int type;
	public string[] attr_name;
	public string[] attr_base_value;

	public string[] attr_strengthen_grow;
	public int quality;
	public string pic;
	public string[] desc;

	public string[] drop_tip;

	public int sale_price;
	public int sale_stone;
	public int outfit;
	public int material_id;

	public string godequip_model;
    public string[] stage_attribute;
	public List<int> synthetic_id;
	public int shield;

    public int recycle_ticket;

	

}
#endif
public class T_base_equip_DataSet : XMLReader
{
    public Dictionary<int, T_base_equip_Template> DataSet = new Dictionary<int, T_base_equip_Template>();

    private static T_base_equip_Template Template;

    /// <summary>
    /// Throws if any element is absent or an int field does not parse, including shield and
    /// recycle_ticket.
    /// </summary>
    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_equip_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.name = node["name"].InnerText;
		Template.type = int.Parse(node["type"].InnerText);
		// attr_name, attr_base_value and attr_strengthen_grow are parsed separately; nothing here
		// checks that they have the same length.
		Template.attr_name = MyTool.GetXmlChildToString(node["attr_name"].InnerText);
		Template.attr_base_value = MyTool.GetXmlChildToString(node["attr_base_value"].InnerText);

		Template.attr_strengthen_grow = MyTool.GetXmlChildToString(node["attr_strengthen_grow"].InnerText);
		Template.quality = int.Parse(node["quality"].InnerText);
		Template.pic = node["pic"].InnerText;
		Template.desc = MyTool.GetXmlChildToString(node["desc"].InnerText);

		Template.drop_tip = MyTool.GetXmlChildToString(node["drop_tip"].InnerText);

		Template.sale_price = int.Parse(node["sale_price"].InnerText);
		Template.sale_stone = int.Parse(node["sale_stone"].InnerText);
		Template.outfit = int.Parse(node["outfit"].InnerText);
		Template.material_id = int.Parse(node["material_id"].InnerText);

		Template.godequip_model = node["godequip_model"].InnerText;
        // stage_attribute alone uses the secondary string split; the other arrays use the
        // single-level split.
        Template.stage_attribute = MyTool.GetXmlSecondaryChildToString(node["stage_attribute"].InnerText);
		Template.synthetic_id = MyTool.GetXmlChild(node["synthetic_id"].InnerText);
        Template.shield = int.Parse(node["shield"].InnerText);
        Template.recycle_ticket = int.Parse(node["recycle_ticket"].InnerText);
        
        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_equip_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
