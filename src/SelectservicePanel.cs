/*
 * Server selection list. OnEnable refreshes the last-used server item, sorts the configured
 * servers by site_id in descending order, and fills pooled ServerItem cells, creating new ones
 * only when the list is too short. It then hides the leftover cells and asks the grid to
 * reposition. The grid's reposition callback resets the scroll view and turns culling back on. The
 * centering callback keeps the centered cell off the first and last cells and toggles the up and
 * down buttons, which move the center by one cell using each cell's name as its list index.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectservicePanel : MonoBehaviour
{
    public UIScrollView scrollView;
    public Transform serviceParent;
    /// <summary>
    /// Cells are only ever added here, and the cell at index i is named i.
    /// </summary>
    private List<ServerItem> m_serverItemList = new List<ServerItem>();
    //当前显示的服务器数量
    private int m_showIndex;
    //向上按钮
    private GameObject m_up;
    //向下按钮
    private GameObject m_down;
    //最近登录服务器
    public GameObject lateService;

    void Awake()
    {
        serviceParent.GetComponent<UIGrid>().onReposition = ResetPosition;
        lateService.GetComponent<ServerItem>().DoAwake();
        serviceParent.GetComponent<UICenterOnChild>().onCenter = DoCenterControl;
        m_up = this.transform.FindChild("Up").gameObject;
        m_down = this.transform.FindChild("Down").gameObject;
        UIEventListener.Get(m_up).onClick = DoUpServer;
        UIEventListener.Get(m_down).onClick = DoDownServer;
    }

    void OnEnable()
    {
        lateService.GetComponent<ServerItem>().Init(Loginmanager.Instance.GetServiceInfo());
        //默认左上角0;
        m_showIndex = 0;
        //初始状态下,禁用UICullContent
        serviceParent.GetComponent<UICullContent>().working = false;
        int count = m_serverItemList.Count;
        //需要显示数量
        List<KeyValuePair<int, T_sevice_list_Template>> serviceConfigList = new List<KeyValuePair<int, T_sevice_list_Template>>(Loginmanager.Instance.serviceConfig);
        // Sorting a copy leaves loginManager's data in its own order. Comparing s2 to s1 gives
        // descending site_id, for example 3, 2, 1.
        serviceConfigList.Sort((s1, s2) => s2.Value.site_id.CompareTo(s1.Value.site_id));
        foreach (var iter in serviceConfigList)
        {
            if (m_showIndex >= count)
            {
                //实例化一个
                ServerItem cell = PoolManager.instrance.GetResource("UI_ServerItem", serviceParent.transform, LayerMask.NameToLayer("UI")).GetComponent<ServerItem>();
                // The cell's name is its list index, which DoUpServer and DoDownServer parse back
                // into an index.
                cell.name = m_showIndex.ToString();
                cell.DoAwake();
                m_serverItemList.Add(cell.GetComponent<ServerItem>());
            }
            m_serverItemList[m_showIndex].gameObject.SetActive(true);
            m_serverItemList[m_showIndex].Init(iter.Value);
            m_showIndex++;
        }
        // For example, with 5 cells left from an earlier opening and 3 servers now, cells 3 and 4
        // are hidden.
        if (m_showIndex < count)
        {
            count = m_serverItemList.Count;
            for (int i = m_showIndex; i < count; i++)
            {
                m_serverItemList[i].gameObject.SetActive(false);
            }
        }
        serviceParent.GetComponent<UIGrid>().repositionNow = true;
    }


    void ResetPosition()
    {
        scrollView.ResetPosition();
        if (serviceParent.GetComponent<UICullContent>().init == true)
        {
            serviceParent.GetComponent<UICullContent>().CullContent();
        }
        serviceParent.GetComponent<UICullContent>().working = true;
    }

    void DoCenterControl(GameObject obj)
    {
        int count = m_showIndex;
        // Runs only when more than two cells are shown. Centering on the first or last cell moves
        // the center to its neighbour, so with 5 cells, 0 becomes 1 and 4 becomes 3.
        if (count > 2)
        {
            if (obj == m_serverItemList[0].gameObject)
            {
                (serviceParent.GetComponent<UICenterOnChild>()).CenterOn(m_serverItemList[1].transform);
            }
            else if (obj == m_serverItemList[m_showIndex - 1].gameObject)
            {
                (serviceParent.GetComponent<UICenterOnChild>()).CenterOn(m_serverItemList[m_showIndex - 2].transform);
            }
            m_up.SetActive(true);
            m_down.SetActive(true);
            // Up is hidden on the top two cells and down on the bottom two.
            if (obj == m_serverItemList[0].gameObject || obj == m_serverItemList[1].gameObject)
            {
                m_up.SetActive(false);
            }
            if (obj == m_serverItemList[m_showIndex - 1].gameObject || obj == m_serverItemList[m_showIndex - 2].gameObject)
            {
                m_down.SetActive(false);
            }
        }
    }

    int index = 0;

    void DoUpServer(GameObject obj)
    {
        index = int.Parse((serviceParent.GetComponent<UICenterOnChild>()).centeredObject.name);
        // These limits match the range DoCenterControl keeps, 1 to m_showIndex-2.
        if (index <= 1)
        {
            return;
        }
        (serviceParent.GetComponent<UICenterOnChild>()).CenterOn(m_serverItemList[index - 1].transform);
    }

    void DoDownServer(GameObject obj)
    {
        index = int.Parse((serviceParent.GetComponent<UICenterOnChild>()).centeredObject.name);
        if (index >= m_showIndex - 2)
        {
            return;
        }
        (serviceParent.GetComponent<UICenterOnChild>()).CenterOn(m_serverItemList[index + 1].transform);
    }
}
