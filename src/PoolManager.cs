/*
 * Hands out GameObjects by resource name, first asking Pool for a recycled instance and only on a
 * miss instantiating a fresh copy from a prefab source picked by the name. GetResource is the
 * entry point; on a miss it calls Create, which reads GameManager's Map3dModel, Model or Otcs
 * tables when WWW download is on, or Resources.Load otherwise, and then clones the prefab under
 * the given parent. RecycleResource hands instances back to Pool or destroys them. ClearPool and
 * ClearMap destroy pooled instances, and ClearPool spares one "UI_MapPanel" and one
 * "UI_Citypanel". Callers depend on instrance, which is set only in Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened PoolManager, so with several in a scene the last one to
    /// wake wins.
    /// </summary>
    public static PoolManager instrance;
    /// <summary>
    /// 充当缓存对象
    /// </summary>
    GameObject m_obj;
    /// <summary>
    /// 缓存池
    /// </summary>
    Dictionary<string, List<GameObject>> m_Pool = new Dictionary<string, List<GameObject>>();
    void Awake()
    {
        instrance = this;
    }
    /// <summary>
    /// 预加载资源
    /// </summary>
    /// <param name="res"></param>
    public GameObject PreloadResource(UnityEngine.Object res)
    {
        // Passes this manager's transform to Pool.Push along with the resource and returns
        // whatever Push gives back.
        return Pool.Push(res, transform);
    }

    /// <summary>
    /// 创建游戏对象 在Unity中创建提供了几种不同的方式(Instantiate \ NGUITools.AddChild)在处理对象加载的时候也有几种不同的方式
    /// 1) Resources.Load(战士) 这个调用会在Resources文件夹下去寻找预设体，找到的话，就返回一个Obj对象，但是这个对象脱离了引擎的管理
    /// 需要采用Instantiate方法将这种对象克隆到场景中去。
    /// 2) GameObject.Find(战士) 传入一个显式的路径去寻找场景上现有的对象。
    /// 3) Instantiate(resources.load(战士))  这个是我们最常用的方式，我们经常将想要加载的预设体拖拽到引擎中的属性
    /// 然后点击attach后拖拽到场景中的其它物体上，方便操作。
    /// </summary>
    /// <returns>The game object.</returns>
    public GameObject GetResource(string res, Transform parent = null, int layer = -1)
    {
        // A pooled hit is renamed to res, so that RecycleResource's destroy path, which calls
        // Pool.Remove(obj.name), passes the same name that was requested.
        m_obj = Pool.Get(res, parent, layer);
        if (null != m_obj)
        {
            m_obj.name = res;
            return m_obj;
        }

        // Order matters: "FuBenModel" takes the map branch, "Model_Hero" gets type 2, and
        // "chapterModel_01" matches none of the branches and falls to Resources.Load.
        if (null != GameManager.instrance && GameManager.instrance.isOpenWWWDownload)
        {
            if (res.Contains("FuBen") && !res.Contains("UI_"))
            {
                return Create(res, parent, layer, 1);//3dmap
            }
            else if (res.Contains("Model") && !res.Contains("chapterModel"))
            {
                return Create(res, parent, layer, 2);//master body
            }
            else if (res.Contains("Otc_"))
            {
                return Create(res, parent, layer, 3);//otc
            }
            return Create(res, parent, layer);
        }
        else
        {
            return Create(res, parent, layer);
        }
    }
    /// <summary>
    /// 回收物体到缓存池
    /// </summary>
    /// <param name="obj">Object.</param>
    public void RecycleResource(GameObject obj, bool isDestory = false)
    {
        // On the non-destroy path a null obj is ignored without any message.
        if (!isDestory)
        {
            if (null != obj)
            {
                Pool.Recycle(obj, transform);
            }
        }
        else
        {
            // Removes the whole pool entry named after the object, then destroys and unloads it;
            // setting obj to null only clears the local parameter.
            Pool.Remove(obj.name);
            GameObject.DestroyImmediate(obj);
            Resources.UnloadAsset(obj);
            obj = null;
        }
    }
    /// <summary>
    /// 清除物体在缓存池
    /// </summary>
    public void ClearPool()
    {
        // Keep the first instance of each of the two panels so they can be re-added to Pool after
        // the dictionary is cleared.
        GameObject mapObj = null;
        GameObject cityObj = null;
        m_Pool = Pool.GetDic();
        //并且删，查找遍历效率太低，在回收池做了一个dic
        foreach (KeyValuePair<string, List<GameObject>> item in m_Pool)
        {
            // With againLogin set nothing is destroyed, both kept panels stay null and the
            // dictionary is left as it is.
            if (!GameManager.instrance.againLogin)
            {
                if (item.Key != "UI_MapPanel" && item.Key != "UI_Citypanel")
                {
                    // Unity's bool conversion on obj skips entries that are null or already
                    // destroyed.
                    foreach (GameObject go in item.Value)
                    {
                        GameObject obj = go;
                        if (obj)
                        {
                            GameObject.DestroyImmediate(obj);
                            Resources.UnloadAsset(obj);
                            obj = null;
                        }
                    }
                    item.Value.Clear();
                }
                else if (item.Key == "UI_MapPanel")
                {
                    // Only the first panel instance is kept; any further entries in that list are
                    // dropped when the dictionary is cleared, without being destroyed.
                    if (item.Value.Count > 0 && null != item.Value[0])
                    {
                        mapObj = item.Value[0];
                    }
                }
                else if (item.Key == "UI_Citypanel")
                {
                    if (item.Value.Count > 0 && null != item.Value[0])
                    {
                        cityObj = item.Value[0];
                    }
                }
            }
            else
            {
                mapObj = null;
                cityObj = null;
            }
        }
        if (!GameManager.instrance.againLogin)
        {
            // The dictionary is cleared after the loop because changing it inside the foreach
            // would throw.
            m_Pool.Clear();
        }
        if (null != mapObj)
        {
            Pool.AddInPool(mapObj);
            mapObj = null;
        }

        if (null != cityObj)
        {
            Pool.AddInPool(cityObj);
            cityObj = null;
        }

        // Counts each call in HUDFPSGUI.instance.CGTime.
        HUDFPSGUI.instance.CGTime++;
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <returns>The game object.</returns>
    /// <param name="layer">Layer.</param>
    GameObject Create(string name, Transform parent, int layer, int type = 0)
    {
        // Reset so that a failed lookup cannot instantiate an object left over from an earlier
        // call.
        m_obj = null;
        if (type == 1)
        {
            if (GameManager.Map3dModel.ContainsKey(name))
            {
                m_obj = GameManager.Map3dModel[name] as GameObject;
            }
            else
            {
                Debug.LogError(name + "不存在");
            }
        }
        else if (type == 2)
        {
            // An unknown model name is logged and leaves m_obj null, so the call returns null.
            if (GameManager.Model.ContainsKey(name))
            {
                m_obj = GameManager.Model[name] as GameObject;
            }
            else
            {
                Debug.LogError(name + "不存在");
            }
        }
        else if (type == 3)
        {
            // Type 3 returns at once on a miss and skips the FX_buff_ fallback below, while types
            // 1 and 2 still reach it.
            if (!GameManager.Otcs.ContainsKey(name))
            {
                Debug.LogError("this obj can't find");
                return null;
            }
            m_obj = GameManager.Otcs[name] as GameObject;
        }
        else
        {
            m_obj = Resources.Load(name) as GameObject;
        }

        // For example, a missing "FX_buff_fire" is replaced by the "FX_buff_null" prefab.
        if (name.Contains("FX_buff_") && m_obj == null)
        {
            m_obj = Resources.Load("FX_buff_null") as GameObject;
        }

        if (m_obj == null)
        {
            return null;
        }
        m_obj = GameObject.Instantiate(m_obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Renaming removes the "(Clone)" suffix that Instantiate adds, so the name matches the
        // requested key.
        m_obj.name = name;

        //设置位置 Vector3.zero 还是 Vector3.one有BUG
        m_obj.transform.parent = parent;
        // Local values are set after parenting, so they are relative to the parent, or to the
        // scene root when parent is null.
        m_obj.transform.localPosition = Vector3.zero;
        m_obj.transform.localScale = Vector3.one;
        m_obj.transform.localEulerAngles = Vector3.zero;
        
        // A layer of -1 keeps the prefab's own layer.
        if (layer != -1)
            Pool.SetLayer(m_obj, layer);
        m_obj.SetActive(true);
        return m_obj;
    }
    /// <summary>
    /// 摧毁地图缓存
    /// </summary>
    public void ClearMap()
    {
        m_Pool = Pool.GetDic();
        //并且删，查找遍历效率太低，在回收池做了一个dic
        foreach (KeyValuePair<string, List<GameObject>> item in m_Pool)
        {
            if (!GameManager.instrance.againLogin)
            {
                if (item.Key == "UI_MapPanel")
                {
                    if (item.Value.Count > 0 && null != item.Value[0])
                    {
                        GameObject.DestroyImmediate(item.Value[0]);
                        Resources.UnloadAsset(item.Value[0]);
                    }
                }
            }
        }
        Transform mapObj = this.transform.FindChild("UI_MapPanel");
        if (mapObj != null)
            GameObject.DestroyImmediate(mapObj.gameObject);
    }
}
