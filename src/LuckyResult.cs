/*
 * Builds the lucky list. It hides every row it has created, sorts
 * UIManager.instance.openIndianaList in place by id descending, then refills rows by index and
 * adds pooled rows for any extra entries. When the table finishes laying them out, FinishEvent
 * returns the scroll view to its starting position.
 */
using UnityEngine;
using System.Collections.Generic;

//幸运榜

public class LuckyResult : MonoBehaviour
{
    UITable m_Tabel;
    List<LuckyDeatialItem> listLuckyDeatialItem = new List<LuckyDeatialItem>();
    private void Awake()
    {
        m_Tabel = transform.FindChild("LuckyDetailTabel").GetComponent<UITable>();
        m_Tabel.onReposition = FinishEvent;
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// 显示内容
    /// </summary>
    public void SetData()
    {
        //防止动态池出问题
        for (int i = 0; i < listLuckyDeatialItem.Count; i++)
        {
            listLuckyDeatialItem[i].gameObject.SetActive(false);
        }

        // Larger ids come first, so 4, 9, 7 become 9, 7, 4. The shared list itself is reordered.
        UIManager.instance.openIndianaList.Sort((OpenIndianaDataInfo p, OpenIndianaDataInfo q) =>
        {
            if (p.id > q.id)
                return -1;
            else return 1;
        });

        int countItem = UIManager.instance.openIndianaList.Count;
        int comperItem = listLuckyDeatialItem.Count;
        for (int i = 0; i < countItem; i++)
        {
            // Rows left over from a longer earlier list stay hidden by the loop above.
            if (i < comperItem)
            {
                listLuckyDeatialItem[i].gameObject.SetActive(true);
                listLuckyDeatialItem[i].SetDetailData(UIManager.instance.openIndianaList[i]);
            }
            else
            {
                GameObject items = PoolManager.instrance.GetResource("UI_LuckyDetailItem", m_Tabel.transform);
                LuckyDeatialItem cItem = items.GetComponent<LuckyDeatialItem>();
                cItem.SetDetailData(UIManager.instance.openIndianaList[i]);
                listLuckyDeatialItem.Add(cItem);
            }
        }
        m_Tabel.repositionNow = true;
    }

    /// <summary>
    /// 完成tabel矫正
    /// </summary>
    void FinishEvent()
    {
        m_Tabel.GetComponent<UIScrollView>().ResetPosition();
    }
}
