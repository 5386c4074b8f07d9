/*
 * Shows the score shop: one pooled IntegralShopItem row per entry of
 * UIManager.instance.casinoAwardDataMsgList, plus the player's current score. Rows are created
 * once in Awake and InitPage fills them by index, so InitPage relies on the list holding no more
 * entries than when Awake ran. While enabled, the panel updates the score label on the
 * Action_RefreshScore notification.
 */
using UnityEngine;
using System.Collections.Generic;

//积分商店界面

public class IntegralShopView : View
{

    UITable m_table;                        //手机奖品的列表
    UILabel m_Score;                        //积分Lab
    UIScrollView m_ScoreView;               //Score界面列表
    GameObject m_Obj;                       //积分预制体

    GameObject m_AddBtn;                    //打开购买奖票界面按钮

    private void Awake()
    {
        m_Score = transform.FindChild("Anchor_top/GlorySum").gameObject.GetComponent<UILabel>();

        m_table = transform.FindChild("Anchro_bottom/IntegralShop/Table").GetComponent<UITable>();
        m_ScoreView = transform.FindChild("Anchro_bottom/IntegralShop").GetComponent<UIScrollView>();

        // Rows are only created here, not filled; their data arrives later through InitPage.
        int count = UIManager.instance.casinoAwardDataMsgList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject temp = PoolManager.instrance.GetResource("UI_IntegralShopItem", m_table.transform, LayerMask.NameToLayer("UI"));
            IntegralShopItem iss = temp.GetComponent<IntegralShopItem>();
            m_IntegralShopList.Add(iss);
        }
        m_table.repositionNow = true;

        UIEventListener.Get(transform.FindChild("Anchor_top/AddBtn").gameObject).onClick = OpenTickUI;
    }

    /// <summary>
    /// Initialised when the object is constructed, before Awake runs, so Awake can add to it even
    /// though it is declared further down.
    /// </summary>
    private List<IntegralShopItem> m_IntegralShopList = new List<IntegralShopItem>();

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshScore), FreshScoreEvent);
        // Returns the list to its starting scroll position each time the shop is shown.
        m_ScoreView.ResetPosition();
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshScore), FreshScoreEvent);
    }

    /// <summary>
    /// 进入购买彩票界面
    /// </summary>
    /// <param name="obj">Object.</param>
    private void OpenTickUI(GameObject obj)
    {
        Debug.Log("开大购买奖票界面");
        //进入钻石购买界面
        GameObject temp = PoolManager.instrance.GetResource("UI_BuyLotteryPanel", UIManager.instance.uiParent.transform, LayerMask.NameToLayer("UI"));
        temp.GetComponent<BuyLotteryScript>().InitData();
    }

    public override void InitPage()
    {
        int count = UIManager.instance.casinoAwardDataMsgList.Count;
        for (int i = 0; i < count; i++)
        {
            // Row i shows entry i.
            m_IntegralShopList[i].Init(UIManager.instance.casinoAwardDataMsgList[i]);
        }

        m_Score.text = GameManager.uInfo.score.ToString();
    }

    /// <summary>
    /// 刷新积分
    /// </summary>
    private void FreshScoreEvent(params object[] args)
    {
        m_Score.text = GameManager.uInfo.score.ToString();
    }
}
