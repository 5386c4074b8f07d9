/*
 * Shows reward tips for the ids queued in UIManager.indianaNoticeList and steps through that
 * queue. SetTipData resolves an id through openIndianaList to its base entry, sets up the reward
 * item and shows the probability as a percentage. Clicking the mask closes the tip; unless the
 * current index is the last in the queue, the tip reopens 0.1 seconds later with the next id. The
 * close handler and OpenRwardTip share index, which returns to 0 when the queue is cleared.
 */
using UnityEngine;

public class SnathSuccedTip : MonoBehaviour
{
    private RewardItemScript m_ItemData;
    private UILabel m_RewardTips;

	private ArenRewardItem m_RewardItem =  new ArenRewardItem();

    private UnityEngine.GameObject m_Mask;

    /// <summary>
    /// Position in indianaNoticeList of the tip on screen, counted from 0.
    /// </summary>
    private int index = 0;
    private void Awake()
    {
        m_ItemData = transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
        m_RewardTips = transform.FindChild("RewardTip").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Mask").gameObject).onClick = CloseUI;
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="obj"></param>
    private void CloseUI(GameObject obj)
    {
        gameObject.SetActive(false);
        if(UIManager.instance.indianaNoticeList.Count != 0)
        {
            // At the last entry the queue is emptied and index reset, so the next batch starts at
            // 0.
            if(index == UIManager.instance.indianaNoticeList.Count-1)
            {
                UIManager.instance.indianaNoticeList.Clear();
                index = 0;
            }
            else
            {
                // Invoke finds the method by name, so this string must match OpenRwardTip.
                Invoke("OpenRwardTip", 0.1f);
            }
        }
    }

    private void OpenRwardTip()
    {
        gameObject.SetActive(true);
        if (index < UIManager.instance.indianaNoticeList.Count)
        {
            // index advances before the lookup, so each call shows the next queued id.
            index++;
            SetTipData(UIManager.instance.indianaNoticeList[index]);
        }
    }

	/// <summary>
	/// id selects an opened entry in openIndianaList; when none matches, the item and text keep
	/// their earlier values.
	/// </summary>
	public void SetTipData(int id)
    {
        int needTimer = 0;
        int m_IndianaId = 0;
        for (int i = 0; i < UIManager.instance.openIndianaList.Count;i++ )
        {

            if (id == UIManager.instance.openIndianaList[i].id)
            {
                m_IndianaId = UIManager.instance.openIndianaList[i].indianaId;
                for (int j = 0; j < UIManager.instance.baseIndianaDataInfoList.Count; j++)
                {
                    if (m_IndianaId == UIManager.instance.baseIndianaDataInfoList[j].id)
                    {
			            m_RewardItem.id = UIManager.instance.baseIndianaDataInfoList[j].awardId;
			            m_RewardItem.type = (RewardType)UIManager.instance.baseIndianaDataInfoList[j].awardType;
                        needTimer = UIManager.instance.baseIndianaDataInfoList[j].needCount;
                        m_ItemData.Init(m_RewardItem, false);
                        break;
                    }
                }
                // Probability over needCount as a percentage, e.g. 2 of 5 shows "40%".
                float ProGet = (float)UIManager.instance.openIndianaList[i].probability / ((float)needTimer * 1.0f);
                string TempProStr = (ProGet * 100.0f) + "%";
                m_RewardTips.text = string.Format(XMLManager.GetContentDSTplt(5441), TempProStr);
                break;
            }
        }
    }
}
