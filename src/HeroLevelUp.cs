/*
 * Runs the hero level-up panel: an experience bar and a list of experience items. DoShow reads the
 * selected hero. It either draws level and exp directly or, when UIManager.heroLevelUpInfo holds
 * the level and exp from before a level-up, animates the bar from that old state through each
 * gained level via WaitLvUp and WaitExp. DoShow also builds the item list from bag items on page 4
 * with use_fun 6, reusing pooled rows and keeping the chosen uid selected. The use button sends
 * one single-use request per click, or repeats while held; the all-use button sends one request
 * for everything. Both are throttled by flags that FixedUpdate or a coroutine re-enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroLevelUp : MonoBehaviour
{

    /// <summary>
    /// Cooldown in seconds after each single use; DoUse copies it into m_useItemInterval and
    /// FixedUpdate counts that down.
    /// </summary>
    public float INTERVALTIME = 0.5f;
    Transform m_ItemListParent;
    UISprite m_useBtn;
    List<HeroLevelUpItem> m_Items = new List<HeroLevelUpItem>();
    HeroLevelUpItem m_lastItem;
    GameObject m_obj;
    int m_chooseUid;
    /// <summary>
    /// Set by the hold loop after each repeated use, so DoUse swallows the click that comes with
    /// releasing the button instead of using one more item.
    /// </summary>
    bool m_isPress;
    /// <summary>
    /// Set by DoUse or DoAllUse when the level limit stops further use; it ends the hold loop.
    /// </summary>
    bool m_isMaxLv;
    UILabel m_lv;
    UISlider m_expSlider;
    UILabel m_expLab;
    /// <summary>
    /// 1 means fill the whole bar for a gained level.
    /// </summary>
    float m_newSlider;//新的经验
    int m_UpLv;//升级几级
    int m_nextExp;//下一级需要多少经验
    int m_lastLv;//轮播等级
    GameObject levelUp_effect;//升级特效
    int m_id;
    bool m_isSendTcp = false;//在新手引导状态下，只能发一次tcp请求
    /// <summary>
    /// Cleared by DoUse and reset by FixedUpdate after INTERVALTIME.
    /// </summary>
    bool m_canUseItem = true;
    float m_useItemInterval;
    UISprite m_allUse;
    /// <summary>
    /// Cleared by DoAllUse and reset 0.33 s later by StartPressAllUse.
    /// </summary>
    bool m_canPress;
    /// <summary>
    /// Type of the last request sent; FlyText shows its text only when this equals 1.
    /// </summary>
    int m_btnType;

    void Awake()
    {
        m_ItemListParent = transform.FindChild("ItemList/Table");
        m_useBtn = transform.FindChild("Use").GetComponent<UISprite>();
        m_expSlider = transform.FindChild("Title/Exp").GetComponent<UISlider>();
        m_expLab = m_expSlider.transform.FindChild("ExpNum").GetComponent<UILabel>();
        m_lv = transform.FindChild("Title/Lv").GetComponent<UILabel>();
        m_allUse = transform.FindChild("AllUse").GetComponent<UISprite>();
        UIEventListener.Get(m_useBtn.gameObject).onPress = DoPressUse;
        UIEventListener.Get(m_useBtn.gameObject).onClick = DoUse;
        UIEventListener.Get(m_allUse.gameObject).onClick = DoAllUse;
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the cooldown counts down in
    /// fixed steps. The flag turns back on at the first step after the counter reaches 0 or below.
    /// </summary>
    void FixedUpdate()
    {
        if (!m_canUseItem)
        {
            if (m_useItemInterval > 0)
            {
                m_useItemInterval -= Time.deltaTime;
            }
            else
            {
                m_canUseItem = true;
            }
        }
    }

    /// <summary>
    /// Both flags are reset so a cooldown or all-use lock left by disabling mid-wait does not carry
    /// over.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UseUpdateItem), SetUid);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllUpSucc), FlyText);
        m_canUseItem = true;
        m_canPress = true;
    }

    /// <summary>
    /// Clears the selection, snaps the bar to its target and drops heroLevelUpInfo, so reopening
    /// the panel does not replay an animation.
    /// </summary>
    void OnDisable()
    {
        m_chooseUid = 0;
        if (null != m_lastItem)
        {
            m_lastItem.IsSelect = false;
            m_lastItem = null;

            m_useBtn.color = Color.black;
        }
        m_expSlider.value = m_newSlider;
        CancelInvoke("WaitExp");
        UIManager.instance.heroLevelUpInfo = null;

        if (null != levelUp_effect)
        {
            PoolManager.instrance.RecycleResource(levelUp_effect);
        }
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UseUpdateItem), SetUid);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllUpSucc), FlyText);
    }

    void DoPressUse(GameObject obj, bool is_press)
    {
        if (GuideManager.instance.OpenGuide && !GuideManager.instance.isTipGuide && m_isSendTcp)//新手引导的时候，只能发一次tcp请求
        {
            return;
        }
        if (!UITool.CheckGuideIsOpen("openHeroUpgrade"))
        {
            return;
        }
        // A new press clears the limit flag so the hold loop can run again.
        m_isMaxLv = false;
        if (is_press)
        {
            // Started by name so that the string-based StopCoroutine calls can stop it.
            StartCoroutine("StartPressUseItem");
        }
        else
        {
            StopCoroutine("StartPressUseItem");
        }
    }

    /// <summary>
    /// Each step waits 0.33 s, uses one item through DoUse, then starts a fresh copy of itself.
    /// DoUse's cooldown still applies: with INTERVALTIME 0.5, the use at 0.33 s blocks the step at
    /// 0.66 s, and the next use falls at about 0.99 s.
    /// </summary>
    IEnumerator StartPressUseItem()
    {
        yield return new WaitForSeconds(0.33f);
        if (!m_isMaxLv)
        {
            // m_isPress is false during the call so DoUse does not treat it as the release click.
            m_isPress = false;
            DoUse(null);
            m_isPress = true;
            StartCoroutine("StartPressUseItem");
        }
        else
        {
            StopCoroutine("StartPressUseItem");
        }
    }
    IEnumerator StartPressAllUse()
    {
        yield return new WaitForSeconds(0.33f);
        m_canPress = true;
    }
    public void DoShow()
    {
        // Switching to another hero while an animation from heroLevelUpInfo is pending snaps the
        // bar and drops the animation.
        if (m_id != UIManager.instance.selectId && UIManager.instance.heroLevelUpInfo != null)
        {
            m_expSlider.value = m_newSlider;
            CancelInvoke("WaitExp");
            UIManager.instance.heroLevelUpInfo = null;
            m_UpLv = 0;
        }
        HeroInfo heroInfo = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        m_id = UIManager.instance.selectId;
        m_lv.text = "LV ";
        if (heroInfo != null)
        {
            if (UIManager.instance.heroLevelUpInfo != null)
            {
                // With pending level-up info, the bar starts from the old state. For example,
                // beforeLv 5 with need 200 and beforeExp 50 starts at 0.25 and shows LV5.
                m_nextExp = XMLManager.GetBaseHeroexpDSTplt(UIManager.instance.heroLevelUpInfo.beforeLv).hero_need_exp;
                m_lastLv = UIManager.instance.heroLevelUpInfo.beforeLv;
                m_lv.text = "LV" + m_lastLv;
                // No exp template for the next level marks the top level: a full bar and text 770.
                if (!XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level + 1))
                {
                    m_expSlider.value = 1;
                    ComTool.SetLabel(m_expLab, 770);
                }
                else
                {
                    m_expLab.text = heroInfo.exp + "/" + m_nextExp;
                    m_expSlider.value = (float)UIManager.instance.heroLevelUpInfo.beforeExp / (float)m_nextExp;
                }
                // Levels gained; for example, 7 now after 5 before gives 2. Any gain runs
                // WaitLvUp; otherwise the bar grows to the new fraction within the same level.
                m_UpLv = heroInfo.level - UIManager.instance.heroLevelUpInfo.beforeLv;//升级等级
                if (m_UpLv != 0)
                {
                    if (null != levelUp_effect)
                    {
                        PoolManager.instrance.RecycleResource(levelUp_effect);
                    }
                    WaitLvUp();
                }
                else
                {
                    m_newSlider = heroInfo.exp / (float)m_nextExp;
                    // WaitExp repeats at roughly the frame time current at this call, until it
                    // cancels itself.
                    InvokeRepeating("WaitExp", 0, Time.deltaTime);
                }
            }
            else
            {
                m_lv.text = "LV" + heroInfo.level;
                if (!XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level + 1))
                {
                    m_expSlider.value = 1;
                    ComTool.SetLabel(m_expLab, 770);
                }
                else
                {
                    m_expSlider.value = heroInfo.exp / (float)XMLManager.GetBaseHeroexpDSTplt(heroInfo.level).hero_need_exp;
                    m_expLab.text = heroInfo.exp + "/" + XMLManager.GetBaseHeroexpDSTplt(heroInfo.level).hero_need_exp;
                }
            }
        }
        else
        {
            // No hero: "LV " plus "1" gives "LV 1", with an empty bar against level 1's need.
            m_lv.text += "1";
            m_expSlider.value = 0;
            m_expLab.text = "0/" + XMLManager.GetBaseHeroexpDSTplt(1).hero_need_exp;
        }
        List<BagItemInfo> items = new List<BagItemInfo>();
        const int type = 4;
        // The page cache is built only when empty. It makes one list per page from 1 to
        // MAX_ITEM_NUM, adds each bag item to its page's list and sorts every list; items on other
        // page numbers are skipped.
        if (UIManager.instance.m_bagItemTypeDic.Count == 0)
        {
            for (int i = 0; i < GlobelManager.MAX_ITEM_NUM; i++)
            {
                List<BagItemInfo> bagItemList = new List<BagItemInfo>();
                UIManager.instance.m_bagItemTypeDic.Add(i + 1, bagItemList);
            }
            foreach (KeyValuePair<int, BagItemInfo> bagItem in GameManager.bagItemDic)
            {
                T_base_item_Template tem = XMLManager.GetBaseItemSDTplt(bagItem.Value.id);
                //字典填进度
                if (UIManager.instance.m_bagItemTypeDic.ContainsKey(tem.page_type))
                {
                    UIManager.instance.m_bagItemTypeDic[tem.page_type].Add(bagItem.Value);

                    //分类放进列表里面
                    if (tem.page_type == type && tem.use_fun == 6)//强化道具
                    {
                        items.Add(bagItem.Value);
                    }
                }
            }
            foreach (KeyValuePair<int, List<BagItemInfo>> bagitemType in UIManager.instance.m_bagItemTypeDic)
            {
                bagitemType.Value.Sort();
            }
            items.Sort();
        }
        else
        {
            // Cached path: the exp items are filtered from page 4 in the cache's stored order,
            // which relies on key 4 being present.
            int amount = UIManager.instance.m_bagItemTypeDic[type].Count;
            for (int i = 0; i < amount; i++)
            {
                T_base_item_Template itemData = XMLManager.GetBaseItemSDTplt(UIManager.instance.m_bagItemTypeDic[type][i].id);
                if (itemData.use_fun == 6)
                {
                    items.Add(UIManager.instance.m_bagItemTypeDic[type][i]);
                }
            }
        }
        int num = items.Count;
        int itemLength = m_Items.Count;
        // If there are more items than rows, only the missing rows are taken from the pool and
        // appended; every row is then filled by the loop below.
        if (itemLength < num)
        {
            for (int i = itemLength; i < num; i++)
            {
                m_obj = PoolManager.instrance.GetResource("UI_HeroLevelUpItem", m_ItemListParent, LayerMask.NameToLayer("UI"));
                m_obj.name = i.ToString();
                HeroLevelUpItem script = m_obj.GetComponent<HeroLevelUpItem>();
                script.Init(items[i]);
                m_Items.Add(script);
                // When nothing is selected, the first newly created row takes the selection.
                if (null == m_lastItem)
                {
                    m_lastItem = script;
                    m_lastItem.IsSelect = true;
                    m_chooseUid = m_lastItem.uid;
                }
            }
            itemLength = m_Items.Count;
        }
        // A chosen item that is gone (used up) leaves no selection, so the first row is taken.
        if (!items.Exists(b => b.uId == m_chooseUid)) m_lastItem = null;
        // Rows past the item count are hidden and deselected but kept for reuse.
        for (int i = 0; i < itemLength; i++)
        {
            if (i < num)
            {
                // Only the row holding the chosen item stays selected, and it becomes the
                // current selection.
                m_Items[i].IsSelect = items[i].uId == m_chooseUid;
                if (items[i].uId == m_chooseUid)
                {
                    m_lastItem = m_Items[i];
                }
                m_Items[i].gameObject.SetActive(true);
                m_Items[i].Init(items[i]);
                // With no selection left, the first row is selected and its uid remembered.
                if (null == m_lastItem)
                {
                    m_lastItem = m_Items[i];
                    m_lastItem.IsSelect = true;
                    m_chooseUid = m_lastItem.uid;
                }
            }
            else
            {
                m_Items[i].IsSelect = false;
                m_Items[i].gameObject.SetActive(false);
            }
        }

        // Asks the table to lay out its rows again after rows were shown or hidden.
        m_ItemListParent.GetComponent<UITable>().repositionNow = true;
        // Both buttons are dimmed when no item is selected, no hero is shown, or the hero is at
        // the top level.
        if (null == m_lastItem || heroInfo == null)
        {
            m_useBtn.color = Color.black;
            m_allUse.color = Color.black;
        }
        else
        {
            if (XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level + 1))
            {
                m_useBtn.color = Color.white;
                m_allUse.color = Color.white;
            }
            else
            {
                m_useBtn.color = Color.black;
                m_allUse.color = Color.black;
            }

        }
    }

    /// <summary>
    /// Handles the all-use success notification. Text 896 shows only when m_btnType, set by the
    /// last DoUse or DoAllUse, is 1.
    /// </summary>
    void FlyText(params object[] arg)
    {
        //飘字全部强化成功
        if (m_btnType == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(896));//896    全部强化成功
        }
    }

    /// <summary>
    /// arg[0] is the clicked HeroLevelUpItem. Otherwise, the old row is deselected and the new one
    /// becomes m_lastItem. Its uid is kept in m_chooseUid so DoShow keeps it selected after a
    /// refresh.
    /// </summary>
    void SetUid(params object[] arg)
    {
        if (null != m_lastItem && m_lastItem.uid == ((HeroLevelUpItem)arg[0]).uid)
        {
            //点击的是同一个不执行
            return;
        }
        if (null != m_lastItem)
        {
            m_lastItem.IsSelect = false;
        }
        m_lastItem = ((HeroLevelUpItem)arg[0]);
        HeroInfo heroInfo = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        if (heroInfo == null)
        {
            m_useBtn.color = Color.black;
        }
        else
        {
            // Button colors follow the same top-level rule as in DoShow.
            if (XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level + 1))
            {
                m_useBtn.color = Color.white;
                m_allUse.color = Color.white;
            }
            else
            {
                m_useBtn.color = Color.black;
                m_allUse.color = Color.black;
            }
        }
        m_chooseUid = m_lastItem.uid;
    }

    /// <summary>
    /// Checks run in order: the guide's single send, feature open, swallowing the release click of
    /// a hold, then the cooldown. The cooldown starts before the hero and item checks, so a refused
    /// attempt still waits INTERVALTIME.
    /// </summary>
    void DoUse(GameObject obj)
    {
        if (GuideManager.instance.OpenGuide && !GuideManager.instance.isTipGuide && m_isSendTcp)//新手引导的时候，只能发一次tcp请求
        {
            return;
        }
        if (!UITool.CheckGuideIsOpen("openHeroUpgrade"))
        {
            return;
        }

        if (m_isPress)
        {
            m_isPress = false;
            return;
        }

        if (!m_canUseItem)
        {
            return;
        }
        m_canUseItem = false;
        m_useItemInterval = INTERVALTIME;
        HeroInfo heroInfo = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        if (heroInfo == null)
        {
            return;
        }
        if (null == m_lastItem)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1202));
            return;
        }
        // config_value[0] of maxLevel is the hard limit; at or above it, text 770 shows.
        int maxLv = XMLManager.GetBaseConfigDSTplt("maxLevel").config_value[0];
        if (heroInfo.level >= maxLv)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(770));
            return;
        }
        // Use is allowed when the hero is below the player's level, or at the same level with exp
        // under need minus 1. For example, with player and hero both at 10 and need 500, exp 498
        // passes, while 499 is refused with text 724 and the hold loop stops.
        if ((XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level) && heroInfo.level == GameManager.uInfo.level && heroInfo.exp < XMLManager.GetBaseHeroexpDSTplt(heroInfo.level).hero_need_exp - 1)
            || heroInfo.level < GameManager.uInfo.level)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(6230), XMLManager.GetBaseItemSDTplt(m_lastItem.id).effect_num));
            Debugger.Log(string.Format("使用{0}", m_lastItem.uid), "#00ff00");
            m_btnType = (int)HeroLevelAllType.HERO_LEVEL_ALLTYPE_NO;
            TcpSend.RequestHeroLevelUp(heroInfo.uId, m_lastItem.uid, (int)HeroLevelType.HERO_LEVEL_TYPE, (int)HeroLevelAllType.HERO_LEVEL_ALLTYPE_NO);
            if (GuideManager.instance.pathIndex == 15 && GuideManager.instance.stepIndex == 9)
            {
                //设置接收消息等待
                GameManager.instrance.isWaitReceive = true;
            }
            if (GuideManager.instance.OpenGuide)
            {
                m_isSendTcp = true;
            }
            // Using the last of a stack clears the selection locally, so the next DoShow picks the
            // first row.
            if (m_lastItem.num == 1)
            {
                m_lastItem.IsSelect = false;
                m_lastItem = null;
                m_chooseUid = 0;
            }
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(724));
            m_isMaxLv = true;
            StopCoroutine("StartPressUseItem");
            return;
        }
    }

    /// <summary>
    /// Same guards as DoUse, but throttled by m_canPress instead of the cooldown. Item uid 0 with
    /// the all type asks to use all items.
    /// </summary>
    void DoAllUse(GameObject obj)
    {
        if (GuideManager.instance.OpenGuide && !GuideManager.instance.isTipGuide && m_isSendTcp)//新手引导的时候，只能发一次tcp请求
        {
            return;
        }
        if (!UITool.CheckGuideIsOpen("openHeroUpgrade"))
        {
            return;
        }

        if (!m_canPress)
        {
            return;
        }
        if (null == m_lastItem)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1202));
            return;
        }
        HeroInfo heroInfo = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        if (heroInfo == null)
        {
            return;
        }
        int maxLv = XMLManager.GetBaseConfigDSTplt("maxLevel").config_value[0];
        if (heroInfo.level >= maxLv)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(770));
            return;
        }
        // Locked after the limit check; StartPressAllUse at the end unlocks it 0.33 s later
        // whether or not a request was sent.
        m_canPress = false;
        if ((XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level) && heroInfo.level == GameManager.uInfo.level && heroInfo.exp < XMLManager.GetBaseHeroexpDSTplt(heroInfo.level).hero_need_exp - 1)
            || heroInfo.level < GameManager.uInfo.level)
        {
            m_btnType = (int)HeroLevelAllType.HERO_LEVEL_ALL_TYPE;
            TcpSend.RequestHeroLevelUp(heroInfo.uId, 0, (int)HeroLevelType.HERO_LEVEL_TYPE_NO, (int)HeroLevelAllType.HERO_LEVEL_ALL_TYPE);
            if (GuideManager.instance.pathIndex == 15 && GuideManager.instance.stepIndex == 9)
            {
                //设置接收消息等待
                GameManager.instrance.isWaitReceive = true;
            }
            if (GuideManager.instance.OpenGuide)
            {
                m_isSendTcp = true;
            }
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(724));
            m_isMaxLv = true;
            StopCoroutine("StartPressUseItem");
        }
        StartCoroutine("StartPressAllUse");
    }

    /// <summary>
    /// Each call raises the bar by three times deltaTime until it reaches m_newSlider. Then, with
    /// no levels left, it snaps and stops. Otherwise it steps one level: bar to 0, label from the
    /// hero's current level, and a target of 1 again, except on the last level, whose target is the
    /// exp fraction.
    /// </summary>
    void WaitExp()
    {

        if (m_expSlider.value < m_newSlider)
        {
            m_expSlider.value += Time.deltaTime * 3;
        }
        else
        {
            if (m_UpLv <= 0)
            {
                m_expSlider.value = m_newSlider;
                CancelInvoke("WaitExp");
                UIManager.instance.heroLevelUpInfo = null;
                return;
            }
            //升级
            HeroInfo heroInfo = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
            m_expSlider.value = 0;
            // Trace from level 5 at 0.25 to level 7 with exp 120 of 300: the bar fills to 1 and
            // shows LV6, fills to 1 again and shows LV7, then fills to 0.4 and stops. The label
            // reads 120/300 from the first step on.
            m_nextExp = XMLManager.GetBaseHeroexpDSTplt(heroInfo.level).hero_need_exp;
            if (!XMLManager.baseHeroexpDS.HasTemplate(heroInfo.level + 1))
            {
                m_expSlider.value = 1;
                ComTool.SetLabel(m_expLab, 770);
            }
            else
            {
                m_newSlider = heroInfo.exp / (float)m_nextExp;
                m_expLab.text = heroInfo.exp + "/" + m_nextExp;
            }
            m_UpLv--;
            m_lastLv++;
            m_lv.text = "LV" + m_lastLv;
            if (m_UpLv <= 0)
            {
                // Last step: calling at once with the bar at 0 starts the climb to the exp
                // fraction, or finishes at once when that fraction is 0.
                WaitExp();
            }
            else
            {
                m_newSlider = 1;
            }
        }
    }

    /// <summary>
    /// Removes any old effect first and sets the target to 1, so the current level's bar fills
    /// before WaitExp steps levels. The effect is scaled up under the slider and removed after 1.5
    /// s.
    /// </summary>
    void WaitLvUp()
    {
        CancelInvoke("RemoveEffect");
        RemoveEffect();
        m_newSlider = 1;
        levelUp_effect = PoolManager.instrance.GetResource("FX_Ui_YingXiongShengJi", m_expSlider.transform, LayerMask.NameToLayer("UI"));
        levelUp_effect.transform.localScale = new Vector3(540, 540, 540);
        GameManager.instrance.PlaySound("Jingyan");
        InvokeRepeating("WaitExp", 0, Time.deltaTime);
        Invoke("RemoveEffect", 1.5f);
    }

    /// <summary>
    /// Nulling after recycling lets later calls skip an effect that was already returned.
    /// </summary>
    void RemoveEffect()
    {
        if (null != levelUp_effect)
        {
            PoolManager.instrance.RecycleResource(levelUp_effect);
            levelUp_effect = null;
        }
    }
}
