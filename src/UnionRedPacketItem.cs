/*
 * Shows one row of a guild red-packet list and turns its button into a claim request or an info
 * request. Init stores the packet id and state from the message, and DoClickButton later uses them
 * to choose which TcpSend request to send.
 */
using UnityEngine;
using selvavel.proto.message;

public class UnionRedPacketItem : MonoBehaviour
{
    UILabel m_rpNameLab;
    UILabel m_playerNameLab;
    UILabel m_numLab;
    UISprite m_buttonSpr;

    UILabel m_btnLab;

    UISprite m_bg;

    public int m_id;
    int m_state;
    void Awake()
    {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_rpNameLab = transform.FindChild("RPName").GetComponent<UILabel>();
        m_playerNameLab = transform.FindChild("PlayerName").GetComponent<UILabel>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_buttonSpr = transform.FindChild("Button").GetComponent<UISprite>();

        m_btnLab = m_buttonSpr.transform.FindChild("Label").GetComponent<UILabel>();
        UIEventListener.Get(m_buttonSpr.gameObject).onClick = DoClickButton;
    }

    public void Init(int index,GangEnvelopeInfoMsg info)
    {
        // Row parity alternates the backdrop: indexes 0, 2 and 4 use the first sprite, 1, 3 and 5
        // the second.
        m_bg.spriteName = index % 2 == 0 ? "union_black_bg" : "union_black_bg2";
        m_id = info.id;
        m_state = info.state;
        ComTool.SetReplaceLabel(m_rpNameLab, 1316, info.charge);
        m_playerNameLab.text = info.sender;
        // Shows the count as num over total, so num 3 and total 10 read "3/10".
        m_numLab.text = info.num + "/" + info.total;
        // State 1 is the only claimable case; every other state gets the green button and sends an
        // info request on click.
        if (m_state == 1)
        {
            m_buttonSpr.spriteName = "common_blue_btn2";
            ComTool.SetLabel(m_btnLab, 771);
        }
        else
        {
            m_buttonSpr.spriteName = "common_green_btn";
            ComTool.SetLabel(m_btnLab, 1317);
        }
    }

    void DoClickButton(GameObject obj)
    {
        if (m_state == 1)
        {
            //领取奖励
            TcpSend.ReqGangEnvelopeAward(m_id);
        }
        else
        {
            TcpSend.ReqGangEnvelopeInfo(m_id);
        }
    }
}
