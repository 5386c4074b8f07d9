using System;
using UnityEngine;

/// <summary>
/// Tip at the bottom of the team dungeon screen that buys more entries: it shows how many have
/// been bought, buys one (TcpSend.ReqTeamRoomBuy) and closes through Action_BuyTimesPanelClose.
/// </summary>
public class BuyFBTimsView : MonoBehaviour
{
    private UILabel m_buyNumLab;

    void Awake()
    {
        m_buyNumLab = transform.FindChild("BuyNum").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("BuyBtn").gameObject).onClick = DoBuy;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoClose;
    }

    public void setData()
    {
        m_buyNumLab.text = GameManager.teamInfo.buyNum.ToString();
    }

    private void DoBuy(GameObject obj)
    {
        TcpSend.ReqTeamRoomBuy(1);
        DoClose(obj);
    }

    private void DoClose(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BuyTimesPanelClose));
    }
}
