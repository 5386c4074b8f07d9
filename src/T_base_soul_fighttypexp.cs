/*
 * Loads rows of a soul fight-type table into three lookups: by id, by prop_name, and prop_name to
 * show_name. Each row is a new class instance, so DataSet and StringDataSet hold the same objects.
 * CalculationPropResist should run once, after every row is parsed, because it resolves
 * prop_relation names through StringDataSet and fills propResist on those shared objects.
 */
using System.Collections.Generic;

public class T_base_soul_fighttypexp_Template
{
    public int id;
    public string prop_name;
    public string show_name;
    public int type;
    public List<string> prop_relation;
    public List<string> base_add;
    public int extra_add;
    /// <summary>
    /// Starts empty for each row and is filled only by CalculationPropResist.
    /// </summary>
    public Dictionary<int,int> propResist = new Dictionary<int, int>();  //在初始化的时候添加了，以后就不必每次铸魂都要遍历propResist
};

/// <summary>
///  t_base_soul_fighttype
/// </summary>
public class T_base_soul_fighttype : XMLReader
{
    public Dictionary<int, T_base_soul_fighttypexp_Template> DataSet = new Dictionary<int, T_base_soul_fighttypexp_Template>();
    public Dictionary<string, string> Dic = new Dictionary<string, string>();
    /// <summary>
    /// Like Dic, it keeps the first row per prop_name, independent of DataSet's first-per-id rule.
    /// </summary>
    public Dictionary<string, T_base_soul_fighttypexp_Template> StringDataSet = new Dictionary<string, T_base_soul_fighttypexp_Template>();   //模板数据集合

    //解析表内容
    public override void ParseNode(System.Xml.XmlNode node)
    {
        T_base_soul_fighttypexp_Template t_tmp = new T_base_soul_fighttypexp_Template();
        t_tmp.id = int.Parse(node["id"].InnerText);
        t_tmp.prop_name = node["prop_name"].InnerText;
        t_tmp.show_name = node["show_name"].InnerText;
        t_tmp.type = int.Parse(node["type"].InnerText);
        t_tmp.prop_relation = MyTool.GetXmlChildToString(node["prop_relation"].InnerText);
        t_tmp.base_add = MyTool.GetXmlChildToString(node["base_add"].InnerText);
        t_tmp.extra_add = int.Parse(node["extra_add"].InnerText);

        if (!Dic.ContainsKey(t_tmp.prop_name))
        {
            Dic.Add(t_tmp.prop_name, t_tmp.show_name);
        }
        if (!DataSet.ContainsKey(t_tmp.id))
        {
            DataSet.Add(t_tmp.id, t_tmp);
        }
        if (!StringDataSet.ContainsKey(t_tmp.prop_name))
        {
            StringDataSet.Add(t_tmp.prop_name, t_tmp);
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
    ///  T_base_soul_fighttypexp_Template 返回key模板
    /// </summary>
    public T_base_soul_fighttypexp_Template GetTemplate(int key)
    {
        return DataSet[key];
    }

    /// <summary>
    /// 计算每个因素彼此之间的影响因素
    /// </summary>
    public void CalculationPropResist()
    {
        foreach (KeyValuePair<int, T_base_soul_fighttypexp_Template> t_pair in DataSet)
        {
            //影响因素
            int len = t_pair.Value.prop_relation.Count;
            for (int i = 0; i < len; i++)
            {
                string indentifier = t_pair.Value.prop_relation[i];
                // Relation names with no matching prop_name are skipped.
                if (StringDataSet.ContainsKey(indentifier))
                {
                    T_base_soul_fighttypexp_Template template = StringDataSet[indentifier];
                    // base_add is read at prop_relation's index, so it must be at least as long.
                    // For example, relations ["atk","hp"] with base_add ["5","3"] map atk's id to
                    // 5 and hp's id to 3. A repeated id, or a second call, throws on Add.
                    t_pair.Value.propResist.Add(template.id, int.Parse(t_pair.Value.base_add[i]));
                }
            }
        }
    }
}
