using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// One row of the bet table, keyed by id.
/// </summary>
public class T_base_bet_Template
{

	public int id;
	public int base_bet_num;
	public int success_money;
	public List<int> success_item;
    public int success_equip;

	

}
#endif
public class T_base_bet : XMLReader
{
    public Dictionary<int, T_base_bet_Template> DataSet = new Dictionary<int, T_base_bet_Template>();

    private static T_base_bet_Template Template;

    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_bet_Template();
        Template.id = int.Parse(node["id"].InnerText);
		Template.base_bet_num = int.Parse(node["base_bet_num"].InnerText);
		Template.success_money = int.Parse(node["success_money"].InnerText);
        // The string is split by MyTool.GetXmlSecondaryChild into a flat int list.
        Template.success_item = MyTool.GetXmlSecondaryChild(node["success_item"].InnerText);
        Template.success_equip = int.Parse(node["success_equip"].InnerText);

        // Keeps the first row for a duplicate id.
        if (!DataSet.ContainsKey(Template.id))
            DataSet.Add(Template.id, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_bet_Template GetTemplate(int key)
    {
        // Throws for an unknown id; guard with HasTemplate.
        return DataSet[key];
    }
}
