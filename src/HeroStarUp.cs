/*
 * Shows a hero's star-up panel with stat changes, needed materials and upgrade buttons. Awake
 * caches labels, star sprites and pooled material slots, and reads the VIP level the diamond path
 * needs. DoShow fills the slots from the next-star template, adds up the diamonds each slot
 * returns, and counts satisfied slots through callbacks. From that count and level checks it sets
 * IsUpgrade, picks the normal or diamond button and broadcasts IsUpgrade. DoUpGrade, bound to both
 * buttons, either sends the request or first checks VIP level and diamonds.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroStarUp : MonoBehaviour
{

    private GameObject m_obj;

    private Transform m_parent;

    private GameObject m_ConfirmBtn;
    private GameObject m_ConfirmBtn2;
    private UISprite m_UpAttBtn;
    private UISprite m_UpAttBtn2;
  private UILabel m_UpStartLable;
    private UILabel m_UpStartLable2;
    private UILabel m_UpStartTip;
    private UILabel m_GrowthPercent;
    private UILabel m_Life;
    private UILabel m_Attack;
    private UILabel m_Armor;

    private HeroInfo m_info;

    private int m_materialNum;

    /// <summary>
    /// This is the sum of the SetInfo returns for the shown slots, recomputed by DoShow. Update and
    /// DoUpGrade compare it with the player's diamonds.
    /// </summary>
    private float needDiamondNum;

    private int needVipLv;

    /// <summary>
    /// Holds the current-star sprites, found at Now/1, Now/2 and so on, and indexed by
    /// UIManager.starUp_index - 1.
    /// </summary>
    private UISprite[] m_nowStars = new UISprite[5];

    private List<HeroMaterialItem> m_materialList = new List<HeroMaterialItem>();

    /// <summary>
    /// This flag is true only when every material is met, the hero is owned, and both hero level
    /// and player level pass their checks.
    /// </summary>
    private bool m_isUpgrade;

    public bool IsUpgrade
    {
        get 
        {
            return m_isUpgrade;
        }
        set 
        {
            m_isUpgrade = value;
        }
    }

    void Awake()
    {

        m_parent = transform.FindChild("MaterialTable");
        m_ConfirmBtn = transform.FindChild("Confirm").gameObject;
        m_ConfirmBtn2 = transform.FindChild("Confirm2").gameObject;
        m_UpStartLable = m_ConfirmBtn.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
        m_UpStartLable2 = m_ConfirmBtn2.transform.FindChild("num").gameObject.GetComponent<UILabel>();
        m_UpStartTip = transform.FindChild("tip").gameObject.GetComponent<UILabel>();
        m_UpAttBtn = m_ConfirmBtn.GetComponent<UISprite>();
        m_UpAttBtn2 = m_ConfirmBtn2.GetComponent<UISprite>();
        for (int i = 0; i < GlobelManager.MAX_STAR_NUM; i++)
        {
            m_nowStars[i] = transform.FindChild("Now/" + (i + 1).ToString()).GetComponent<UISprite>();
        }
        m_GrowthPercent = transform.FindChild("UpAttribute/GrowthPercent").GetComponent<UILabel>();
        m_Life = transform.FindChild("UpAttribute/Life").GetComponent<UILabel>();
        m_Attack = transform.FindChild("UpAttribute/Attack").GetComponent<UILabel>();
        m_Armor = transform.FindChild("UpAttribute/Armor").GetComponent<UILabel>();

        UIEventListener.Get(m_ConfirmBtn.gameObject).onClick = DoUpGrade;
        UIEventListener.Get(m_ConfirmBtn2.gameObject).onClick = DoUpGrade;

        for (int i = 0; i < GlobelManager.MAX_HERO_STAR_UP_NUM; i++)
        {

            m_obj = PoolManager.instrance.GetResource("UI_HeroMaterialItem", m_parent, LayerMask.NameToLayer("UI"));
            HeroMaterialItem item = m_obj.GetComponent<HeroMaterialItem>();
            m_materialList.Add(item);

        }

        m_parent.GetComponent<UITable>().repositionNow = true;

        // The VIP level for the diamond upgrade is read once. A value of 0 makes DoShow use the
        // no-VIP tip text.
        needVipLv = XMLManager.GetBaseConfigDSTplt("UpStarDiamondNeedVip").config_value[0];
    }

    public void DoShow(int hero_id)
    {
        m_info = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);
        int hero_star = 0;
        T_base_hero_Template heroInfo = XMLManager.GetHeroTplt(hero_id);
        // This converts camp to a 0-based index into need_extra, so camp 2 reads need_extra[1]. A
        // camp of 0 gives -1, which means no camp material.
        int camp = heroInfo.camp - 1;
        if (m_info != null)
        {
            hero_star = m_info.star;
            m_Life.text = m_info.life.ToString();
            m_Attack.text = m_info.attack.ToString();
            m_Armor.text = m_info.armor.ToString();
        }
        else
        {
            m_Life.text = heroInfo.init_life.ToString();
            m_Attack.text = heroInfo.init_attack.ToString();
            m_Armor.text = heroInfo.init_armor.ToString();
            // An unowned hero shows its template base stats and text 853 on the button.
            ComTool.SetLabel(m_UpStartLable, 853);
        }

        // This is the current-star row. The next star's row is read separately below.
        T_base_upstar_Template upInfo = XMLManager.GetBaseUpstatrDSTplt(hero_star);

        // Growth is 100 plus init_attack_per in tenths. For example, 250 shows as 125%.
        m_GrowthPercent.text = (100f+ (((float)(upInfo.init_attack_per)) * 0.1f)).ToString() + "%";

        // Next-star values come from the hero found by UIManager.selectId, not by hero_id. Text
        // 866 rewrites each label with the current and the next value.
        if (XMLManager.baseUpstarDS.HasTemplate(hero_star + 1))
        {
            HeroInfo hi = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
            if (hi != null)
            {
                T_base_upstar_Template upInfo2 = XMLManager.GetBaseUpstatrDSTplt(hero_star + 1);

                ComTool.SetReplaceLabel(m_GrowthPercent, 866, m_GrowthPercent.text, (100f + (((float)(upInfo2.init_attack_per)) * 0.1f)).ToString() + "%");
                ComTool.SetReplaceLabel(m_Life, 866, m_Life.text, hi.nextStar.life);
                ComTool.SetReplaceLabel(m_Attack, 866, m_Attack.text, hi.nextStar.attack);
                ComTool.SetReplaceLabel(m_Armor, 866, m_Armor.text, hi.nextStar.armor);
            }
        }

        if (XMLManager.baseUpstarDS.HasTemplate(hero_star + 1))
        {
            UpGradeMaterialShow(true);
            T_base_upstar_Template upInfo2 = XMLManager.GetBaseUpstatrDSTplt(hero_star + 1);
            // Resetting here keeps a previous DoShow's count and cost from carrying over into this
            // one.
            m_materialNum = 0;
            needDiamondNum = 0;
            int max_count = upInfo2.need_item.Count;
            for (int i = 0; i < m_materialList.Count; i++)
            {
                // False for slots past the needed count, which are cleared here.
                if (max_count > i)
                {
                    // SetInfo returns a diamond amount that is added to the total. It also takes a
                    // callback that counts one satisfied material.
                    needDiamondNum += m_materialList[i].GetComponent<HeroMaterialItem>().SetInfo(upInfo2.need_item[i], upInfo2.need_num[i], delegate()
                    {
                        m_materialNum++;
                    });
                }
                else
                {
                    m_materialList[i].GetComponent<HeroMaterialItem>().SetInfo(0, 0, null);
                }
            }

            // The camp material takes the slot right after the normal ones. With 3 normal items,
            // it uses slot 3.
            if (camp >= 0)
                needDiamondNum += m_materialList[max_count].GetComponent<HeroMaterialItem>().SetInfo(upInfo2.need_extra[camp], upInfo2.extra_number, delegate()
                {
                    m_materialNum++;
                });

            // All normal materials plus the camp one, if the hero has a camp, must be met.
            if (m_materialNum >= max_count + (camp >= 0 ? 1 : 0) && m_info != null)
            {
                // With materials complete, the normal button shows and is greyed (black) while the
                // hero's level is below need_lv or the player's level is below openHeroRisingStar.
                m_UpAttBtn.gameObject.SetActive(true);
                m_UpAttBtn2.gameObject.SetActive(false);
                m_UpStartTip.gameObject.SetActive(false);
                if (m_info.level < upInfo2.need_lv || GameManager.uInfo.level < XMLManager.GetBaseConfigDSTplt("openHeroRisingStar").config_value[0])
                {
                    m_UpAttBtn.color = Color.black;
                    IsUpgrade = false;
                }
                else
                {
                    m_UpAttBtn.color = Color.white;
                    IsUpgrade = true;
                }

            }
            else
            {
                
                // When materials are short or the hero is unowned, the diamond button shows
                // needDiamondNum. The tip names the needed VIP level, or uses text 1753 when no
                // VIP level is needed.
                m_UpAttBtn.gameObject.SetActive(false);
                m_ConfirmBtn2.gameObject.SetActive(true);
                m_UpStartTip.gameObject.SetActive(true);
                m_UpStartLable2.text = needDiamondNum + "";
                if (needVipLv == 0)
                {
                    ComTool.SetReplaceLabel(m_UpStartTip, 1753);
                }
                else
                {
                    ComTool.SetReplaceLabel(m_UpStartTip, 1743, needVipLv);
                }
                m_UpAttBtn.color = Color.black;
                IsUpgrade = false;
            }

            if (m_info != null)
            {
                ComTool.SetLabel(m_UpStartLable, 423);
            }
        }
        else
        {
            // With no next star template, the current star's materials are still shown, but the
            // button stays greyed and IsUpgrade is false.
            m_UpAttBtn.color = Color.black;
            IsUpgrade = false;
            UpGradeMaterialShow(true);
            T_base_upstar_Template upInfo2 = XMLManager.GetBaseUpstatrDSTplt(hero_star);
            m_materialNum = 0;
            needDiamondNum = 0;
            int max_count = upInfo2.need_item.Count;
            for (int i = 0; i < m_materialList.Count; i++)
            {
                if (max_count > i)
                {
                    needDiamondNum += m_materialList[i].GetComponent<HeroMaterialItem>().SetInfo(upInfo2.need_item[i], upInfo2.need_num[i], delegate()
                    {
                        m_materialNum++;
                    });
                }
                else
                {
                    m_materialList[i].GetComponent<HeroMaterialItem>().SetInfo(0, 0, null);
                }
            }
            if (camp >= 0)
                needDiamondNum += m_materialList[max_count].GetComponent<HeroMaterialItem>().SetInfo(upInfo2.need_extra[camp], upInfo2.extra_number, delegate()
                {
                    m_materialNum++;
                });

            m_UpAttBtn.gameObject.SetActive(true);
            m_UpAttBtn2.gameObject.SetActive(false);
            if (m_info != null)
            {
                ComTool.SetLabel(m_UpStartLable, 767);
            }
        }

        // starUp_index is a 1-based star number. The effect plays on that star once, and the index
        // is reset to -1 so a later DoShow does not replay it. For example, 3 targets
        // m_nowStars[2].
        if (UIManager.starUp_index != -1)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_StarUp_effect", m_nowStars[UIManager.starUp_index - 1].transform.parent.parent, LayerMask.NameToLayer("UI"));
            go.transform.position = m_nowStars[UIManager.starUp_index - 1].transform.position;
            UIManager.starUp_index = -1;
        }

        //显示星级
        UIManager.instance.SetStar(m_nowStars, hero_star);
     
        // Listeners receive IsUpgrade under the Action_HeroStarUpPoint name each time the panel is
        // refreshed.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroStarUpPoint), IsUpgrade);
    }

    private void DoUpGrade(GameObject obj)
    {
        // Nothing happens until the openHeroRisingStar feature is open.
        if (!UITool.CheckGuideIsOpen("openHeroRisingStar"))
        {
            return;
        }
        if (m_info == null)
        {
            return;
        }
        if (!XMLManager.baseUpstarDS.HasTemplate(m_info.star + 1))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(750));
            return;
        }

        T_base_upstar_Template upInfo2 = XMLManager.GetBaseUpstatrDSTplt(m_info.star + 1);
        // A hero level below need_lv blocks both the normal and the diamond path with the same
        // message.
        if (m_info.level < upInfo2.need_lv)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1214), upInfo2.need_lv));
        }

        else if (!IsUpgrade)
        {
            // The diamond path checks VIP level first, then diamonds, against the cost summed in
            // DoShow. Either shortfall opens a prompt whose confirm opens the recharge panel.
            if (GameManager.uInfo.vipLv >= needVipLv)
            {
                if (GameManager.uInfo.diamond >= needDiamondNum)
                {
                    TcpSend.RequestHeroUpStar(m_info.uId);
                }
                else
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), delegate
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel);

                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        {
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget();
                        }
                    });
                }
            }
            else
            {
                string s = string.Format(XMLManager.GetContentDSTplt(1224), needVipLv);
                UIManager.instance.ShowButtonTips(s, delegate
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);

                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget();
                    }
                });
            }
        }
        else
        {
            // On the normal path, materials and levels were already verified by DoShow, so the
            // request is sent directly.
            Debugger.Log("英雄升星", "#00ff00");
            TcpSend.RequestHeroUpStar(m_info.uId);

            // With the special guide open, the view marks that it is waiting for a reply and calls
            // CloseNeedClick. Otherwise, the first upgrade sets starStrength to 1 and records
            // novice progress once.
            if (null != GuideManager.instance && GuideManager.instance.m_OpebSpecialGuide)
            {
                GameManager.instrance.isWaitReceive = true;
                GuideManager.instance.CloseNeedClick();
            }
            else if (GuideManager.instance.starStrength == 0)
            {
                GuideManager.instance.starStrength = 1;
                TcpSend.RequestRecordNoviceProcess(0, 0, 1);
            }
        }
    }

    /// <summary>
    /// 升级材料显示
    /// </summary>
    /// <param name="showFlag">材料怎么显示 </param>
    void UpGradeMaterialShow(bool showFlag)
    {
        // Shows or hides every material slot together.
        int i = 0;
        for (int lastI = m_materialList.Count; i < lastI; i++)
        {
            m_materialList[i].gameObject.SetActive(showFlag);
        }
    }

    /// <summary>
    /// 显示下个属性
    /// </summary>
    /// <param name="obj">Object.</param>
    void RequestNextAttribute(GameObject obj)
    {
        if (m_info == null)
        {
            return;
        }
        if (!XMLManager.baseUpstarDS.HasTemplate(m_info.star + 1))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(750));
            return;
        }

        // The next-star attributes are requested only when IsUpgrade is set; otherwise text 726 is
        // shown.
        if (m_isUpgrade)
        {
            TcpSend.RequestHeroNextStarAttribute(m_info.uId);
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(726));
        }
    }

    void Update()
    {
        // This runs every frame, so the cost color follows diamond changes without another DoShow.
        if (m_UpStartLable2)
        {
                m_UpStartLable2.color =GameManager.uInfo.diamond < needDiamondNum ? Color.red : Color.white;
        }
    }
}
