/*
 * Shows a soul-mark reward entry with a tip label and a claim button, and sends a claim request to
 * the server when the button is clicked. SetData stores the amount, the diamond cost and the
 * multiple, fills the reward widget, picks texts by whether the multiple is zero, and tints the
 * button white or black by eligibility. GetSoulEvent re-checks those conditions against the
 * current GameManager.uInfo and shows a fly text on failure. Awake must run before SetData, since
 * it looks up the child widgets SetData writes to.
 */
using UnityEngine;

public class GetSoulPowerItem : UnityEngine.MonoBehaviour {
    UILabel m_BtnLabel;

    UILabel m_TipLabel;

    RewardItemScript m_ItemScipt;

    UISprite m_GetBtn;

    /// <summary>
    /// Zero selects the free claim; any other value is a paid claim that must not exceed the VIP
    /// level's get_multiple.
    /// </summary>
    int m_Multiple;

    /// <summary>
    /// Soul amount shown and required; zero (or below, in paid mode) blocks claiming.
    /// </summary>
    int m_NeddSoul;

    int m_NeedDiamond;

    void Awake()
    {
        m_BtnLabel = transform.FindChild("GetBtn/Label").GetComponent<UILabel>();

        m_TipLabel = transform.FindChild("Tips").GetComponent<UILabel>();

        m_ItemScipt = transform.FindChild("UI_RewardItem").GetComponent<RewardItemScript>();

        m_GetBtn = transform.FindChild("GetBtn").GetComponent<UISprite>();

        // Button clicks are routed to GetSoulEvent.
        UIEventListener.Get(m_GetBtn.gameObject).onClick = GetSoulEvent;
    }

    public void SetData(int num,int diamond,int multiple) {
        m_Multiple = multiple;

        m_NeddSoul = num;

        m_NeedDiamond = diamond;
        // Builds a display-only reward entry whose count is the soul amount passed in.
        ArenRewardItem penRewardItem = new ArenRewardItem();

        penRewardItem.type = RewardType.SoulMark;

        penRewardItem.id = 80000;

        penRewardItem.itemNum = m_NeddSoul;

        penRewardItem.strName = XMLManager.GetContentDSTplt(2070);

        m_ItemScipt.Init(penRewardItem, false);

        // Free mode uses fixed texts; paid mode formats the multiple into the tip and the diamond
        // cost into the button label.
        if (m_Multiple == 0)
        { 
            m_TipLabel.text = XMLManager.GetContentDSTplt(2030);

            m_BtnLabel.text = XMLManager.GetContentDSTplt(5399);
        }
        else
        {
            m_TipLabel.text = string.Format(XMLManager.GetContentDSTplt(5405),m_Multiple);

            m_BtnLabel.text = string.Format(XMLManager.GetContentDSTplt(5404), diamond);
        }

        if (m_Multiple == 0)
        {
            // White only when not yet claimed (isGetSoul == 0) and the amount is positive, so num
            // 0 always gives black.
            m_GetBtn.color = GameManager.uInfo.isGetSoul == 0&&m_NeddSoul>0 ? Color.white : Color.black;
        }
        else
        {
            // A VIP level of 0 leaves this at 0, so every positive multiple fails the check below.
            var vipLevel = 0;

            if (GameManager.uInfo.vipLv != 0)
            {
                vipLevel = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).get_multiple;
            }

            // Example: vipLv whose get_multiple is 2 with multiple 3 gives black even with enough
            // diamonds.
            if (GameManager.uInfo.isGetSoul == 0&&GameManager.uInfo.diamond >= m_NeedDiamond && m_NeddSoul > 0 && m_Multiple <= vipLevel)
            {
                m_GetBtn.color = Color.white;
            }
            else
            {
                m_GetBtn.color = Color.black;
            }
        }
    }

    /// <summary>
    /// The tint is only visual and a black button still fires this handler, so each condition is
    /// checked again here, with the already-claimed check first.
    /// </summary>
    void GetSoulEvent(UnityEngine.GameObject obj) {
        if (GameManager.uInfo.isGetSoul != 0)
        {
            UnityEngine.Debug.Log("今天已经获取过了");

            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5409));

            return;
        }
        if (m_Multiple == 0)
        {
            if (m_NeddSoul == 0)
            {
                UnityEngine.Debug.Log("副本总星数要x星才能领取灵魂之力副本总星数要x星才能领取灵魂之力");

                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5408));

                return;
            }
            else {

                UnityEngine.Debug.Log("可以获取灵魂之力");

                // The free claim sends -1 in place of a multiple.
                TcpSend.ReqGetSoulMsg(-1);
                return;
            }
        }
        else 
        {
            // No VIP gets the same message as a multiple above the VIP limit.
            if (GameManager.uInfo.vipLv == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1007));

                return;
            }
            var vipLevel = 0;

            if (GameManager.uInfo.vipLv != 0)
            {
                vipLevel = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).get_multiple;
            }

            if (m_Multiple>vipLevel)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1007));

                return;
            }
            if (GameManager.uInfo.diamond < m_NeedDiamond)
            {
                UnityEngine.Debug.Log("钻石不足");

                // The confirm callback opens the recharge panel and, when the last panel carries a
                // RechargeView, sets its entry target to 0.
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => {
                    UIManager.instance.SetState(UIState.UI_RechargePanel,false);

                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                },string.Empty,string.Empty,string.Empty,true);

                return;
            }
            else {

                // This check runs after the diamond check, so a player short on diamonds gets the
                // recharge prompt even when the amount is zero.
                if (m_NeddSoul <= 0)
                {
                    UnityEngine.Debug.Log("副本总星数要x星才能领取灵魂之力副本总星数要x星才能领取灵魂之力");

                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5408));

                    return;
                }

                UnityEngine.Debug.Log("可以获取灵魂之力");

                // The paid claim sends the chosen multiple.
                TcpSend.ReqGetSoulMsg(m_Multiple);
                return;
            }
        }
    }
}
