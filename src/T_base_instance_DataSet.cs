/*
 * Loads instance rows from XML text and indexes them by id. Load parses the string with no
 * resolver and passes each RECORD element to ParseNode in document order, stopping at the first
 * RECORD with no children. ParseNode reads scalar, float, list and nested-list columns into the
 * static Template and keeps only the first row per id. HasTemplate and GetTemplate serve lookups
 * afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class T_base_instance_DataSet:XMLReader
{
	XmlDocument xmlDoc;
	static T_base_instance_Template Template;
	public Dictionary<int,T_base_instance_Template> DataSet= new Dictionary<int,T_base_instance_Template>();

	public void Load(string xmlName)
	{
		xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		// xmlName is the document text, not a file name; malformed text makes LoadXml throw
		// XmlException before any record is read.
		xmlDoc.LoadXml(xmlName);

		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("RECORD");
		foreach (XmlNode node in nodeList)
		{
			// A RECORD with no children ends the load early; rows before it remain in DataSet and
			// rows after it are skipped.
			if (!node.HasChildNodes)
				return;

			ParseNode(node);
		}
		
	}

	public override void ParseNode(XmlNode node)
	{
		   Template.id = int.Parse(node["id"].InnerText);
		   Template.name = node["name"].InnerText;
		   Template.desc = node["desc"].InnerText;
		   Template.deduct_py = int.Parse(node["deduct_py"].InnerText);
		   Template.level = int.Parse(node["level"].InnerText);
		   Template.times = int.Parse(node["times"].InnerText);
		   Template.player_exp = int.Parse(node["player_exp"].InnerText);
		   Template.hero_exp = int.Parse(node["hero_exp"].InnerText);
		   Template.add_money = int.Parse(node["add_money"].InnerText);
		   Template.monster_pic = MyTool.GetXmlChild(node["monster_pic"].InnerText);
		   Template.item_pic = MyTool.GetXmlChild(node["item_pic"].InnerText);
		   Template.map_resource = MyTool.GetXmlChildToString(node["map_resource"].InnerText);
		   Template.instance_monster_id = MyTool.GetXmlChild(node["instance_monster_id"].InnerText);
		   Template.award_id = MyTool.GetXmlChild(node["award_id"].InnerText);
		   Template.next_id = MyTool.GetXmlChild(node["next_id"].InnerText);
		   Template.chapter = MyTool.GetXmlChild(node["chapter"].InnerText);
		   Template.display_model = node["display_model"].InnerText;
		   Template.story_dialogue = MyTool.GetXmlChild(node["story_dialogue"].InnerText);
		   // clearance_star goes through GetXmlSecondaryChild rather than GetXmlChild, unlike the
		   // list columns around it.
		   Template.clearance_star = MyTool.GetXmlSecondaryChild(node["clearance_star"].InnerText);
		   Template.place_picture = node["place_picture"].InnerText;	
		   // The scale and rotation values are parsed with the invariant culture's decimal
		   // separator.
		   Template.scale_model = float.Parse(node["scale_model"].InnerText, CultureInfo.InvariantCulture);	
		   Template.rotation_model = float.Parse(node["rotation_model"].InnerText, CultureInfo.InvariantCulture);	
		   Template.map_type= int.Parse(node["map_type"].InnerText);
		   Template.equip_pic= MyTool.GetXmlChild(node["equip_pic"].InnerText);	
		   // Duplicate ids keep the first row parsed; a later row is still fully parsed first, so
		   // a bad value in it throws.
		   if (!DataSet.ContainsKey(Template.id)) 
		   {
		   		DataSet.Add(Template.id, Template);
			}
	}

	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public T_base_instance_Template GetTemplate(int key)
	{
		// Unknown ids throw KeyNotFoundException; call HasTemplate first when the id comes from
		// outside this table.
		return DataSet[key];
	}
	
}
