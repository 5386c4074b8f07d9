using System.Xml;
using System.Collections.Generic;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
/// <summary>
/// Per-level row keyed by lv. The XML element name heart_need_vlaue is spelled the same as the
/// field.
/// </summary>
public class T_base_exp_Template
{

	public int lv;
	public int hero_need_exp;
	public int player_need_exp;

	public int player_max_energy;
	public int up_get_energy;
	public int army_need_time;
	public int army_train_need_money;

	public int army_train_success_rate;
	public List<int> open_army_train_skill;
    public int otc_skill_magic_stone;
    public int heart_need_vlaue;
    public int otc_skill_book;

	

}
#endif
public class T_base_exp_DataSet : XMLReader
{
    public Dictionary<int, T_base_exp_Template> DataSet = new Dictionary<int, T_base_exp_Template>();

    private static T_base_exp_Template Template;

    /// <summary>
    /// Every one of these elements must be present and numeric, or parsing throws.
    /// </summary>
    public override void ParseNode(XmlNode node)
    {
        Template = new T_base_exp_Template();
        Template.lv = int.Parse(node["lv"].InnerText);
		Template.hero_need_exp = int.Parse(node["hero_need_exp"].InnerText);
		Template.player_need_exp = int.Parse(node["player_need_exp"].InnerText);
		Template.player_max_energy = int.Parse(node["player_max_energy"].InnerText);
		Template.up_get_energy = int.Parse(node["up_get_energy"].InnerText);
		Template.army_need_time = int.Parse(node["army_need_time"].InnerText);
		Template.army_train_need_money = int.Parse(node["army_train_need_money"].InnerText);
		Template.army_train_success_rate = int.Parse(node["army_train_success_rate"].InnerText);
		// open_army_train_skill is the only list field; it comes from the single-level int split.
		Template.open_army_train_skill = MyTool.GetXmlChild(node["open_army_train_skill"].InnerText);
        Template.otc_skill_magic_stone = int.Parse(node["otc_skill_magic_stone"].InnerText);
        Template.heart_need_vlaue = int.Parse(node["heart_need_vlaue"].InnerText);
        Template.otc_skill_book = int.Parse(node["otc_skill_book"].InnerText);
        // Keyed by lv; the first row for a level wins.
        if (!DataSet.ContainsKey(Template.lv))
            DataSet.Add(Template.lv, Template);
    }

    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    public T_base_exp_Template GetTemplate(int key)
    {
        // Throws for a level with no row, for example one above the highest listed.
        return DataSet[key];
    }
}
