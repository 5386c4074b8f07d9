/*
 * Makes one selectable avatar tile in a head-picture panel. Init stores the picture data and the
 * owning panel, and a click either requests the avatar change or, when the player's VIP level is
 * too low, offers the recharge screen. A successful change and a confirmed recharge both recycle
 * the owning panel to the pool.
 */
using UnityEngine;

public class HallHeadIcon : MonoBehaviour
{
    private T_base_head_img_Template headInfo;
    private GameObject HeadPanel;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = SelectHeadIcon;
    }
    
    public void Init(T_base_head_img_Template head, GameObject changPanel)
    {
        this.HeadPanel = changPanel;
        this.headInfo = head;
        GetComponent<UISprite>().spriteName = headInfo.pic;
        // Only tiles with a VIP requirement get their label set; level 0 leaves the label as it
        // is.
        if (head.vip != 0)
        {
            transform.FindChild("Label").GetComponent<UILabel>().text = "VIP" + head.vip.ToString();
        }
    }

	void SelectHeadIcon(GameObject obj)
    {
        // The chosen name is recorded before the VIP check, so it is set even when the change is
        // refused.
        UIManager.instance.selectHeadIconName = headInfo.pic;
        if (GameManager.uInfo.vipLv >= headInfo.vip)
        {
            TcpSend.RequestUpdateHeadIcon(headInfo.vip,headInfo.pic);
            PoolManager.instrance.RecycleResource(HeadPanel,false);
        }
        else
        {
            UIManager.instance.ShowButtonTips(
                string.Format(XMLManager.GetContentDSTplt(716), headInfo.vip),
                ShowRecharge,
                string.Empty,
                string.Empty,
                string.Empty,
                true
                );
        }     
    }

    /// <summary>
    /// Runs only if the player confirms the tip. It closes the picker, detail view and mask before
    /// switching to recharge with entry target 0.
    /// </summary>
    void ShowRecharge()
    {
        PoolManager.instrance.RecycleResource(HeadPanel, false);
        UIManager.instance.hallView.m_detail.SetActive(false);
        UIManager.instance.hallView.CloseMask();
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
        }
    }
}
