using System.Collections.Generic;
using UnityEngine;
using System.Xml;

#if DUPLICATE_COPY // a second copy of this row type; the build keeps the one in DataStruct_base.cs
public struct T_base_synthetic_systemo_Template
{
    public int id;
    public int type;
    public int target_id;
    public List<int[]> need_material;//type#key_id#quality
};
#endif

/// <summary>
/// T_base_synthetic_system 合成表模板
/// </summary>
public class T_base_synthetic_system : XMLReader
{
    /// <summary>
    /// Shared static scratch struct, copied into the dictionary on add.
    /// </summary>
    private static T_base_synthetic_systemo_Template Template;
    public Dictionary<int, T_base_synthetic_systemo_Template> DataSet = new Dictionary<int, T_base_synthetic_systemo_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(XmlNode node)
    {
        Template.id = int.Parse(node["id"].InnerText);
        Template.type = int.Parse(node["type"].InnerText);
        Template.target_id = int.Parse(node["target_id"].InnerText); 
        // For type 1 the row's own id is put in front as an extra material entry "1#id#1". With id
        // 5 and need_material "2#7#3", the parsed text is "1#5#1,2#7#3".
        if (Template.type == 1)
        {
            Template.need_material = MyTool.GetXmlSecondaryChild("1#"+Template.id.ToString()+"#1,"+node["need_material"].InnerText);
        }
        else
        {
            Template.need_material = MyTool.GetXmlSecondaryChild(node["need_material"].InnerText);
        }
        
        // The first row for an id wins.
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
    public T_base_synthetic_systemo_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

    /// <summary>
    ///  根据ID返回(目标ID)模板
    /// </summary>
    public T_base_synthetic_systemo_Template GetTemplateByTargetId(int Id)
    {
        foreach (T_base_synthetic_systemo_Template tmp in DataSet.Values)
        {
            if (tmp.target_id == Id)
            {
                return DataSet[tmp.id];
            }
        }
        // With no match it falls back to looking Id up as a row id, which throws
        // KeyNotFoundException if that id is also absent.
        return DataSet[Id];
    }

    /// <summary>
    ///  根据ID查找是否存在(目标ID)
    /// </summary>
    public bool HasTemplateByTargetId(int Id)
    {
        foreach (T_base_synthetic_systemo_Template tmp in DataSet.Values)
        {
            if (tmp.target_id == Id)
            {
                return true;
            }
        }
        return false;
    }
}
