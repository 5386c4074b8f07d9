/*
 * Fills a participation record panel for one OpenIndianaDataInfo. SetRecordData finds the matching
 * base entry in UIManager for the award and the required count, then shows the reward item and the
 * named player's percentage. It then parses the entry's log into rows, which ShowRecord writes
 * into ten fixed labels. Awake must run first, since it collects those labels from RecordTable/0
 * to RecordTable/9 and hooks the close button.
 */
using UnityEngine;
using System.Collections.Generic;
//夺宝参与记录
public class ParticipationRecord : MonoBehaviour
{
    private UILabel m_PlayInfo;//playerInfo
    private UILabel m_NeedTime;//请求参与人数
    private UILabel m_JoinTimer;//参与时间
    private UILabel m_RewardTips;//实物获得概率
    private RewardItemScript m_ItemData;//奖励道具
    /// <summary>
    /// Holds exactly ten labels after Awake; more log rows than this are not shown.
    /// </summary>
    private List<UILabel> m_RecordList = new List<UILabel>();//参与记录List
	private ArenRewardItem m_RewardItem = new ArenRewardItem();//更新数据
	private List<List<string>> m_LogList = new List<List<string>>();//log

	private UnityEngine.GameObject m_CloseBtn;
    private void Awake()
    {
        m_PlayInfo = transform.FindChild("PlayInfo").GetComponent<UILabel>();
        m_NeedTime = transform.FindChild("NendTime").GetComponent<UILabel>();
        m_JoinTimer = transform.FindChild("JoinTime").GetComponent<UILabel>();
        m_RewardTips = transform.FindChild("RewardTips").GetComponent<UILabel>();
        m_ItemData = transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = CloseEvent;

        for (int i = 0; i < 10; i++)
        {
            m_RecordList.Add(transform.FindChild("RecordTable/" + i).GetComponent<UILabel>());
        }
    }

    /// <summary>
    /// If no base entry matches indianaId, the reward item keeps its id and type from an earlier
    /// call and needtime stays 0.
    /// </summary>
    public void SetRecordData(OpenIndianaDataInfo nInfo)
    {
        int needtime = 0;
        for(int i=0;i<UIManager.instance.baseIndianaDataInfoList.Count;i++)
        {
            if(UIManager.instance.baseIndianaDataInfoList[i].id == nInfo.indianaId)
            {
                m_RewardItem.id = UIManager.instance.baseIndianaDataInfoList[i].awardId;
                m_RewardItem.type = (RewardType)UIManager.instance.baseIndianaDataInfoList[i].awardType;
                needtime = UIManager.instance.baseIndianaDataInfoList[i].needCount;
                m_NeedTime.text = string.Format(XMLManager.GetContentDSTplt(5437), needtime);
                // The join-count label is hidden when num is 0.
                if(nInfo.num != 0)
                {
                    m_JoinTimer.enabled = true;
                    m_JoinTimer.text = string.Format(XMLManager.GetContentDSTplt(5465), nInfo.num);
                }
                else
                {
                    m_JoinTimer.enabled = false;
                }
                break;
            }
        }
        m_ItemData.Init(m_RewardItem, false);
        m_PlayInfo.text = m_ItemData.GetItemName();
        string PlayName = "[03FB27]" + nInfo.nickName + "[-]";
        // Probability over needCount, times 100. Example: probability 3 with needCount 8 gives
        // "37.5%".
        string ProGet = "[FEE762]" + (((float)nInfo.probability / (float)needtime) * 100F).ToString() + "%[-]";
        m_RewardTips.text = string.Format(XMLManager.GetContentDSTplt(5435), PlayName, ProGet);

        // Each inner list is one log row; ShowRecord reads indexes 0 and 1 for the name column and
        // 2 for the time, so every row needs at least three strings.
        m_LogList = MyTool.GetXmlSecondaryChildToString(nInfo.log);
        ShowRecord();       
    }

    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="obj"></param>
    private void CloseEvent(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    private void ShowRecord()
    {
        // Hides all ten rows first so rows from an earlier, longer log do not stay visible.
        for(int i=0;i<10;i++)
        {
            m_RecordList[i].enabled = false;
        }
        if(m_LogList.Count>0)
        {
            // Only the first ten rows exist, so entries beyond the available rows are not shown.
            for(int i=0;i<m_LogList.Count && i<m_RecordList.Count;i++)
            {
                m_RecordList[i].enabled = true;
                string playName = m_LogList[i][0] + "[05B3FE]     " + m_LogList[i][1] + "[-]";
                string shareTimer = "[FEE762]" + m_LogList[i][2] + "[-]";
                m_RecordList[i].text = string.Format(XMLManager.GetContentDSTplt(5438), playName, shareTimer);
            }
        }
    }
}
