/*
 * Shows one talent skill slot of a hero. Its id packs a skill template in id / 100 and a level in
 * id % 100, so 10305 is template 103 at level 5. Init draws either the level-up costs of an open
 * skill or the activation cost of a locked one. The button handler checks level, books and magic
 * stones before sending the level-up or activation request. Results come back as events subscribed
 * while enabled, and the matching slot plays pooled effects that timed Invoke calls recycle;
 * level-up clicks are throttled by a flag that Update re-enables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroTalentSkillItem : ItemBase
{
    /// <summary>
    /// Seconds after a level-up attempt before the button responds again.
    /// </summary>
    private const float INTERVAL = 0.3f;  //进阶节流阀

    private UITable m_msgTable;
    private UILabel m_skillName;
    private UILabel m_needMagicStone;
    private UILabel m_needBook;
    private UISprite m_lvupBtn;
    private UILabel m_lvupLabel;
    private UISprite m_forgetBtn;
    private int m_heroId;
    private bool m_open;
    private UISprite skillBookIcon;

    private Transform m_effectPanel;
    private GameObject m_effect;
    private GameObject m_effect1;

    private GameObject m_magicStoneIcon;
    private GameObject m_bookIcon;
    private bool m_canClick = true;
    private float m_interval = 0f;

    private void Awake()
    { 
        DoAwake();
        m_msgTable = transform.FindChild("Msg").GetComponent<UITable>();
        m_skillName = m_msgTable.transform.FindChild("Name").GetComponent<UILabel>();
        m_needMagicStone = m_msgTable.transform.FindChild("MagicStone").GetComponent<UILabel>();
        m_magicStoneIcon = m_needMagicStone.transform.FindChild("Icon").gameObject;
        m_needBook = m_msgTable.transform.FindChild("Book").GetComponent<UILabel>();
        m_lvupBtn = transform.FindChild("LvUpButton").GetComponent<UISprite>();
        m_lvupLabel = m_lvupBtn.transform.FindChild("Label").GetComponent<UILabel>();
        m_forgetBtn = transform.FindChild("ForgetButton").GetComponent<UISprite>();
        m_effectPanel = transform.FindChild("EffectPanel");
        skillBookIcon = m_lvupBtn.transform.FindChild("Icon").GetComponent<UISprite>();
        

        m_bookIcon = m_msgTable.transform.FindChild("Book/Icon").gameObject; 
        // 消耗魔魂石和技能书提示
        UIEventListener.Get(m_magicStoneIcon.gameObject).onPress = ShowMagicStoneTips;
        UIEventListener.Get(m_magicStoneIcon.gameObject).onDragOut = DoHideMagicStoneTips;
        UIEventListener.Get(m_bookIcon.gameObject).onPress = ShowBookTips;
        UIEventListener.Get(m_bookIcon.gameObject).onDragOut = DoHideMagicStoneTips;

        UIEventListener.Get(m_lvupBtn.gameObject).onClick = DoActiveOrLevelUpSkill;
        UIEventListener.Get(m_forgetBtn.gameObject).onClick = DoForgetSkill;
    }

    public void ShowMagicStoneTips(GameObject go,bool ispress)
    {
        if (ispress)
        {
            UIManager.instance.ShowMsgTips(XMLManager.GetContentDSTplt(2198), "UI_SingMsgTipsPanel");
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    public void ShowBookTips(GameObject go,bool ispress)
    {
        if (ispress)
        {
            // The book item comes from the skill template, so the tip shows the book needed for
            // this skill.
            T_base_skillcommon_Template temp = XMLManager.GetSkillCommonDSTplt(m_showId / 100);
            UIManager.instance.ShowMsgTips(temp.item_id);
        }
        else
        {
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    public void DoHideMagicStoneTips(GameObject obj)
    {
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }
    void OnEnable()
    {
        // Handlers are removed with the same delegates in OnDisable, so hidden slots do not react
        // to results.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentSkillUp), ShowUpEffect);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentActive), ShowActiveEffect);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentSkillUp), ShowUpEffect);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroTalentActive), ShowActiveEffect);

    }

    void Update()
    {
        // Counts elapsed time from the moment a click cleared the flag; after 0.3 seconds clicks
        // work again.
        if (!m_canClick)
        {
            if (m_interval < INTERVAL)
            {
                m_interval += Time.deltaTime;
            }
            else
            {
                m_canClick = true;
            }
        }
    }

    /// <summary>
    /// The m_open and m_heroId values set here drive the button handlers, so Init must run before
    /// the slot is clicked.
    /// </summary>
    public void Init(int id, bool open, int hero_id,int index)
    {
        m_showId = id;
        T_base_skillcommon_Template temp = XMLManager.GetSkillCommonDSTplt(id / 100);
        m_icon.spriteName = temp.pic;
        m_skillName.text = temp.name;
        m_open = open;
        m_heroId = hero_id;
        if (open)
        {
            skillBookIcon.enabled = false;
            // Level of the skill; it also picks the cost row, so level 5 pays the costs stored in
            // the level-5 exp template.
            int lvl = id % 100;
            m_icon.color = Color.white;
            m_skillName.text += " Lv" + lvl;
            // A template for id + 1 means a next level exists; without it the skill is at its cap
            // and costs are hidden.
            if (XMLManager.baseSkilldetailedDS.HasTemplate(id+1))
            {
                T_base_exp_Template exp = XMLManager.GetBaseHeroexpDSTplt(lvl);
                m_needMagicStone.gameObject.SetActive(true);
                m_needMagicStone.text = exp.otc_skill_magic_stone.ToString();
                // Costs turn red when the player holds less than needed.
                m_needMagicStone.color = GameManager.uInfo.magicStone >= exp.otc_skill_magic_stone ? Color.white : Color.red;
                m_needBook.text = exp.otc_skill_book.ToString();
                int count = 0;
                // A book id with no item template counts as zero books held.
                if (XMLManager.baseItemDS.HasTemplate(temp.item_id))
                {
                    count = GameManager.instrance.GetItemNum(temp.item_id);
                }
                m_needBook.color = count >= exp.otc_skill_book ? Color.white : Color.red;
                
                ComTool.SetLabel(m_lvupLabel, 422);
                m_msgTable.repositionNow = true;
                // Centered because the button's book icon is hidden in this branch.
                m_lvupLabel.transform.localPosition = Vector3.zero;
                if (exp.otc_skill_book > 0)
                {
                    m_needBook.gameObject.SetActive(true);
                }
                else
                {
                    m_needBook.gameObject.SetActive(false);
                }
            }
            else
            {
                m_needMagicStone.gameObject.SetActive(false);
                m_needBook.gameObject.SetActive(false);
                ComTool.SetLabel(m_lvupLabel, 770);
                skillBookIcon.enabled = true;
                // Shifted right to clear the book icon enabled just above.
                m_lvupLabel.transform.localPosition = new Vector3(25, 0, 0);
            }
            // Open skills always have the forget button visible.
            if (!m_forgetBtn.gameObject.activeSelf)
            {
                m_forgetBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            // A locked skill shows a black icon and the level-1 activation cost; the forget button
            // is hidden since there is nothing to forget.
            m_icon.color = Color.black;
            ComTool.SetLabel(m_lvupLabel, 1274);
            m_needMagicStone.gameObject.SetActive(true);
            m_needBook.gameObject.SetActive(true);
            T_base_exp_Template exp = XMLManager.GetBaseHeroexpDSTplt(1);
            m_needMagicStone.text = exp.otc_skill_magic_stone.ToString();
            m_needMagicStone.color = GameManager.uInfo.magicStone >= exp.otc_skill_magic_stone ? Color.white : Color.red;
            //需要魂石
            m_needBook.gameObject.SetActive(false);
            int count = 0;
            if (XMLManager.baseItemDS.HasTemplate(temp.item_id))
            {
                count = GameManager.instrance.GetItemNum(temp.item_id);
            }
            // The button text depends on whether the held books reach the level-1 requirement;
            // with too few, the book icon is shown and the label moved right.
            if (count >= XMLManager.GetBaseHeroexpDSTplt(1).otc_skill_book)
            {
                skillBookIcon.enabled = false;
                m_lvupLabel.text = XMLManager.GetContentDSTplt(765);
                m_lvupLabel.transform.localPosition = Vector3.zero;
            }
            else
            {
                skillBookIcon.enabled = true;
                m_lvupLabel.text = XMLManager.GetContentDSTplt(1274);
                m_lvupLabel.transform.localPosition = new Vector3(20, 0, 0);
            }
            if (m_forgetBtn.gameObject.activeSelf)
            {
                m_forgetBtn.gameObject.SetActive(false);
            }
            m_msgTable.repositionNow = true;
        }
    }

    /// <summary>
    /// 激活或升级技能包括学习技能书
    /// </summary>
    /// <param name="obj"></param>
    private void DoActiveOrLevelUpSkill(GameObject obj)
    {
        // Nothing happens unless the hero is owned; the throttle only applies to owned heroes.
        HeroInfo heroInfo = GameManager.instrance.IsContain(m_heroId, GameManager.heroDic);
        if (heroInfo != null)
        {
            if (!m_canClick)
            {
                return;
            }
            int lvl = m_showId % 100;
            int count = 0;
            T_base_skillcommon_Template skillCommon = XMLManager.GetSkillCommonDSTplt(m_showId / 100);
            if (XMLManager.baseItemDS.HasTemplate(skillCommon.item_id))
            {
                count = GameManager.instrance.GetItemNum(skillCommon.item_id);
            }
            else
            {
                count = 0;
            }
            if (m_open)
            {
                if (!XMLManager.baseSkilldetailedDS.HasTemplate(m_showId + 1))
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(770));
                    return;
                }
                // Required player level is the next skill level times a config factor: with factor
                // 5 and skill level 3, the player needs level 20.
                if (GameManager.uInfo.level < (lvl + 1) * XMLManager.GetBaseConfigDSTplt("otcSkillLvParam").config_value[0])
                {
                    UIManager.instance.CreateFlyText(String.Format(XMLManager.GetContentDSTplt(1663), (lvl + 1) * XMLManager.GetBaseConfigDSTplt("otcSkillLvParam").config_value[0]));
                    return;
                }
                // When short on books, a drop tip of "0" stays silent, other non-numeric tips show
                // as text, and a numeric tip opens the drop source for the book.
                if (count < XMLManager.GetBaseHeroexpDSTplt(lvl).otc_skill_book)
                {
                    T_base_item_Template bookItemTplt = XMLManager.GetBaseItemSDTplt(skillCommon.item_id);
                    int val = 0;
                    int.TryParse(bookItemTplt.drop_tip[0], out val);
                    if (bookItemTplt.drop_tip[0] == "0")
                    {
                        return;
                    }
                    if (val == 0)
                    {
                        UIManager.instance.CreateFlyText(bookItemTplt.drop_tip[0] );
                        return;
                    }

                    UIManager.instance.OpenInstanceInfo(skillCommon.item_id, 0);
                    return;
                }
                if (GameManager.uInfo.magicStone < XMLManager.GetBaseHeroexpDSTplt(lvl).otc_skill_magic_stone)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1051));
                }
                else
                {
                    TcpSend.RequestHeroSkillUp(heroInfo.uId, m_showId,1,0);
                }

                // The throttle starts even when the magic-stone check failed, so the warning
                // cannot be repeated faster either.
                m_canClick = false;
                m_interval = 0f;
            }
            else
            {
                if (GameManager.uInfo.magicStone < XMLManager.GetBaseHeroexpDSTplt(1).otc_skill_magic_stone)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1051));
                    return;
                }
                // While the guide runs and is not a tip guide, the activation is sent only at path
                // index 3. It carries the key step of the guide's second entry, and the game then
                // waits for the reply.
                if (GuideManager.instance.m_OpenGuide && !GuideManager.instance.isTipGuide)
                {
                    if (GuideManager.instance.pathIndex == 3)
                    {
                        RecordNoviceProcess input = new RecordNoviceProcess();
                        input.pathIndex = GuideManager.instance.pathIndex;
                        input.stepIndex = XMLManager.GetGuide(GuideManager.instance.pathIndex)[1].key_step;
                        input.type = 0;
                        TcpSend.RequestHeroSkillActive(heroInfo.uId, m_showId,input);
                        GameManager.instrance.isWaitReceive = true;
                    }
                }
                else
                {
                    TcpSend.RequestHeroSkillActive(heroInfo.uId, m_showId);
                }
            }
        }
    }

    private void DoForgetSkill(GameObject obj)
    {
        HeroInfo heroInfo = GameManager.instrance.IsContain(m_heroId, GameManager.heroDic);
        if (heroInfo != null)
        {
            // A skill found in otcSkillList for this hero cannot be forgotten and shows a message
            // instead; otherwise the forget event carries the hero uid and skill id to a listener.
            for (int i = GameManager.otcSkillList.Count,j = 0; j < i; j++)
            {
                if (GameManager.otcSkillList[j].skillId == m_showId && GameManager.otcSkillList[j].heroId == m_heroId)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1223));
                    return;
                }
            }
            NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ForgetTalentSkill), heroInfo.uId, m_showId);
        }
    }
    private void ShowUpEffect(params object[] args)
    {
        // args[0] must be the List<SkillInfo> sent with the event; the matching entry is the one
        // from the same skill template.
        List<SkillInfo> skillInfoList = (List<SkillInfo>)args[0];
        for (int i = 0; i < skillInfoList.Count; i++)
        {
            if (skillInfoList[i].skillId/100 == m_showId/100)
            {
                // Effects play only when the reported id is higher than the shown one, meaning the
                // level went up.
                if (m_showId < skillInfoList[i].skillId)
                {
                    // A pending removal is cancelled and old effects recycled first, so a quick
                    // second upgrade does not lose its new effect to the earlier timer.
                    CancelInvoke("RemoveEeffect");
                    RemoveEeffect(); 
                    // This effect is parented to the effect panel, unlike the activation effect,
                    // which sits on the icon.
                    m_effect = PoolManager.instrance.GetResource("FX_Ui_JiNengShengJi", m_effectPanel, LayerMask.NameToLayer("UI"));
                    if (null != m_effect1)
                    {
                        m_effect1.SetActive(false);
                        m_effect1.SetActive(true);
                    }
                    else
                    {
                        m_effect1 = PoolManager.instrance.GetResource("FX_Ui_LeveUp", m_effectPanel, LayerMask.NameToLayer("UI"));
                    }
                    // Invoke calls methods by name, so renaming RemoveEeffect or ShowIcon breaks
                    // these timers without a compile error.
                    Invoke("RemoveEeffect",2f);
                }
                break;
            }
        }
    }

    private void ShowActiveEffect(params object[] args)
    {
        List<SkillInfo> skillInfoList = (List<SkillInfo>)args[0];
        for (int i = 0; i < skillInfoList.Count; i++)
        {
            if (skillInfoList[i].skillId / 100 == m_showId / 100)
            {
                CancelInvoke("RemoveEeffect");
                RemoveEeffect();
                // The icon is darkened under the activation effect and turned white again by
                // ShowIcon after 0.8 seconds.
                m_effect = PoolManager.instrance.GetResource("FX_Ui_TianFuJiHuo", m_icon.transform, LayerMask.NameToLayer("UI"));
                m_icon.color = Color.black;
                Invoke("ShowIcon", 0.8f);
                Invoke("RemoveEeffect", 2f);
                GameManager.instrance.PlaySound("Tianfujineng");
                break;
            }
        }
    }

    private void ShowIcon()
    {
        m_icon.color = Color.white;
    }

    private void RemoveEeffect()
    {
        // References are cleared after recycling, so a later call, manual or timed, does not
        // return the same object to the pool twice.
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect);
            m_effect = null;
        }
        if (null != m_effect1)
        {
            PoolManager.instrance.RecycleResource(m_effect1);
            m_effect1 = null;
        }
    }
}
