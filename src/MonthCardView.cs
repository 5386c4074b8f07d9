/*
 * Fills a two-card purchase panel each time it is enabled, using the app charge list and the
 * player's gift and day counts, and sends both cards' buy buttons to the recharge panel. Awake
 * caches every label once, so OnEnable can refresh the text on every show without searching the
 * hierarchy again.
 */
using UnityEngine;
using System.Collections.Generic;


//月卡季卡购买界面
public class MonthCardView : View
{

    //月卡购买价格
    UILabel m_monthCardPrice;

    //月卡间隔时间显示
    UILabel m_monthTimeDesp;

    //月卡相关说明
    UILabel m_monthDayDesp;

    //月卡钻石数
    UILabel m_monthDiamond;

    //月卡的名称
    UILabel m_monthNameLab;

    //季卡购买价格
    UILabel m_seasonCardPrice;

    //季卡购买相差天数
    UILabel m_seasonTimeDesp;

    //季卡描述
    UILabel m_seasonDayDesp;

    //季卡钻石数
    UILabel m_seasonDiamond;

    //季卡的名称
    UILabel m_seasonNameLab;

    void Awake()
    {
        // Each card needs fixed Price, MonthTime, Desp and Name children. The diamond label is
        // found under Desp, not directly under the card.
        m_monthCardPrice = transform.FindChild("MonthCard/Price").GetComponent<UILabel>();
        m_monthTimeDesp = transform.FindChild("MonthCard/MonthTime").GetComponent<UILabel>();
        m_monthDayDesp = transform.FindChild("MonthCard/Desp").GetComponent<UILabel>();
        m_monthDiamond = m_monthDayDesp.transform.FindChild("Diamond").GetComponent<UILabel>();
        m_monthNameLab = transform.FindChild("MonthCard/Name").GetComponent<UILabel>();

        m_seasonCardPrice = transform.FindChild("SeasonCard/Price").GetComponent<UILabel>();
        m_seasonTimeDesp = transform.FindChild("SeasonCard/MonthTime").GetComponent<UILabel>();
        m_seasonDayDesp = transform.FindChild("SeasonCard/Desp").GetComponent<UILabel>();
        m_seasonDiamond = m_seasonDayDesp.transform.FindChild("Diamond").GetComponent<UILabel>();
        m_seasonNameLab = transform.FindChild("SeasonCard/Name").GetComponent<UILabel>();

        // 月卡购买逻辑
        UIEventListener.Get(transform.FindChild("MonthCard/Button").gameObject).onClick = ShowRechargeUI;

        //季卡购买逻辑
        UIEventListener.Get(transform.FindChild("SeasonCard/Button").gameObject).onClick = ShowRechargeUI;

    }

    void OnEnable()
    {

        // initNum counts matched entries so the loop can stop after two. It counts matches, not
        // distinct cards, so two entries of the same kind would also end the loop.
        int initNum = 0;
        for (int i = 0; i < GameManager.instrance.appChargeList.Count; i++)
        {
            // The last two digits of the charge id pick the card. An id such as 300 gives 300 %
            // 100 = 0 and fills the month card, 199 gives 99 and fills the season card, and other
            // ids are skipped.
            if (GameManager.instrance.appChargeList[i].id % 100 == 0)
            {
                List<List<int>> allGiftData = MyTool.GetXmlSecondaryChild(GameManager.uInfo.firstGift);
                m_monthCardPrice.text = XMLManager.GetContentDSTplt(6124) + GameManager.instrance.appChargeList[i].price;
                // The remaining-days text is shown only while days remain. At zero or below the
                // label is blanked, so text from an earlier show does not linger.
                if (GameManager.uInfo.overplusDay > 0)
                {
                    ComTool.SetReplaceLabel(m_monthTimeDesp, 1164, GameManager.uInfo.overplusDay);
                }
                else
                {
                    m_monthTimeDesp.text = string.Empty;
                }

                m_monthNameLab.text = GameManager.instrance.appChargeList[i].name;
                // Only the last inner list of the parsed gift data is used. Its first value goes
                // into template 1432 and its second into the diamond label, so that list needs at
                // least two values.
                ComTool.SetReplaceLabel(m_monthDayDesp, 1432, allGiftData[allGiftData.Count - 1][0]);
                m_monthDiamond.text = allGiftData[allGiftData.Count - 1][1].ToString();

                initNum++;
            }
            else if (GameManager.instrance.appChargeList[i].id % 100 == 99)
            {

                List<List<int>> allGiftData = MyTool.GetXmlSecondaryChild(GameManager.uInfo.seasonGift);
                m_seasonCardPrice.text = XMLManager.GetContentDSTplt(6125) + GameManager.instrance.appChargeList[i].price;

                if (GameManager.uInfo.seasonDay > 0)
                {
                    ComTool.SetReplaceLabel(m_seasonTimeDesp, 1164, GameManager.uInfo.seasonDay);
                }
                else
                {
                    m_seasonTimeDesp.text = string.Empty;
                }

                m_seasonNameLab.text = GameManager.instrance.appChargeList[i].name;
                ComTool.SetReplaceLabel(m_seasonDayDesp, 1432, allGiftData[allGiftData.Count - 1][0] );
                m_seasonDiamond.text = allGiftData[allGiftData.Count - 1][1].ToString();
                initNum++;
            }

            if (initNum == 2)
            {
                break;
            }
        }
    }

    /// <summary>
    /// 显示充值界面,和跳转到月卡
    /// </summary>
    /// <param name="obj"></param>
    void ShowRechargeUI(GameObject obj)
    {

        // The panel is read from m_lastPanel right after SetState. If it has no RechargeView, no
        // entry target is set. Both cards pass target 0, so both lead to the same entry.
        UIManager.instance.SetState(UIState.UI_RechargePanel, false);

        RechargeView rView = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();

        //进行界面的调转
        if (rView)
        {
            rView.SetEnterTaget(0);
        }
    }


}
