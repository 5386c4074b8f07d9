/*
 * Shows a lifetime membership panel with three tiers and picks one of four display states from the
 * player's VIP level. InitPage parses GameManager.uInfo.lifeMember into rows of strings: row i
 * gives tier i's VIP level at [0], the text shown as the level at [1] and a diamond amount at [2].
 * The player's vipLv is tested against the tiers' VIP levels in order to choose a state. Each
 * state sets which widgets are visible, shows how much more recharge the next tier needs, and may
 * add gift totals from uInfo.firstGift and uInfo.seasonGift. The button opens the recharge panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 终生会员
/// </summary>
public class LifeMember : View
{
    //图标
    private GameObject m_icon;
    //当前等级
    private UILabel m_lv;
    //当前等级描述
    private UILabel m_lvDesc;
    //没充值显示
    private GameObject m_nocharge;
    //钻石按钮
    private UISprite m_enjoyBtn;
    //已经是最高等级显示
    private GameObject m_max;
    //已开启显示
    private UISprite m_on;
    //相关每日赠送钻石
    private GameObject m_Tip1;
    private GameObject m_Tip2;
    private GameObject m_Tip3;
    private UILabel m_Tip1Value;
    private UILabel m_Tip2Value;
    private UILabel m_Tip3Value;
    //文字显示
    private UILabel m_mainTip1;
    private UILabel m_mainTip2;
    private UILabel m_mainTip3;
    private UILabel m_mainTip4;

    //钻石数组
    private List<UILabel> m_diamondList = new List<UILabel>();
    //vip等级
    private List<UILabel> m_vipLvList = new List<UILabel>();

    private void Awake()
    {
        // Tier columns are children named "1" to "3", so list index 0 maps to child "1"; both
        // lists end up with three entries.
        for(int i = 1; i <= 3;i++)
        {
            m_diamondList.Add(transform.FindChild(i.ToString()+"/GameObject/diamond").GetComponent<UILabel>());
            m_vipLvList.Add(transform.FindChild(i.ToString()+"/lv").GetComponent<UILabel>());
        }

        //UI
        m_icon = transform.FindChild("Icon").gameObject;
        m_lv = transform.FindChild("level").GetComponent<UILabel>();
        m_lvDesc = transform.FindChild("levelDesc").GetComponent<UILabel>();
        m_nocharge = transform.FindChild("notCharge").gameObject;
        m_enjoyBtn = transform.FindChild("EnjoyBtn").GetComponent<UISprite>();
        m_max = transform.FindChild("Max").gameObject;
        m_on = transform.FindChild("On").GetComponent<UISprite>();

        m_Tip1 = transform.FindChild("Tip1").gameObject;
        m_Tip2 = transform.FindChild("Tip2").gameObject;
        m_Tip3 = transform.FindChild("Tip3").gameObject;

        m_Tip1Value = transform.FindChild("Tip1/Value").GetComponent<UILabel>();
        m_Tip2Value = transform.FindChild("Tip2/Value").GetComponent<UILabel>();
        m_Tip3Value = transform.FindChild("Tip3/Value").GetComponent<UILabel>();

        m_mainTip1 = transform.FindChild("MainDesc1").GetComponent<UILabel>();
        m_mainTip2 = transform.FindChild("MainDesc2").GetComponent<UILabel>();
        m_mainTip3 = transform.FindChild("MainDesc3").GetComponent<UILabel>();
        m_mainTip4 = transform.FindChild("MainDesc4").GetComponent<UILabel>();

        UIEventListener.Get(m_enjoyBtn.gameObject).onClick = Recharge;
    }

    //初始化界面
    public override void InitPage()
    {
        //读取配置记录
        List<List<string>> tem = MyTool.GetXmlSecondaryChildToString(GameManager.uInfo.lifeMember);
        //vip读取
        for(int i = 0;i < m_diamondList.Count;i++)
        {
            // The loop runs over the three tier columns, so the config must give at least three
            // rows, each with at least three fields. A row such as ["3", "x", "100"] shows "100"
            // and "VIP3".
            m_diamondList[i].text = tem[i][2];
            m_vipLvList[i].text = "VIP" + tem[i][0];
        }
        //判断当前vip等级
        if(GameManager.uInfo.vipLv < int.Parse(tem[0][0]))
        {
            // Reached when vipLv is below tier 0's VIP level: the level display is hidden and the
            // not-charged view and Tip1 are shown.
            m_icon.transform.gameObject.SetActive(false);
            m_lv.transform.gameObject.SetActive(false);
            m_lvDesc.transform.gameObject.SetActive(false);
            m_nocharge.SetActive(true);
            m_on.transform.gameObject.SetActive(false);
            m_max.SetActive(false);
            m_Tip1.SetActive(true);
            m_Tip2.SetActive(false);
            m_Tip3.SetActive(false);

            m_mainTip1.transform.gameObject.SetActive(true);
            m_mainTip2.transform.gameObject.SetActive(true);
            m_mainTip3.transform.gameObject.SetActive(true);
            m_mainTip4.transform.gameObject.SetActive(true);
            m_enjoyBtn.transform.gameObject.SetActive(true);



            // Remaining recharge is the tier's need_diamond minus uInfo.recharge; for example 1000
            // − 300 shows 700 through text 1909.
            int tem2 = XMLManager.GetBaseVipDSTplt(int.Parse(tem[0][0])).need_diamond - GameManager.uInfo.recharge;
            ComTool.SetReplaceLabel(m_mainTip1, 1909,tem2);
            m_mainTip2.text = "VIP" + int.Parse(tem[0][0]);
            ComTool.SetReplaceLabel(m_mainTip3, 1911);

            //计算
            List<List<int>> tem3 = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
            // Tip1's total is the ConstanceKey.COMMEN_ONE field of firstGift's last row plus tier
            // 0's diamond amount; an empty firstGift list would make this index −1 and throw.
            int tem4 = tem3[tem3.Count - 1][ConstanceKey.COMMEN_ONE] + int.Parse(tem[0][2]);
            m_Tip1Value.text = tem4.ToString();
        }
        else if(GameManager.uInfo.vipLv < int.Parse(tem[1][0]))
        {
            // Reached when vipLv is at least tier 0's VIP level but below tier 1's: tier 0's text
            // is shown as the current level and tier 1 is the next target.
            m_icon.transform.gameObject.SetActive(true);
            m_lv.transform.gameObject.SetActive(true);
            m_lvDesc.transform.gameObject.SetActive(true);
            m_nocharge.SetActive(false);
            m_on.transform.gameObject.SetActive(true);
            m_max.SetActive(false);
            m_Tip1.SetActive(false);
            m_Tip2.SetActive(false);
            m_Tip3.SetActive(false);

            m_mainTip1.transform.gameObject.SetActive(true);
            m_mainTip2.transform.gameObject.SetActive(true);
            m_mainTip3.transform.gameObject.SetActive(true);
            m_mainTip4.transform.gameObject.SetActive(true);
            m_enjoyBtn.transform.gameObject.SetActive(true);

            m_lv.text = tem[0][1];
            ComTool.SetReplaceLabel(m_lvDesc, 1915);
            m_lvDesc.color = new Color(255, 0, 255);

            //计算
            int tem4 = XMLManager.GetBaseVipDSTplt(int.Parse(tem[1][0])).need_diamond - GameManager.uInfo.recharge;
            ComTool.SetReplaceLabel(m_mainTip1, 1909, tem4);
            m_mainTip2.text = "VIP" + int.Parse(tem[1][0]);
            ComTool.SetReplaceLabel(m_mainTip3, 1910, tem[1][1], 150);

            // Tier 0's VIP label is replaced by content text 1934 once the player has reached that
            // tier.
            ComTool.SetReplaceLabel(m_vipLvList[0], 1934);
            
        }
        else if(GameManager.uInfo.vipLv < int.Parse(tem[2][0]))
        {
            // Reached when vipLv lies from tier 1's VIP level up to just below tier 2's.
            m_icon.transform.gameObject.SetActive(true);
            m_lv.transform.gameObject.SetActive(true);
            m_lvDesc.transform.gameObject.SetActive(true);
            m_nocharge.SetActive(false);
            m_on.transform.gameObject.SetActive(true);
            m_max.SetActive(false);

            m_mainTip1.transform.gameObject.SetActive(true);
            m_mainTip2.transform.gameObject.SetActive(true);
            m_mainTip3.transform.gameObject.SetActive(true);
            m_mainTip4.transform.gameObject.SetActive(true);
            m_enjoyBtn.transform.gameObject.SetActive(true);

            // A positive seasonDay hides all three tips; otherwise overplusDay chooses between
            // Tip3 and Tip2.
            if (GameManager.uInfo.seasonDay>0)
            {
                m_Tip1.SetActive(false);
                m_Tip2.SetActive(false);
                m_Tip3.SetActive(false);
            }
            else
            {
                List<List<int>> tem5 = MyTool.GetXmlSecondaryChild(GameManager.uInfo.seasonGift);
                int tem9 = tem5.Count;

                List<List<int>> tem6 = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
                int tem10 = tem6.Count;

                if (GameManager.uInfo.overplusDay > 0)//首充ok
                {
                    m_Tip1.SetActive(false);
                    m_Tip2.SetActive(false);
                    m_Tip3.SetActive(true);
                    // Tip3 adds the last seasonGift row's COMMEN_ONE field to tier 2's diamond
                    // amount.
                    int tem8 = tem5[tem9 - 1][ConstanceKey.COMMEN_ONE]  + int.Parse(tem[2][2]);
                    m_Tip3Value.text = tem8.ToString();
                }
                else
                {
                    m_Tip1.SetActive(false); 
                    m_Tip2.SetActive(true);
                    m_Tip3.SetActive(false);
                    //计算
                    int tem8 = tem5[tem9 - 1][ConstanceKey.COMMEN_ONE] + tem6[tem10 - 1][ConstanceKey.COMMEN_ONE] + int.Parse(tem[2][2]);
                    m_Tip2Value.text = tem8.ToString();
                }
            }

            m_lv.text = tem[1][1];
            ComTool.SetReplaceLabel(m_lvDesc, 1916);
            m_lvDesc.color = Color.red;

            //计算
            int tem7 = XMLManager.GetBaseVipDSTplt(int.Parse(tem[2][0])).need_diamond - GameManager.uInfo.recharge;
            ComTool.SetReplaceLabel(m_mainTip1,1909,tem7);
            m_mainTip2.text = "VIP" + int.Parse(tem[2][0]);
            ComTool.SetReplaceLabel(m_mainTip3, 1910, tem[2][1],200);

            // Tier 0's label now uses text 1933 and tier 1's uses 1934.
            ComTool.SetReplaceLabel(m_vipLvList[0], 1933);
            ComTool.SetReplaceLabel(m_vipLvList[1], 1934);
        }
        else if(GameManager.uInfo.vipLv >= int.Parse(tem[2][ConstanceKey.COMMEN_ZERO]))
        {
            // Top state: the max marker is shown and the main texts and recharge button are
            // hidden, since no next tier exists.
            m_icon.transform.gameObject.SetActive(true);
            m_lv.transform.gameObject.SetActive(true);
            m_lvDesc.transform.gameObject.SetActive(true);
            m_nocharge.SetActive(false);
            m_on.transform.gameObject.SetActive(true);
            m_max.SetActive(true);
            m_Tip1.SetActive(false);
            m_Tip2.SetActive(false);
            m_Tip3.SetActive(false);

            m_mainTip1.transform.gameObject.SetActive(false);
            m_mainTip2.transform.gameObject.SetActive(false);
            m_mainTip3.transform.gameObject.SetActive(false);
            m_mainTip4.transform.gameObject.SetActive(false);
            m_enjoyBtn.transform.gameObject.SetActive(false);

            m_lv.text = tem[2][1];
            ComTool.SetReplaceLabel(m_lvDesc,1917);
            m_lvDesc.color = new Color(255, 215, 0);

            // Tiers 0 and 1 use text 1933 and tier 2 uses 1934.
            ComTool.SetReplaceLabel(m_vipLvList[0], 1933);
            ComTool.SetReplaceLabel(m_vipLvList[1], 1933);
            ComTool.SetReplaceLabel(m_vipLvList[2], 1934);
        }
    }

    private void Recharge(GameObject go)
    {
        // Opens the recharge panel and, when the panel now in m_lastPanel has a RechargeView, sets
        // its entry target to ConstanceKey.COMMEN_ZERO, the same steps as the Recharge case in
        // HalfPriceItem.ChangeUI.
        UIManager.instance.SetState(UIState.UI_RechargePanel);
        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
        {
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(ConstanceKey.COMMEN_ZERO);
        }
    }
}
