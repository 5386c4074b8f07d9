/*
 * Maps text content ids to their strings, filled node by node through ParseNode; lookups return
 * the string itself, and Clear empties the table so it can be loaded again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class T_content_DataSet:XMLReader {
	private static T_content_DataSet_Template Template;
	
	private Dictionary<int, T_content_DataSet_Template> DataSet = new Dictionary<int, T_content_DataSet_Template>();
	
	public override void ParseNode(XmlNode node)
	{
		Template.id= int.Parse(node["id"].InnerText);		
		Template.Content= node["Content"].InnerText.ToString();
		
		if (!DataSet.ContainsKey(Template.id))
			DataSet.Add(Template.id, Template);
	}
	
	public bool HasTemplate(int key)
	{
		return DataSet.ContainsKey(key);
	}
	
	public string GetTemplate(int key)
	{
		// An unknown id is logged as an error and yields an empty string instead of throwing.
		if(DataSet.ContainsKey(key)==true){
			return DataSet[key].Content;
		}else{
			UnityEngine.Debug.LogError("use an error ContentId by "+key);
			return string.Empty;
		}
	}
	
	public void Clear()
	{
		DataSet.Clear();
	}
}
