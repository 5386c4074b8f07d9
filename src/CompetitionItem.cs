/*
 * Displays one reward entry as a table row and turns its two buttons into actions. Collecting
 * sends a single-item request straight away. Exchanging only raises the Action_IndeianCompare
 * notification with mode 1 and this row's id, for CompareReward to confirm. SetData copies id,
 * state and ticket count into public fields that CompareReward reads when summing tickets and
 * filling its confirm panel.
 */
using UnityEngine;
using selvavel.proto.message;

//夺宝兑换物品

public class CompetitionItem : MonoBehaviour
{
    GameObject m_ChangeBtn;                                                    //兑换按钮
    RewardItemScript m_ItemData;                                               //奖励物品脚本
    UISprite m_HasFlag;                                                        //是否领取标记

    [HideInInspector]
    public int id;                                                            //物品ID
    [HideInInspector]
    public int m_Ticket;                                                      //奖票数量
    [HideInInspector]
    public int m_State;                                                       //奖励状态 0 =未领取，1= 已领取，2=已兑换

    ArenRewardItem m_RewardItem = new ArenRewardItem();                        //奖励物品数据
    private void Awake()
    {
        m_ChangeBtn = transform.FindChild("ChangeBtn").gameObject;
        UIEventListener.Get(transform.FindChild("GetBtn").gameObject).onClick = GetEvent;
        UIEventListener.Get(m_ChangeBtn).onClick = ChangeEvent;
        m_HasFlag = transform.FindChild("HasFlag").GetComponent<UISprite>();
        m_ItemData = transform.FindChild("UI_ParReItem").GetComponent<RewardItemScript>();
    }

    /// <summary>
    /// 设置夺宝物品信息
    /// </summary>
    /// <param name="nInfo">N info.</param>
    public void SetData(BackpackDataMsg nInfo)
    {
        // State 0 hides the flag and states 1 and 2 choose its sprite. Any other nonzero state
        // shows the flag with whatever sprite it had last.
        bool isHas = nInfo.state == 0 ? false : true;
        m_HasFlag.gameObject.SetActive(isHas);
        if (isHas)
        {
            if (nInfo.state == 1)
            {
                m_HasFlag.spriteName = "hasGet";
            }
            else if (nInfo.state == 2)
            {
                m_HasFlag.spriteName = "haseChange";
            }
        }
        m_RewardItem.id = nInfo.awardId;
        m_RewardItem.type = (RewardType)nInfo.awardType;
        m_RewardItem.itemNum = nInfo.awardNum;
        m_ItemData.Init(m_RewardItem, false);
        id = nInfo.id;
        m_State = nInfo.state;
        // Read after Init so the ticket count belongs to the item just shown; the exchange button
        // is hidden when the count is 0.
        m_Ticket = m_ItemData.GetTicket();
        m_ChangeBtn.SetActive(m_Ticket == 0 ? false : true);
    }

    /// <summary>
    /// 领取物品事件
    /// </summary>
    /// <param name="obj">Object.</param>
    private void GetEvent(GameObject obj)
    {
        TcpSend.ReqBackpackOneMsg(id, 1, 2);
        Debug.Log("领取");
    }

    /// <summary>
    /// 兑换物品事件
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ChangeEvent(GameObject obj)
    {
        // Nothing is sent here. The exchange request goes out only after the player confirms in
        // CompareReward's panel.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_IndeianCompare), 1, id);

        Debug.Log("兑换");
    }
}
