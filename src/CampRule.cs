/*
 * Drives the camp rule panel, which switches between a preliminary and a finals reward view and,
 * within each view, among three battlefields. Awake caches child widgets and wires the tab, close
 * and battlefield buttons. The tab handlers reset the view to battlefield 1, and ChooseBattleRule
 * maps a button name to battlefield 1, 2 or 3. m_IsIntegra decides whether a battlefield choice
 * fills preliminary rewards through SetPreAward or finals rewards through SetFinalsAward. Both
 * methods read the same reward table, keyed by id / 1000 and filtered by reward_type. SetRuleColor
 * is public and uses the widgets cached in Awake, so it must run after Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CampRule : MonoBehaviour
{
    private GameObject m_Close;

    private UISprite m_PreBtn;
    private UISprite m_FinalsBtn;
    private GameObject m_FinalsUI;
    private GameObject m_PreUI;
    
    /// <summary>
    /// Pooled preliminary reward rows. The list only grows; rows beyond the current battlefield's
    /// count are hidden rather than released.
    /// </summary>
    private List<CampIntegralAwardItem> m_IntegralawardList = new List<CampIntegralAwardItem>(); 

    private UITable m_IntegraTable;
    /// <summary>
    /// Shows the type 1 reward of the selected battlefield together with content text 1610.
    /// </summary>
    private CampIntegralAwardItem mCampNextIntegralAwardItem;

    /// <summary>
    /// Three finals rank slots, filled in Awake from the children named 0, 1 and 2.
    /// </summary>
    private List<CampFinalsAwardItem> m_CampFinalsAwardList = new List<CampFinalsAwardItem>(); 

    private CampFinalsAwardItem m_Particp;

    private UISprite m_BttaleSBtn;
    private UISprite m_AlxBtn;
    private UISprite m_AucklandBtn;

    /// <summary>
    /// True while the preliminary view is shown; it decides which award method a battlefield click
    /// calls.
    /// </summary>
    private bool m_IsIntegra;

    /// <summary>
    /// Name of the last clicked battlefield button. ChooseBattleRule ignores a click whose name
    /// matches it, and the tab handlers reset it to null so that the next battlefield click always
    /// reloads.
    /// </summary>
    private string m_HaseChooseBattle = "null";

    /// <summary>
    /// Reward slot inside the rule text list, filled by type 2 rewards in both views.
    /// </summary>
    private CampIntegralAwardItem mFinalpersAward;
    private UIScrollView m_ScrollView;
    /// <summary>
    /// Scratch buffer of type 4 templates, cleared at the start of each SetPreAward call.
    /// </summary>
    List<T_base_battlefield_reward_Template> mTempList = new List<T_base_battlefield_reward_Template>();


    void Awake()
    {
        m_Close = transform.FindChild("Close").gameObject;
        m_PreBtn = transform.FindChild("PreBtn").GetComponent<UISprite>();
        m_FinalsBtn = transform.FindChild("FinalsBtn").GetComponent<UISprite>();
        m_PreUI = transform.FindChild("Preliminaries").gameObject;
        m_FinalsUI = transform.FindChild("Finals").gameObject;
        m_IntegraTable = m_PreUI.transform.FindChild("PromotedInfo/IntegralAward/Table").GetComponent<UITable>();

        mCampNextIntegralAwardItem = transform.FindChild("Preliminaries/PromotedInfo/NextProInfo").GetComponent<CampIntegralAwardItem>();

        m_BttaleSBtn = transform.FindChild("BtnList/BttaleSBtn").GetComponent<UISprite>();
        m_AlxBtn = transform.FindChild("BtnList/AlxBtn").GetComponent<UISprite>();
        m_AucklandBtn = transform.FindChild("BtnList/AucklandBtn").GetComponent<UISprite>();

        mFinalpersAward = transform.FindChild("RuleDesc/ScrollView/List/5/UI_CampIntegralAwardItem").GetComponent<CampIntegralAwardItem>();
        m_ScrollView = transform.FindChild("RuleDesc/ScrollView").GetComponent<UIScrollView>();

        m_IntegralawardList.Clear();
       
        UIEventListener.Get(m_PreBtn.gameObject).onClick = ShowPreRule;
        UIEventListener.Get(m_FinalsBtn.gameObject).onClick = ShowFinalsRule;
        UIEventListener.Get(m_Close).onClick = CloseRuleUI;

        UIEventListener.Get(m_BttaleSBtn.gameObject).onClick = ChooseBattleRule;
        UIEventListener.Get(m_AlxBtn.gameObject).onClick = ChooseBattleRule;
        UIEventListener.Get(m_AucklandBtn.gameObject).onClick = ChooseBattleRule;

        // The finals slots are children named 0 to 2 under FinalsAward/Table, so the list order
        // matches their names.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = m_FinalsUI.transform.FindChild("FinalsAward/Table/" + i.ToString()).gameObject;
            m_CampFinalsAwardList.Add(obj.GetComponent<CampFinalsAwardItem>());
            obj = null;
        }
        m_Particp = m_FinalsUI.transform.FindChild("ParticipationAward").GetComponent<CampFinalsAwardItem>();
    }

    /// <summary>
    /// 设置界面显示初始化
    /// </summary>
    public void SetRuleColor(bool flag)
    {
        // A true flag highlights the preliminary tab and shows its content; a false flag does the
        // same for finals.
        m_PreBtn.spriteName = flag ? "common_blue_btn2" : "common_forget_back";
        m_FinalsBtn.spriteName = (!flag) ? "common_blue_btn2" : "common_forget_back";
        m_PreUI.SetActive(flag);
        m_FinalsUI.SetActive(!flag);

        m_IsIntegra = true;
        // Only the preliminary view is loaded here; ShowFinalsRule loads the finals content itself
        // after calling this method.
        if (flag)
        {
            m_HaseChooseBattle = null;
            SetPreAward(1);
            SetBattleBtnColor(m_BttaleSBtn.gameObject.name);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void CloseRuleUI(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示预赛界面
    /// </summary>
    private void ShowPreRule(GameObject obj)
    {
        // Lands on battlefield 1 with its button highlighted.
        SetRuleColor(true);
        m_IsIntegra = true;
        m_HaseChooseBattle = null;
        SetPreAward(1);
        SetBattleBtnColor(m_BttaleSBtn.gameObject.name);

    }

    /// <summary>
    /// 显示决赛界面
    /// </summary>
    private void ShowFinalsRule(GameObject obj)
    {
        SetRuleColor(false);
        // This is set after SetRuleColor, which sets m_IsIntegra to true, so the finals mode holds
        // for later battlefield clicks.
        m_IsIntegra = false;
        m_HaseChooseBattle = null;
        SetFinalsAward(1);
        SetBattleBtnColor(m_BttaleSBtn.gameObject.name);
    }

    /// <summary>
    /// 选择界面奖励
    /// </summary>
    /// <param name="id"></param>
    void SetPreAward(int id)
    {
        mTempList.Clear();
        // A template belongs to battlefield id when its id, divided by 1000 with integer division,
        // equals id; for example, id 2015 gives 2. Type 4 templates go to the row list, type 1 to
        // the next-promotion item and type 2 to the rule text slot. When several templates share
        // type 1 or type 2, the last one enumerated wins.
        foreach (KeyValuePair<int, T_base_battlefield_reward_Template> item in XMLManager.baseBattleFieldReward.DataSet)
        {
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 4)
                {
                    mTempList.Add(item.Value);
                }
            }
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 1)
                {
                    mCampNextIntegralAwardItem.InitAwardData(item.Value.currency_reward, item.Value.item_reward, XMLManager.GetContentDSTplt(1610), true);
                }
            }
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 2)
                {
                    mFinalpersAward.InitAwardData(item.Value.currency_reward, item.Value.item_reward, null, false);
                }
            }
        }

        // Every pooled row is hidden first, so rows left over from a battlefield with more entries
        // stay hidden.
        for (int i = 0; i < m_IntegralawardList.Count; i++)
        {
            m_IntegralawardList[i].gameObject.SetActive(false);
        }

        // Pooled rows are reused before new ones are taken. For example, with 3 pooled rows and 5
        // templates, rows 0 to 2 are refilled, and two rows come from the pool and are appended.
        for (int j = 0; j < mTempList.Count; j++)
        {
            if (j < m_IntegralawardList.Count)
            {
                m_IntegralawardList[j].gameObject.SetActive(true);
                m_IntegralawardList[j].InitAwardData(mTempList[j].currency_reward, mTempList[j].item_reward, mTempList[j].numerical.ToString(), false);
            }
            else
            {
                GameObject item =PoolManager.instrance.GetResource("UI_CampIntegralAwardItem", m_IntegraTable.transform, -1);
                CampIntegralAwardItem itemt = item.GetComponent<CampIntegralAwardItem>();
                itemt.InitAwardData(mTempList[j].currency_reward, mTempList[j].item_reward, mTempList[j].numerical.ToString(), false);
                m_IntegralawardList.Add(itemt);
                item = null;
            }
        }

        // Asks the table to lay out its rows again after rows were shown, hidden or added.
        m_IntegraTable.repositionNow = true;

    }

    /// <summary>
    /// 选择界面奖励
    /// </summary>
    /// <param name="id"></param>
    void SetFinalsAward(int id)
    {
        // Next finals slot to fill; type 5 templates take the slots in the order the data set
        // yields them.
        int index = 0;
        foreach (KeyValuePair<int, T_base_battlefield_reward_Template> item in XMLManager.baseBattleFieldReward.DataSet)
        {
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 5)
                {
                    m_CampFinalsAwardList[index].InitAwardData(item.Value.currency_reward, item.Value.item_reward);
                    index++;
                }
            }
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 3)
                {
                    m_Particp.InitAwardData(item.Value.currency_reward, item.Value.item_reward);
                }
            }
            if (item.Value.id / 1000 == id)
            {
                if (item.Value.reward_type == 2)
                {
                    mFinalpersAward.InitAwardData(item.Value.currency_reward, item.Value.item_reward, null, false);
                }
            }
        }
    }

    /// <summary>
    /// 选择相应的战场
    /// </summary>
    /// <param name="obj"></param>
    private void ChooseBattleRule(GameObject obj)
    {
        // A repeated click on the current battlefield does nothing, and the scroll reset is
        // skipped as well.
        if (obj.gameObject.name == m_HaseChooseBattle)
            return;

        m_HaseChooseBattle = obj.gameObject.name;
        SetBattleBtnColor(obj.gameObject.name);

        // Button names map to battlefields: BttaleSBtn is 1, AlxBtn is 2 and AucklandBtn is 3. Any
        // other name loads nothing but still resets the scroll view.
        switch (m_HaseChooseBattle)
        {
            case "BttaleSBtn":
                if (m_IsIntegra)
                {
                    SetPreAward(1);
                }
                else
                {
                    SetFinalsAward(1);
                }
                break;
            case "AlxBtn":
                if (m_IsIntegra)
                {
                    SetPreAward(2);
                }
                else
                {
                    SetFinalsAward(2);
                }
                break;
            case "AucklandBtn":
                if (m_IsIntegra)
                {
                    SetPreAward(3);
                }
                else
                {
                    SetFinalsAward(3);
                }
                break;
            default:
                break;
        }

        // Scrolls the rule text back to its start after the content has changed.
        m_ScrollView.ResetPosition();

    }

    /// <summary>
    /// 设置战场按钮色
    /// </summary>
    /// <param name="btnName"></param>
    private void SetBattleBtnColor(string btnName)
    {
        // All three buttons get the unselected sprite first, so only the matching one ends up
        // highlighted; an unknown name leaves none of them highlighted.
        m_BttaleSBtn.spriteName = "common_forget_back";
        m_AlxBtn.spriteName = "common_forget_back";
        m_AucklandBtn.spriteName = "common_forget_back";

        switch (btnName)
        {
            case "BttaleSBtn":
                m_BttaleSBtn.spriteName = "common_forget_back2";
                break;
            case "AlxBtn":
                m_AlxBtn.spriteName = "common_forget_back2";
                break;
            case "AucklandBtn":
                m_AucklandBtn.spriteName = "common_forget_back2";
                break;
            
            default:
                break;
        }
    }
}
