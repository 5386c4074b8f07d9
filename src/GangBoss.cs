/*
 * Drives the gang boss panel from one server boss-info message. SetInfo fills in the contribution,
 * the bosses that can be called at the given boss level, the countdown and the award hint. It also
 * shows either the call button or the kill button with the boss health bar. Calling only sends a
 * request; the summon animation runs when the Action_CallBoss event arrives or when SetInfo gets
 * type 1, and it cycles the drop icons before revealing the boss and a pooled effect. When the
 * countdown runs out it asks the server for fresh info, and fighting stores the boss data on
 * GameManager before requesting the battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GangBoss : MonoBehaviour
{
    private UILabel m_myContribute;
    private UILabel m_bossName;
    private UIScrollView m_bossItemScrollView;
    private UIGrid m_bossItemGrid;
    private GameObject m_boss;
    private UISprite m_dropIcon;

    private GameObject m_rulePanel;

    private GameObject m_callBtn;
    private UILabel m_callNeedContribute;
    private GameObject m_killBtn;

    private List<BossNameItem> m_bossNameList = new List<BossNameItem>();
    /// <summary>
    /// Drop icon sprite names in list order, cycled by the summon animation.
    /// </summary>
    private List<string> m_iconSprNameList = new List<string>();

    private int m_bossId;
    private int m_callBossNeedContribute;
    private int m_contribute;
    /// <summary>
    /// Number of boss entries shown after the last SetInfo. It is also the count of pooled list
    /// items in use; those past it are hidden.
    /// </summary>
    private int m_canCallBossNum;

    private GameObject m_effectMask;
    private selvavel.proto.message.SyncGangBossInfoMsg m_bossInfo;
    private UISlider m_floodSlider;
    private UILabel m_curFloodLab;
    private GameObject m_bossEffect;
    private Transform m_bossEffectTran;
    private UILabel m_countDownTimeLab;
    /// <summary>
    /// Seconds left on the countdown, reduced by CountTime. It is also read after the summon
    /// animation to decide whether the countdown label shows again.
    /// </summary>
    private float m_countTime;
    private UILabel m_killTips;

    private UITable m_ruleTable;
    private UILabel m_awardTips;
    private UILabel m_awardTips2;

    private void Awake()
    {
        m_myContribute = transform.FindChild("Center/MyContribute").GetComponent<UILabel>();
        m_bossName = transform.FindChild("Center/BossName").GetComponent<UILabel>();
        m_bossItemScrollView = transform.FindChild("Center/LeftBg/BossNameList").GetComponent<UIScrollView>();
        m_bossItemGrid = m_bossItemScrollView.transform.FindChild("Grid").GetComponent<UIGrid>();
        m_boss = transform.FindChild("Center/RightBg/Boss").gameObject;
        m_dropIcon = transform.FindChild("Center/RightBg/DropIcon").GetComponent<UISprite>();

        m_rulePanel = transform.FindChild("Center/RulePanel").gameObject;
        m_callBtn = transform.FindChild("Center/CallBtn").gameObject;
        m_callNeedContribute = m_callBtn.transform.FindChild("NeedContr").GetComponent<UILabel>();
        m_killBtn = transform.FindChild("Center/KillBtn").gameObject;

        m_effectMask = transform.FindChild("EffectMask").gameObject;

        m_floodSlider = transform.FindChild("Center/RightBg/Slider").GetComponent<UISlider>();
        m_curFloodLab = m_floodSlider.transform.FindChild("Num").GetComponent<UILabel>();

        m_bossEffectTran = m_boss.transform.FindChild("Tran");

        m_countDownTimeLab = transform.FindChild("Center/CountDown").GetComponent<UILabel>();

        m_killTips = transform.FindChild("Center/KillTips").GetComponent<UILabel>();

        m_awardTips = transform.FindChild("Center/AwardTips").GetComponent<UILabel>();
        m_awardTips2 = transform.FindChild("Center/AwardTips/Label").GetComponent<UILabel>();

        m_ruleTable = m_rulePanel.transform.FindChild("Table").GetComponent<UITable>();

        m_bossItemGrid.onReposition = ResetPosition;
        UIEventListener.Get(m_callBtn).onClick = DoCallBoss;
        UIEventListener.Get(m_killBtn).onClick = DoKillBoss;

        UIEventListener.Get(transform.FindChild("Mask").gameObject).onClick = DoCloseBossPanel;
        UIEventListener.Get(transform.FindChild("Center/CloseBtn").gameObject).onClick = DoCloseBossPanel;
        UIEventListener.Get(transform.FindChild("Center/RuleBtn").gameObject).onClick = DoShowRulePanel;

        UIEventListener.Get(m_rulePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseRulePanel;
        UIEventListener.Get(m_rulePanel.transform.FindChild("Mask").gameObject).onClick = DoCloseRulePanel;


        // The call cost is the first value of the gangBossCost config entry, read once when the
        // panel wakes.
        m_callBossNeedContribute = XMLManager.GetBaseConfigDSTplt("gangBossCost").config_value[0];
        m_callNeedContribute.text = m_callBossNeedContribute.ToString();
    }

    void OnEnable()
    {
        // The summon animation is hooked to the global event only while the panel is enabled, and
        // OnDisable unhooks it so a hidden panel does not react.
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CallBoss), ShowCallBossEffect);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CallBoss), ShowCallBossEffect);
        // A pending mask close is cancelled and run at once, so disabling the panel mid-animation
        // still recycles the boss effect and clears the mask.
        CancelInvoke("CloseEffectMask");
        CloseEffectMask();
    }

    public void SetInfo(selvavel.proto.message.SyncGangBossInfoMsg info, int contribute, int boss_level, int type)
    {
        m_dropIcon.gameObject.SetActive(false);
        // The string form pairs with the string StartCoroutine below, so a countdown from an
        // earlier call is stopped before a new one may start.
        StopCoroutine("CountTime");
        m_bossInfo = info;
        m_contribute = contribute;
        m_myContribute.text = contribute.ToString();
        m_bossId = info.id;
        m_canCallBossNum = 0;
        m_iconSprNameList.Clear();
        m_killTips.text = string.Empty;
        m_boss.SetActive(info.baseId > 0);

        // A positive gap between createDate and the current server time starts a countdown; e.g. a
        // gap of 90 gives a label that ticks from 90 down to 0.
        m_countTime = info.createDate - GameManager.uInfo.sysCurrentTime;
        if (m_countTime > 0)
        {
            StartCoroutine("CountTime");
            m_countDownTimeLab.gameObject.SetActive(true);
        }
        else
        {
            m_countDownTimeLab.gameObject.SetActive(false);
        }

        T_base_gang_boss_level_Template bossLevelTempl = XMLManager.GetGangBossLevel(boss_level);
        for (int i = 0; i < bossLevelTempl.boss.Count; i++)
        {
            // Boss ids with no template are skipped without using a list slot.
            if (!XMLManager.baseGangBoss.HasTemplate(bossLevelTempl.boss[i])) continue;
            T_base_gang_boss_Template bossTempl = XMLManager.GetGangBoss(bossLevelTempl.boss[i]);
            // List items are reused by index: a missing one is taken from the pool and added, and
            // an inactive one is reactivated. Any items left past m_canCallBossNum afterwards are
            // hidden below.
            if (m_canCallBossNum >= m_bossNameList.Count)
            {
                BossNameItem bItem = PoolManager.instrance.GetResource("UI_BossNameItem", m_bossItemGrid.transform, -1).GetComponent<BossNameItem>();
                m_bossNameList.Add(bItem);
            }
            else if (!m_bossNameList[m_canCallBossNum].gameObject.activeSelf)
            {
                m_bossNameList[m_canCallBossNum].gameObject.SetActive(true);
            }
            m_bossNameList[m_canCallBossNum].Init(bossTempl);
            m_iconSprNameList.Add(bossTempl.dropIcon);

            m_canCallBossNum++;
            // The kill hint comes from whichever listed boss matches the summoned boss id.
            if (m_bossInfo.baseId > 0 && bossTempl.id == info.baseId) 
                m_killTips.text = bossTempl.awardDesc;
        }
        if (m_canCallBossNum < m_bossNameList.Count)
        {
            for (int i = m_canCallBossNum; i < m_bossNameList.Count; i++)
            {
                m_bossNameList[i].gameObject.SetActive(false);
            }
        }
        // The grid repositions on its next update, and its onReposition callback then resets the
        // scroll view.
        m_bossItemGrid.repositionNow = true;

        // A positive id means a boss is already summoned, so the kill button and health bar
        // replace the call button.
        if (m_bossId > 0)
        {
            if (m_callBtn.activeSelf) m_callBtn.SetActive(false);
            if (!m_killBtn.activeSelf) m_killBtn.SetActive(true);

            T_base_gang_boss_Template boss = XMLManager.GetGangBoss(info.baseId);
            m_bossName.text = boss.name;

            m_floodSlider.gameObject.SetActive(true);
            // Full health is the init_life of the first monster in the instance tied to the gang's
            // average level. For example, life 3000 against init_life 12000 sets the slider to
            // 0.25 and the label to "3000/12000".
            T_base_instance_monster_Template m = XMLManager.GetInstanceMonster(XMLManager.GetGangBassInstance(info.avgLevel).instanceId);
            T_base_monster_Template monst = XMLManager.GetMonsterTplt(m.monster_info[0][0]);
            m_floodSlider.value = (float)info.life / monst.init_life;
            m_curFloodLab.text = info.life + "/" + monst.init_life;
        }
        else
        {
            m_floodSlider.gameObject.SetActive(false);
            if (!m_callBtn.activeSelf) m_callBtn.SetActive(true);
            if (m_killBtn.activeSelf) m_killBtn.SetActive(false);

            ComTool.SetLabel(m_bossName, 1313);
            //贡献不够的时候召唤变灰
            m_callBtn.GetComponent<UISprite>().color = contribute >= m_callBossNeedContribute && m_canCallBossNum > 0 ? Color.white : Color.black;
        }

        //显示奖励提示
        if (info.playerId == GameManager.uInfo.playerId)
        {
            // The player who summoned the current boss gets the label moved and a second line with
            // the boss cash reward. Other players see only one hint, and only while a boss is up.
            m_awardTips.transform.localPosition = new Vector3(603.8f, -430.7f, 0);// 击杀奖励 比平时多
            m_awardTips.gameObject.SetActive(true);
            ComTool.SetReplaceLabel(m_awardTips, 4049);

            T_base_gang_boss_Template boss = XMLManager.GetGangBoss(info.baseId);
            ComTool.SetReplaceLabel(m_awardTips2, 1742, boss.cash);
        }
        else if (info.baseId > 0)//boss召唤状态
        {
            m_awardTips.gameObject.SetActive(true);
            T_base_gang_boss_Template boss = XMLManager.GetGangBoss(info.baseId);
            ComTool.SetReplaceLabel(m_awardTips, 1748, boss.cash);
        }
        else
            m_awardTips.gameObject.SetActive(false);
        // This clears only the local parameter; m_bossInfo still holds the message for DoKillBoss.
        info = null;
    

        // Type 1 plays the summon animation right after the panel is filled.
        if (type == 1)
        {
            ShowCallBossEffect();
        }
    }


    private void ResetPosition()
    {
        m_bossItemScrollView.ResetPosition();
    }

    private void DoCloseBossPanel(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
    }

    private void DoShowRulePanel(GameObject obj)
    {
        m_rulePanel.SetActive(true);
        m_ruleTable.repositionNow = true;
    }

    private void DoCloseRulePanel(GameObject obj)
    {
        m_rulePanel.SetActive(false);
    }

    private void DoCallBoss(GameObject obj)
    {
        // The checks run in order. With no callable boss, text 1315 is shown; otherwise a
        // contribution below the cost shows 1314. Only when both pass is the call request sent.
        if (m_canCallBossNum <= 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1315));
            return;
        }
        if (m_contribute < m_callBossNeedContribute)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1314));
            return;
        }

        TcpSend.ReqGangBossCall();
    }

    private void DoKillBoss(GameObject obj)
    {
        // GameManager gets the fight type, instance, boss id, zero damage so far and average level
        // before the battle request, so the fight starts with them in place.
        GameManager.enter_fight_state = FightType.PVE;
        GameManager.instrance.instanceId = m_bossInfo.baseId;
        GameManager.instrance.unionBossId = m_bossId;
        GameManager.instrance.unionBossCutHp = 0;
        GameManager.instrance.unionLv = m_bossInfo.avgLevel;
        TcpSend.ReqGangBossBattle(m_bossId);
    }

    /// <summary>
    /// The params signature lets this serve as an event handler and also be called directly from
    /// SetInfo.
    /// </summary>
    private void ShowCallBossEffect(params object[] args)
    {
        m_effectMask.SetActive(true);
        m_boss.SetActive(false);
        m_dropIcon.gameObject.SetActive(true);
        m_callBtn.SetActive(false);
        m_floodSlider.gameObject.SetActive(false);
        m_countDownTimeLab.gameObject.SetActive(false);
        m_killTips.enabled = false;

        StartCoroutine(StartChangeIcon());
    }

    private IEnumerator StartChangeIcon()
    {
        // The cycle length grows with the number of icons: one icon does not cycle, two cycle for
        // 2 s, three or four for 3 s, five or six for 4 s and more for 5 s.
        if (m_iconSprNameList.Count > 0)
        {
            float changeTimes = 0;
            switch (m_iconSprNameList.Count)
            {
                case 1:
                    changeTimes = 0;
                    break;
                case 2:
                    changeTimes = 2f;
                    break;
                case 3:
                case 4:
                    changeTimes = 3f;
                    break;
                case 5:
                case 6:
                    changeTimes = 4f;
                    break;
                default:
                    changeTimes = 5f;
                    break;
            }
            while (changeTimes > 0)
            {
                // Each step shows one icon for 0.1 s and subtracts 0.1 from the remaining time.
                // Setting i to -1 at the last icon makes the loop wrap back to 0, so only the time
                // check ends it. With three icons, about 30 steps show each icon about ten times.
                for (int i = 0; i < m_iconSprNameList.Count; i++)
                {
                    m_dropIcon.spriteName = m_iconSprNameList[i];
                    yield return new WaitForSeconds(0.1f);
                    if (i == m_iconSprNameList.Count - 1)
                    {
                        i = -1;
                    }
                    changeTimes -= 0.1f;
                    if (changeTimes <= 0) 
                        break;
                }
            }
        }
        // Whatever the icon count, the reveal then shows the boss, kill button and health bar,
        // plays the sound, spawns the effect under the boss and closes the mask two seconds later.
        m_dropIcon.gameObject.SetActive(false);
        m_boss.SetActive(true);
        m_killBtn.SetActive(true);
        m_floodSlider.gameObject.SetActive(true);
        m_killTips.enabled = true;
        GameManager.instrance.PlaySound("Zhaohuan");
        if (m_countTime > 0)
        {
            m_countDownTimeLab.gameObject.SetActive(true);
        }
        m_bossEffect = PoolManager.instrance.GetResource("FX_Ui_XiaoBingTuPo", m_bossEffectTran, LayerMask.NameToLayer("UI"));
        Invoke("CloseEffectMask", 2f);
    }

    private void RemoveBossEffect()
    {
        if (null != m_bossEffect)
        {
            PoolManager.instrance.RecycleResource(m_bossEffect, false);
            m_bossEffect = null;
        }
    }

    private void CloseEffectMask()
    {
        RemoveBossEffect();
        m_effectMask.SetActive(false);
    }

    private IEnumerator CountTime()
    {
        // The loop also shows 0 before it ends. After that the label hides and fresh boss info is
        // requested from the server.
        while (m_countTime >= 0)
        {
            m_countDownTimeLab.text = MyTool.GetSystemTime(m_countTime, 3);
            yield return new WaitForSeconds(1f);
            m_countTime--;
        } 
        m_countDownTimeLab.gameObject.SetActive(false);
        TcpSend.ReqGangBossInfo();

        yield return null;
    }

}
