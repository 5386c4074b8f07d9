/*
 * Groups guide steps by part and then by step, from XML record nodes. ParseNode fills the static
 * Template and files it in a two-level table, so GetTemplate can hand back every step of one part
 * at once.
 */
using System.Collections.Generic;
using System.Xml;

public class T_base_guide:XMLReader
{
	static T_base_guide_Template Template;
	public Dictionary<int, Dictionary<int,T_base_guide_Template>> DataSet= new Dictionary<int, Dictionary<int,T_base_guide_Template>>();

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.part = int.Parse(node["part"].InnerText);
		   Template.step = int.Parse(node["step"].InnerText);
		   Template.key_step = int.Parse(node["key_step"].InnerText);
		   Template.head = node["head"].InnerText;
		   Template.content = node["content"].InnerText;
		   Template.click_path = MyTool.GetXmlChildToString(node["click_path"].InnerText);
		   Template.tip_type = int.Parse(node["tip_type"].InnerText);
		   Template.level = int.Parse(node["level"].InnerText);
		   Template.sendflag = int.Parse(node["sendflag"].InnerText);
		   // The integer from click_type is cast straight to ClickType, and a value that matches
		   // no member is kept as it is.
		   Template.clickType = (ClickType)int.Parse(node["click_type"].InnerText);
		// A new part gets its own inner dictionary seeded with this step. For a known part the
		// step is added only if it is absent, so of two records with part 1 and step 2 the first
		// is kept.
		if (!DataSet.ContainsKey(Template.part)) 
		{
			Dictionary<int, T_base_guide_Template> dic = new Dictionary<int, T_base_guide_Template>();
			dic.Add(Template.step, Template);
			DataSet.Add(Template.part,dic );
		}
		else
		if(!DataSet[Template.part].ContainsKey(Template.step))
		{
			DataSet[Template.part].Add(Template.step, Template);
		}
	}
	/// <summary>
	/// Returns the live inner dictionary for a part, so changes to it alter DataSet; an unknown
	/// part throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int,T_base_guide_Template> GetTemplate(int key)
	{
		return DataSet[key];
	}
}
