using System.Collections.Generic;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct  T_game_update_Template   //T_game_update
{
	public string channel_id;
	public string url;
};
#endif
/// <summary>
/// t_base_update
/// </summary>
public class T_base_update : XMLReader
{
    /// <summary>
    /// Shared static scratch struct, copied into the dictionary on add.
    /// </summary>
    private static T_game_update_Template Template;
    /// <summary>
    /// Keyed by the channel_id string, compared case-sensitively.
    /// </summary>
    public Dictionary<string, T_game_update_Template> DataSet = new Dictionary<string, T_game_update_Template>();   //模板数据集合

	//解析表内容
	public override void ParseNode(XmlNode node)
    {
        Template.channel_id = node["channel_id"].InnerText;
		Template.url = node["url"].InnerText;

        // The first row for a channel wins.
        if (!DataSet.ContainsKey(Template.channel_id))
        {
            DataSet.Add(Template.channel_id, Template);
        }
    }

	/// <summary>
	///  是否存在key模板
    /// </summary>
    public bool HasTemplate(string key)
    {
        return DataSet.ContainsKey(key);
    }

	/// <summary>
	///  T_game_update_Template 返回key模板
    /// </summary>
    public T_game_update_Template GetTemplate(string key)
    {
        return DataSet[key];
    }
	
	
}
