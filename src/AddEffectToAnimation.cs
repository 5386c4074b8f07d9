/*
 * Holds inspector-set effect and action objects with their saved info lists, plus hidden counts,
 * fold-out flags and object lists. It also builds hierarchy paths relative to the nearest ancestor
 * that carries this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddEffectToAnimation : MonoBehaviour
{

    public GameObject obj;
    public GameObject effectObj;
    public List<SaveEffectGameObjectInfo> saveEffectInfo_List = new List<SaveEffectGameObjectInfo>();

    public GameObject actionParentObj;
    public GameObject actionEffectObj;
    public List<SaveEffectGameObjectInfo> saveActionInfo_list = new List<SaveEffectGameObjectInfo>();
    /// <summary>
    /// 特效组件 数量
    /// </summary>
	[HideInInspector]
    public int effectCount;

    /// <summary>
    /// 动作组件 数量
    /// </summary>
	[HideInInspector]
    public int effectActionCount;

    [HideInInspector]
    public List<bool> showInfo = new List<bool>();

    [HideInInspector]
    public List<bool> showActionInfo = new List<bool>();

    [HideInInspector]
    public List<GameObject> objList = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> effectObjList = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> actionObjList = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> actionEffectObjList = new List<GameObject>();

    [HideInInspector]
    public List<string> actionEffectNameList = new List<string>();


    /// <summary>
    /// Walks up from obj, prefixing each name, until the parent is missing or carries
    /// AddEffectToAnimation. For example, with Root (holding the component), A and B nested in that
    /// order, B gives "A/B". A null obj returns null.
    /// </summary>
    public string GetGameObjectPath(GameObject obj)
    {
        if (obj == null) return null;

        string path = "/" + obj.name;
        while (obj.transform.parent != null
            && obj.transform.parent.transform.GetComponent<AddEffectToAnimation>() == null)
        {
            obj = obj.transform.parent.gameObject;
            path = "/" + obj.name + path;
        }
        // Drops the leading slash. A lone name with no slash becomes the text "null" when obj is
        // this component's own object.
        path = path.Substring(1, path.Length - 1);
        if (!path.Contains("/"))
        {
            if (obj == this.gameObject)
            {
                path = "null";
            }
        }

        return path;
    }

}
