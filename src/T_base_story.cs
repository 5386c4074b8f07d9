using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_story_Template
{
    public int id;
    //对话id
    public List<string> face;
    //对话内容
    public List<string> talk;
    //头像框
    public List<string> name;
};
#endif

/// <summary>
/// t_base_story
/// </summary>
public class T_base_story : XMLReader
{
    /// <summary>
    /// Shared static scratch struct; face, talk and name are rebuilt for every row.
    /// </summary>
    private static T_base_story_Template Template;
    public Dictionary<int, T_base_story_Template> DataSet = new Dictionary<int, T_base_story_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        // face, talk and name are parallel lists, presumably indexed by dialogue line.
        Template.face = MyTool.GetXmlChildToString(node["face"].InnerText);
        Template.talk = MyTool.GetXmlChildToString(node["talk"].InnerText);
        Template.name = MyTool.GetXmlChildToString(node["name"].InnerText);

        // Duplicate ids keep the first row.
        if (!DataSet.ContainsKey(Template.id))
        {
            DataSet.Add(Template.id, Template);
        }
    }

    /// <summary>
    ///  是否存在key模板
    /// </summary>
    public bool HasTemplate(int key)
    {
        return DataSet.ContainsKey(key);
    }

    /// <summary>
    ///  返回key模板
    /// </summary>
    public T_base_story_Template GetTemplate(int key)
    {
        return DataSet[key];
    }


}
