using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store of parked GameObjects behind PoolManager, keyed by object name. A parked object is
/// inactive and sits under the pool's transform until Get hands it out again.
/// </summary>
public static class Pool
{
    private static Dictionary<string, List<GameObject>> m_pool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// A parked object named name, moved under parent with a reset local transform and made active;
    /// null when none is parked. Destroyed entries are dropped on the way.
    /// </summary>
    public static GameObject Get(string name, Transform parent, int layer)
    {
        List<GameObject> list;
        if (!m_pool.TryGetValue(name, out list))
        {
            return null;
        }
        while (list.Count > 0)
        {
            GameObject obj = list[0];
            list.RemoveAt(0);
            if (obj == null)
            {
                continue;
            }
            obj.transform.parent = parent;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = Vector3.zero;
            // A layer of -1 keeps the object's own layers.
            if (layer != -1)
            {
                SetLayer(obj, layer);
            }
            obj.SetActive(true);
            return obj;
        }
        return null;
    }

    /// <summary>
    /// Preloads: a clone of res is parked under poolParent and returned.
    /// </summary>
    public static GameObject Push(Object res, Transform poolParent)
    {
        GameObject obj = Object.Instantiate(res) as GameObject;
        if (obj == null)
        {
            return null;
        }
        obj.name = res.name;
        Recycle(obj, poolParent);
        return obj;
    }

    /// <summary>
    /// Parks obj: inactive, under poolParent, listed under its name (once).
    /// </summary>
    public static void Recycle(GameObject obj, Transform poolParent)
    {
        obj.SetActive(false);
        obj.transform.parent = poolParent;
        AddInPool(obj);
    }

    /// <summary>
    /// Lists obj under its name as it is, without moving or hiding it.
    /// </summary>
    public static void AddInPool(GameObject obj)
    {
        List<GameObject> list;
        if (!m_pool.TryGetValue(obj.name, out list))
        {
            list = new List<GameObject>();
            m_pool.Add(obj.name, list);
        }
        if (!list.Contains(obj))
        {
            list.Add(obj);
        }
    }

    /// <summary>
    /// Drops the entry of that name; its parked objects are left as they are.
    /// </summary>
    public static void Remove(string name)
    {
        m_pool.Remove(name);
    }

    /// <summary>
    /// The pool's own dictionary (not a copy), so a Clear on it empties the pool.
    /// </summary>
    public static Dictionary<string, List<GameObject>> GetDic()
    {
        return m_pool;
    }

    /// <summary>
    /// Sets the layer of obj and of every object below it.
    /// </summary>
    public static void SetLayer(GameObject obj, int layer)
    {
        obj.layer = layer;
        foreach (Transform child in obj.transform)
        {
            SetLayer(child.gameObject, layer);
        }
    }
}
