/*
 * Drives one active-skill row of the hero training screen: SetInfo fills the icon, name, level,
 * costs and button tint from skill templates, the player's gold and skill points, and the hero's
 * level. SkillUpgrade checks the same conditions on click and either sends an upgrade request or
 * opens a shortage tip. That tip's confirm callback, NextDelegateAction, buys skill points or
 * opens the gold interface depending on m_flagDelegate. Clicks are throttled: SkillUpgrade clears
 * m_canClick and Update restores it after INTERVAL seconds. While enabled, the row listens for
 * skill-up and gold-update notifications, replaying level-up effects for a higher skill of its
 * group and recolouring costs when gold changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 功能：英雄界面主动技能训练子项脚本
/// 日期：2014/3/14
/// </summary>

public class HeroTrainSkilltem : MonoBehaviour
{
    /// <summary>
    /// Seconds a row stays unclickable after a handled upgrade click; Update adds Time.deltaTime to
    /// m_interval until it reaches this value, so a second click within about 0.3 s is ignored.
    /// </summary>
    private const float INTERVAL = 0.3f;

    private UISprite m_skillIcon;                   //技能图标
    private UILabel m_skillName;                   //技能名字
    private UILabel m_skillLv;
    private UISprite m_skillUpgrade;             //技能升级按钮
    private UILabel m_gold;                         //升级需要的金额
    private UILabel m_needSkillPoint;               //升级需要的技能点
    private UILabel m_openCondition;                //未激活的开启条件

    private GameObject m_nextTipObj;                 //资源不足提示界面
    private TwoButtonTip m_TwoBtnTip;                    //技能点二次提示
    private HeroInfo m_heroInfo;                    //保存的英雄数据
    private GameObject m_bornSkill;                 //先天技能标记
    /// <summary>
    /// The code treats id / 100 as the common template key, id % 100 as the value compared with the
    /// hero's level, and id + 1 as the next level's detail id; for example 10305 reads common
    /// template 103, needs a hero level above 5, and has next detail id 10306.
    /// </summary>
    [HideInInspector]
    public int m_skillId;                           //技能id
    private T_base_skillcommon_Template m_skillcom_temp;          //技能通用模板
    private T_base_skilldetailed_Template m_skilldetail_temp;     //技能详细信息
    private T_base_skilldetailed_Template m_nextSkilldetail_temp; //下级技能模板
    /// <summary>
    /// Open-condition texts picked by SetInfo's qualityLimit argument when the hero is not found,
    /// so qualityLimit must be 0, 1 or 2 or the index throws.
    /// </summary>
    private string[] limit = new string[] { XMLManager.GetContentDSTplt(6118), 
        XMLManager.GetContentDSTplt(6119), XMLManager.GetContentDSTplt(6120) };

    /// <summary>
    /// False while the hero is not in GameManager.heroDic; SkillUpgrade then returns without doing
    /// anything.
    /// </summary>
    private bool m_isOpen = true;
    /// <summary>
    /// Tells NextDelegateAction which shortage the confirm tip was raised for: true for gold, false
    /// for skill points; SkillUpgrade sets it just before ShowButtonTips.
    /// </summary>
    private bool m_flagDelegate;
    /// <summary>
    /// Click throttle shared by SkillUpgrade, Update and OnDisable; see INTERVAL.
    /// </summary>
    private bool m_canClick = true;

    private Transform m_effectPanel;
    /// <summary>
    /// Pooled level-up effects parented to m_effectPanel, created by ShowUpEffect and returned to
    /// the pool by RemoveEeffect or OnDisable; null when none is shown.
    /// </summary>
    private GameObject m_effect;
    private GameObject m_effect1;

    private UISprite m_glodIcon;
    private float m_interval = 0;
    private UISprite m_allUp;

    /// <summary>
    /// Both Open/Button and Open/AllUp are wired to SkillUpgrade, which tells them apart by the
    /// clicked object's name; pressing the icon shows the skill tip and dragging off it hides the
    /// tip.
    /// </summary>
    private void Awake()
    {
        m_skillIcon = transform.FindChild("Icon").gameObject.GetComponent<UISprite>();
        m_skillName = transform.FindChild("Name").gameObject.GetComponent<UILabel>();
        m_skillLv = transform.FindChild("Lv").gameObject.GetComponent<UILabel>();
        m_skillUpgrade = transform.FindChild("Open/Button").gameObject.GetComponent<UISprite>();
        m_gold = transform.FindChild("Open/Gold").gameObject.GetComponent<UILabel>();
        m_needSkillPoint = transform.FindChild("Open/Cost").gameObject.GetComponent<UILabel>();
        m_openCondition = transform.FindChild("UnOpen/OpenCondition").gameObject.GetComponent<UILabel>();
        m_glodIcon = m_gold.gameObject.transform.FindChild("Icon").GetComponent<UISprite>();
        m_effectPanel = transform.FindChild("EffectPanel");
        m_allUp = transform.FindChild("Open/AllUp").GetComponent<UISprite>();

        m_bornSkill = transform.FindChild("BornSkill").gameObject;

        UIEventListener.Get(m_skillUpgrade.gameObject).onClick = SkillUpgrade;
        UIEventListener.Get(m_skillIcon.gameObject).onPress = DoShowSkillMsg;
        UIEventListener.Get(m_skillIcon.gameObject).onDragOut = DoHideSkillMsg;
        UIEventListener.Get(m_allUp.gameObject).onClick = SkillUpgrade;
    }

    /// <summary>
    /// Counts only while throttled; once m_interval reaches INTERVAL the row accepts clicks again,
    /// and SkillUpgrade resets m_interval to 0 on its next handled click.
    /// </summary>
    void Update()
    {
        if (!m_canClick)
        {
            if (m_interval < INTERVAL)
            {
                m_interval += Time.deltaTime;
            }
            else {
                m_canClick = true;
            }
        }
    }


    private void OnEnable()
    {
        // Handlers are keyed by the enum member's name; OnDisable removes the same pairs so a
        // disabled row ignores these notifications.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroSkillUp),ShowUpEffect);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroGoldUpdate), UpdateGold);
    }

    private void OnDisable()
    {
        if (null != m_effect)
        {
            // The pending delayed removal is cancelled first so no removal stays scheduled after
            // the effects are recycled here.
            CancelInvoke("RemoveEeffect");

            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;

            PoolManager.instrance.RecycleResource(m_effect1, false);
            m_effect1 = null;
        }
        // Reset because Update does not run while the component is disabled, so a row disabled
        // mid-throttle would otherwise come back unclickable.
        m_canClick = true;
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroSkillUp), ShowUpEffect);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroGoldUpdate), UpdateGold);
    }

    /// <summary>
    /// 读取显示技能界面图标属性信息
    /// </summary>
    public void SetInfo(int hero_id,int skillid, int qualityLimit,bool is_otc)
    {

        // The stored value under the exchangeGoldType key is zeroed whenever the player's
        // exchangeGoldTimes is nonzero.
        if (GameManager.uInfo.exchangeGoldTimes != 0)
        {
            PlayerPrefs.SetInt(BuyActionType.exchangeGoldType.ToString(), 0);
        }
        // m_heroInfo stays null when the hero id is not in GameManager.heroDic, which selects the
        // locked branch below.
        m_heroInfo = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);

        m_bornSkill.SetActive(is_otc);
        m_needSkillPoint.gameObject.SetActive(!is_otc);

        m_skillId = skillid;
        m_skillcom_temp = XMLManager.GetSkillCommonDSTplt(skillid / 100);
        m_skilldetail_temp = XMLManager.GetSkilldetailedDSTplt(skillid);

        m_skillIcon.spriteName = m_skillcom_temp.pic;
        m_skillName.text = m_skillcom_temp.name;
        m_skillLv.text = m_skilldetail_temp.lv.ToString();
        // SkillUpgrade stores the upgraded id in UIManager.skillUp_id; when SetInfo is later
        // called with that id, the upgrade effect plays on the icon once and the id is cleared.
        if (UIManager.skillUp_id == skillid)
        {
            UIManager.skillUp_id = 0;
            PoolManager.instrance.GetResource("UI_SkillUp_effect", m_skillIcon.transform, LayerMask.NameToLayer("UI"));
        }

        if (null != m_heroInfo)
        {
            m_isOpen = true;
            //判断是否满级
            if (XMLManager.GetSkilldetailedDSTplt(skillid).next_id == 0)
            {
                ComTool.SetLabel(m_openCondition, 957);
                m_skillUpgrade.color = Color.black;
                m_allUp.color = Color.black;
                m_gold.enabled = false;
                m_glodIcon.enabled = false;
                m_needSkillPoint.gameObject.SetActive(false);
            }
            else
            {
                // The tint chosen here from nextSkillTemp is replaced by CheckUpgradeData at the
                // end of this branch, which also colours the cost labels.
                T_base_skilldetailed_Template nextSkillTemp = XMLManager.GetSkilldetailedDSTplt(skillid + 1);
                m_gold.enabled = true;
                m_glodIcon.enabled = true;
                //判断是否可以升级
                if (nextSkillTemp.need_money <= GameManager.uInfo.gold && nextSkillTemp.need_skill_point <= GameManager.uInfo.skillPoint && m_heroInfo.level > skillid % 100)
                {
                    m_skillUpgrade.color = Color.white;
                    m_allUp.color = Color.white;
                }
                else
                {
                    m_skillUpgrade.color = Color.black;
                    m_allUp.color = Color.black;
                }
                m_needSkillPoint.gameObject.SetActive(true);
                m_needSkillPoint.text = m_skilldetail_temp.need_skill_point.ToString();
                m_gold.text = m_skilldetail_temp.need_money.ToString();
                CheckUpgradeData();
            } 
        }
        else
        {
            m_gold.enabled = true;
            m_glodIcon.enabled = true;

            // Locked row: costs still come from the current template, the condition text comes
            // from limit, and both buttons stay black.
            m_isOpen = false;
            m_needSkillPoint.gameObject.SetActive(true);
            m_openCondition.text = limit[qualityLimit];
            m_gold.text = m_skilldetail_temp.need_money.ToString();
            m_needSkillPoint.text = m_skilldetail_temp.need_skill_point.ToString();
            m_skillUpgrade.color = Color.black;
            m_allUp.color = Color.black;
        }
    }


    /// <summary>
    /// 技能升级
    /// </summary>
    /// <param name="obj"></param>
    public void SkillUpgrade(GameObject obj)
    {
        // These early returns, like the shortage returns below, leave m_canClick alone, so only a
        // sent request or a fly-text message starts the throttle.
        if (!UITool.CheckGuideIsOpen("openHeroSkillsUpgrade") || !m_canClick)
        {
            return;
        }
        if (!m_isOpen)
        {            
            return;
        }

        // An upgrade needs a hero level above the skill's lv and an existing next level; skill
        // points are checked before gold, so when both are short the skill-point tip is shown.
        if (m_heroInfo.level > m_skilldetail_temp.lv && m_skilldetail_temp.next_id != 0)
        {
            //技能点不够
            if (GameManager.uInfo.skillPoint < m_skilldetail_temp.need_skill_point)
            {   
                m_flagDelegate = false;
                // The tip is formatted with the diamond price of a skill-point purchase, the same
                // config value NextDelegateAction compares with the player's diamonds.
                string tip1 = string.Format(XMLManager.GetContentDSTplt(710), XMLManager.GetBaseConfigDSTplt("buySPNeedDiamond").config_value[0]);
                UIManager.instance.ShowButtonTips(tip1, NextDelegateAction);
                return;
            }
            else
            {
                //金钱不够
                if (GameManager.uInfo.gold < m_skilldetail_temp.need_money)
                {
                    m_flagDelegate = true;
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(707), NextDelegateAction);                    
                    return;
                }
                else
                {
                    // The last request argument is 0 for Open/Button and 1 for the AllUp sprite;
                    // any object not named Button is treated as the one-key upgrade.
                    if (obj.name == "Button")
                    {
                        Debugger.Log("请求服务器升级技能", "#00ff00");
                        TcpSend.RequestHeroSkillUp(m_heroInfo.uId, m_skillId, 0, 0);
                    }
                    else
                    {
                        Debugger.Log("请求服务器一键升级技能", "#00ff00");
                        TcpSend.RequestHeroSkillUp(m_heroInfo.uId, m_skillId, 0, 1);
                    }

                    if (GuideManager.instance.m_OpenGuide || GuideManager.instance.m_OpebSpecialGuide)
                    {

                        // Set only while a guide is running.
                        GameManager.instrance.isWaitReceive = true;
                    }

                    // Remembered so SetInfo plays the upgrade effect once when it is next called
                    // with this id.
                    UIManager.skillUp_id = m_skillId;
                }
                
            }                    
        }
        else
        {
            // Reached when the hero's level is not above the skill's lv or the skill is at its top
            // level; text 770 is shown for the top level, 729 otherwise.
            if (m_skilldetail_temp.next_id == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(770));
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(729));
            }          
        }

        m_interval = 0;
        m_canClick = false;
    }

    /// <summary>
    /// 数据更新和检测，数值比较，刷新界面
    /// </summary>
    private void CheckUpgradeData()
    {
        //金钱不够
        if (GameManager.uInfo.gold >= m_skilldetail_temp.need_money)
        {
            m_gold.color = Color.white;
        }
        else
        {
            m_gold.color = Color.red;
        }

        //技能点不够
        if (GameManager.uInfo.skillPoint < m_skilldetail_temp.need_skill_point)
        {
            m_needSkillPoint.color = Color.red;
        }
        else
        {
            m_needSkillPoint.color = Color.white;
        }
        // Needs a non-null m_heroInfo, which is why UpdateGold checks it. Both buttons light only
        // when gold and skill points cover the current template's costs and the hero's level
        // exceeds m_skillId % 100; for example id 10305 with a level-5 hero stays black.
        if (m_heroInfo.level > m_skillId % 100 && GameManager.uInfo.gold >= m_skilldetail_temp.need_money && GameManager.uInfo.skillPoint >= m_skilldetail_temp.need_skill_point)
        {
            m_skillUpgrade.color = Color.white;
            m_allUp.color = Color.white;
        }
        else
        {
            m_skillUpgrade.color = Color.black;
            m_allUp.color = Color.black;
        }
    }

    /// <summary>
    /// 资源不足提示确认后的处理
    /// </summary>
    private void NextDelegateAction()
    {
        // True means the gold-shortage tip was confirmed.
        if (m_flagDelegate)
        {
            //获取赠送金币
            if (GameManager.uInfo.exchangeGoldTimes == 0)
            {
                // With no exchanges used yet, the gold interface opens only if SetBuyAction
                // returns true; otherwise it opens directly.
                if (UIManager.instance.SetBuyAction(1098, BuyActionType.exchangeGoldType))
                {
                    UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                }
            }
            else
            {
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
            }
        }
        else
        {
            //VIP等级不足
            int needVip = XMLManager.GetBaseConfigDSTplt("buySPNeedVip").config_value[0];
            // The VIP check comes before the diamond check, so a player below the needed VIP level
            // sees text 1246 with that level and no purchase is attempted.
            if (GameManager.uInfo.vipLv < needVip)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1246), needVip));
                return;
            }
            if (GameManager.uInfo.diamond >= XMLManager.GetBaseConfigDSTplt("buySPNeedDiamond").config_value[0])
            {
                Debugger.Log("请求服务器购买技能点", "#00ff00");
                TcpSend.RequestBuySkillPoint();
                //扣减钻石瞬间界面成功提示，到达后端角色信息同步正确的钻石值                     
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(727));
            }
            else
            {
                // Not enough diamonds: a message only, no request.
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(636));
            }
        }  
    }
    /// <summary>
    /// 按下显示技能说明
    /// </summary>
    /// <param name="obj"></param>
    private void DoShowSkillMsg(GameObject obj,bool press)
    {
        // Press shows the skill description and release hides it; dragging off the icon hides it
        // through DoHideSkillMsg.
        if (press)
        {
            UIManager.instance.ShowMsgTips(m_skillId, false, 0, false, 0, string.Empty, 1, 0, false);
        }
        else {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
        
    }

    /// <summary>
    /// 隐藏技能说明
    /// </summary>
    /// <param name="obj"></param>
    private void DoHideSkillMsg(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }

    private void ShowUpEffect(System.Object[] args)
    {
        // args[0] must be a List<SkillInfo>. Only the first entry in the same id / 100 group is
        // checked, and effects play only if its id is above m_skillId, e.g. 10306 arriving for a
        // row showing 10305.
        List<SkillInfo> skillList = (List<SkillInfo>)args[0];
        for (int i = 0; i < skillList.Count; i++)
        {
            if (skillList[i].skillId / 100 == m_skillId / 100)
            {
                if (m_skillId < skillList[i].skillId)
                {
                    if (null != m_effect)
                    {
                        // An effect still on screen is restarted by toggling it off and on instead
                        // of taking a second one from the pool.
                        m_effect.SetActive(false);
                        m_effect.SetActive(true);
                    }
                    else
                    {
                        m_effect = PoolManager.instrance.GetResource("FX_Ui_JiNengShengJi", m_effectPanel, LayerMask.NameToLayer("UI"));
                    }
                    if (null != m_effect1)
                    {
                        m_effect1.SetActive(false);
                        m_effect1.SetActive(true);
                    }
                    else
                    {
                        m_effect1 = PoolManager.instrance.GetResource("FX_Ui_LeveUp", m_effectPanel, LayerMask.NameToLayer("UI"));
                    }   
                    // Cancelling first restarts the 2-second window, so repeated upgrades keep the
                    // effects until 2 s after the last one.
                    CancelInvoke("RemoveEeffect");
                    Invoke("RemoveEeffect", 2);
                    
                }
                break;
            }
        }
        

    }

    /// <summary>
    /// Clears the fields after recycling so ShowUpEffect fetches fresh effects next time.
    /// </summary>
    private void RemoveEeffect()
    {
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;
        }

        if (null != m_effect1)
        {
            PoolManager.instrance.RecycleResource(m_effect1, false);
            m_effect1 = null;
        }
    }

    private void UpdateGold(System.Object[] args)
    {
        // CheckUpgradeData reads m_heroInfo.level, so locked rows are skipped.
        if (null != m_heroInfo)
        {
            CheckUpgradeData();
        }
    }
}
