/*
 * Runs the challenge shop panel. Awake creates one shop item per sale table entry. SetInfo
 * refreshes them all and scrolls to the first one that reports it can be bought, and RefreshData
 * updates only the item matching the reward id stored on UIManager. DoClosePanel disables the
 * panel, and its OnDisable raises the shop red-point refresh that SevenChallege handles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SevenChallegeShop : MonoBehaviour {

    private UIScrollView m_scrollView;
    private UIGrid m_grid;
    int m_index;
    private int m_circleTimes;

    private List<SevenChallegeShopItem> m_shopItemList = new List<SevenChallegeShopItem>();

    void Awake()
    {
        m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();
        m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_grid.onReposition = ResetPoisition;
        m_grid.GetComponent<UICenterOnChild>().onFinished = RemoveCenterMove;
        int index = 0;
        List<int> typelist = new List<int>();
        foreach (var val in XMLManager.baseActiveChallegeSale.DataSet)
        {
            T_base_activity_challenge_Template challege_temp = XMLManager.GetActiveChallege(val.Value.challenge_id);
            GameObject go = PoolManager.instrance.GetResource("UI_SevenChallegeShopItem", m_grid.transform);
            // The last argument is true only for the first sale entry met for each challenge day
            // type.
            go.GetComponent<SevenChallegeShopItem>().SetInfo(val.Value, index, m_scrollView, !typelist.Contains(challege_temp.day_type));
            m_shopItemList.Add(go.GetComponent<SevenChallegeShopItem>());
            index += 1;
            if (!typelist.Contains(challege_temp.day_type))
            {
                typelist.Add(challege_temp.day_type);
            }
        }
        m_grid .repositionNow = true;
        typelist = null;
        UIEventListener.Get (transform .FindChild("CloseBtn").gameObject).onClick = DoClosePanel;
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_RefreshSevenChallegeShop.ToString(), RefreshData);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreshSevenChallegeShop.ToString(), RefreshData);
        NotifyManager.RaiseEventHandle(FunctionAction.Action_RefreshSevenChallegeShopRed.ToString());
    }

    public void SetInfo()
    {
        int total = m_shopItemList.Count;
        int firstNo = -1;
        m_grid.GetComponent<UICenterOnChild>().enabled = false;
        bool isCan = false;
        for (int i = 0; i < total; ++i)
		{
            isCan = false;
            // UpdateData reports through isCan; the first item that sets it becomes the scroll
            // target.
            m_shopItemList[i].UpdateData(ref isCan);
            if (firstNo == -1)
            {
                if (isCan)
                {
                    firstNo = i;
                }
            }
        }
        m_index = firstNo;
        // A target among the first four items, or no target, leaves the list at its start. A later
        // target is centred with UICenterOnChild, which RemoveCenterMove turns off once centring
        // finishes so the list can be dragged freely.
        if (firstNo == -1 || firstNo < 4)
        {
            m_scrollView.ResetPosition();
        }
        else
        {
            m_grid.GetComponent<UICenterOnChild>().enabled = true;
            m_grid.GetComponent<UICenterOnChild>().CenterOn(m_shopItemList[firstNo].transform);
        } 
    }

    void RemoveCenterMove()
    {
        m_grid.GetComponent<UICenterOnChild>().enabled = false;
    }

    /// <summary>
    /// After each grid relayout, SetCenter runs three times, at 0, 0.1 and 0.2 seconds, re-centring
    /// on the stored target so it follows the new layout.
    /// </summary>
    void ResetPoisition()
    {
        m_circleTimes = 0;
        InvokeRepeating("SetCenter", 0,0.1f);
    }

    void SetCenter()
    {
        if (m_index >= 4)
        {
            m_grid.GetComponent<UICenterOnChild>().CenterOn(m_shopItemList[m_index].transform);
        }
        m_circleTimes += 1;
        Debug.Log(m_circleTimes);
        if (m_circleTimes >= 3)
        {
            CancelInvoke("SetCenter");
        }
    }

    void DoClosePanel(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    void RefreshData(params object[] args)
    {
        int total = m_shopItemList.Count;
        bool redpoint = false;
        for (int i = 0; i < total; ++i)
        {
            // Only the item whose template id equals the last claimed challenge id is updated.
            if (m_shopItemList[i].m_template.id == UIManager.instance.sevenDayChallegeAwardId)
            {
                m_shopItemList[i].UpdateData(ref redpoint);
                break;
            }
        }
    }
}
