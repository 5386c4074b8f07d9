/*
 * Shows a hero's skill rows and the player's skill-point counter. Awake takes a fixed number of
 * row items from the pool and wires the buy button. DoShow fills each row from the owned hero's
 * skills when the hero is in the hero dictionary, and from the hero template otherwise, then calls
 * CheckFull. CheckFull works out the point cap from a base plus a VIP bonus, sets the counter text
 * and toggles the restore timer and buy button. Buying goes through a confirm prompt whose
 * callback checks VIP level and diamonds before sending the request.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSkillMessage : MonoBehaviour
{

    private GameObject m_obj;

    private UILabel m_skillNum;

    private UILabel m_restoreTime;

    private Transform m_parent;

    private int m_maxSkillPoint;

    private string m_addSkillPoint;

    private GameObject m_AddSkillPointBtn;

    private List<HeroTrainSkilltem> m_skillList = new List<HeroTrainSkilltem>();

    void Awake()
    {
        m_skillNum = transform.FindChild("SkillPoint").GetComponent<UILabel>();
        m_restoreTime = transform.FindChild("NextTime").GetComponent<UILabel>();
        m_parent = transform.FindChild("SkillTable");
        m_AddSkillPointBtn = transform.FindChild("AddDynamic").gameObject;
        UIEventListener.Get(m_AddSkillPointBtn).onClick = ShowBuySkillPointUI;

        for (int i = 0; i < GlobelManager.MAX_HERO_SKILL_NUM; i++)
        {

            // Each row is named by its index and placed under SkillTable.
            m_obj = PoolManager.instrance.GetResource("UI_HeroTrainSkilltem", m_parent, LayerMask.NameToLayer("UI"));
            m_obj.name = i.ToString();
            HeroTrainSkilltem item = m_obj.GetComponent<HeroTrainSkilltem>();
            m_skillList.Add(item);

        }
    }

    private List<string> heroSkillNameList = new List<string>();
    public void DoShow(int hero_id)
    {
        HeroInfo hi = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);

        heroSkillNameList.Clear();
        if(hi != null)
        {
            int m = hi.skillList.Count;
            for (int j = 0; j < m; j++)
            {
                // Dividing a skill id by 100 gives the common skill template id, so 10101 and
                // 10102 both map to template 101. A missing template adds null, which keeps this
                // list aligned with hi.skillList.
                if (XMLManager.baseSkillcommonDS.HasTemplate(hi.skillList[j].skillId / 100))
                {
                    heroSkillNameList.Add(XMLManager.GetSkillCommonDSTplt(hi.skillList[j].skillId / 100).name);
                }
                else
                {
                    heroSkillNameList.Add(null);
                }
            }
        }

        int count = m_skillList.Count;
        for (int i = 0;i < count;i++)
        {
            int skill_id = 0;
            if(hi != null)
            {
                skill_id = hi.skillList[i].skillId;
                
            }
            else
            {
                skill_id = XMLManager.GetHeroTplt(hero_id).skill[i];
            }

            string name = XMLManager.GetSkillCommonDSTplt(skill_id / 100).name;
            // Only the third row, index 2, gets isStopNoshow set to true.
            bool  isStopNoshow = i == 2 ? true : false;
            // The name list is filled only for an owned hero. A match shows the owned skill at the
            // first position with that name, which can differ from i when two owned skills share a
            // name.
            if (heroSkillNameList.Contains(name))
            {
                int index = heroSkillNameList.IndexOf(name);
                m_skillList[i].SetInfo(hero_id,hi.skillList[index].skillId,i,isStopNoshow);
            }
            else
            {
                m_skillList[i].SetInfo(hero_id,skill_id,i ,isStopNoshow);
            }
        }
        

        // The table is repositioned after every row has been set.
        m_parent.GetComponent<UITable>().repositionNow = true;

        CheckFull();
    }

    public void SetTime(int second)
    {
        if (null != m_restoreTime)
        {
            m_restoreTime.text = "( "+MyTool.TimeFormat(second, TimeFormatType.Time_Format_TYPE_2)+" )";
        }
    }

    public void CheckFull()
    {
        // The cap is the base plus the VIP bonus parsed from the VIP row. For example, a base of
        // 20 and a bonus of "5" give 25. VIP level 0 skips the lookup entirely.
        m_maxSkillPoint = GlobelManager.MAX_SKILL_POINT;
        if (GameManager.uInfo.vipLv != 0)
        {
            T_base_vip_Template vipt = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv);
            m_addSkillPoint = XMLManager.baseVipDS.GetVipRightValue(vipt.vip_right_type, vipt.vip_right_value, VipType.vipSkillPoint);
            if (m_addSkillPoint != null)
            {
                m_maxSkillPoint += int.Parse(m_addSkillPoint);
            }
        }
        if (null != m_restoreTime)
        {
            // At or above the cap, the restore timer and the buy button are hidden.
            if (GameManager.uInfo.skillPoint >= m_maxSkillPoint)
            {
                m_restoreTime.gameObject.SetActive(false);
                m_AddSkillPointBtn.SetActive(false);
            }
            else
            {
                m_restoreTime.gameObject.SetActive(true);
                m_AddSkillPointBtn.SetActive(true);
            }

            // Above the cap, the count is wrapped in one NGUI color tag. At zero or below, it gets
            // another. Otherwise it is plain, and [-] closes the tag.
            if (GameManager.uInfo.skillPoint > 0)
            {
                if (GameManager.uInfo.skillPoint > m_maxSkillPoint)
                {
                    m_skillNum.text = "[10a4e9]"+ GameManager.uInfo.skillPoint + "[-]/" + m_maxSkillPoint;
                }
                else
                {
                    m_skillNum.text = GameManager.uInfo.skillPoint + "/" + m_maxSkillPoint;
                }
            }
            else
            {
                m_skillNum.text = "[cc0000]" + GameManager.uInfo.skillPoint + "[-]/" + m_maxSkillPoint;
            }
        }
    }

    void ShowBuySkillPointUI(GameObject obj)
    {
        // The same buySPNeedDiamond value shown in this prompt is checked again in
        // NextDelegateAction.
        string msgTip = string.Format(XMLManager.GetContentDSTplt(710), XMLManager.GetBaseConfigDSTplt("buySPNeedDiamond").config_value[0]);
        UIManager.instance.ShowButtonTips(msgTip, NextDelegateAction);
    }

    void NextDelegateAction()
    {
        // VIP level is checked before diamonds. The fly text appears right after the request is
        // sent, without waiting for a server reply.
        int openVip = XMLManager.GetBaseConfigDSTplt("buySPNeedVip").config_value[0];
        if (GameManager.uInfo.vipLv >= openVip)
        {
            if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buySPNeedDiamond").config_value[0])
            {
                Debugger.Log("请求服务器购买技能点", "#00ff00");
                TcpSend.RequestBuySkillPoint();
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(727));
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
            }
        }
        else
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1246), openVip));
        }
    }
}
