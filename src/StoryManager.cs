/*
 * Runs scripted tutorial sequences inside battles. BattleGuide picks a chapter routine from
 * GameManager.instrance.instanceId, and each routine reads m_guideChapIndex as a step counter,
 * acts on the step it recognises, then moves the counter on; chapter 3 and the 999998 routine also
 * do per-call upkeep after that. Steps hand control back and forth with BattleManager through the
 * SetControlle/SetAllNav pair, and they spawn pooled highlights, tips and dialogues and add
 * off-field skills to the battle view. Tips and highlights the steps track are appended to
 * m_battleTipObj, which CloseBattleGuideTip recycles and empties in one go. Timed steps are queued
 * with Invoke by method name, and query methods such as CanPutArmy, OpenKillArmy and
 * StopPutEnemyAction answer other systems according to the current step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
// Mise en œuvre du système de scénario
public class StoryManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance. Methods of this class also reach their
    /// own state through it, for example AddOpenOtcSkill and SetFifthChapSecondOtc.
    /// </summary>
    public static StoryManager instanrce;
    /// <summary>
    /// Step counter shared by whichever chapter routine is active. Branches compare against exact
    /// values, and some steps advance it by two in one call. A value with no branch leaves the
    /// routine waiting until the counter is moved on. The field is public, so it can also be
    /// changed from outside this class.
    /// </summary>
    public int m_guideChapIndex = 0;
    [HideInInspector]
    public bool m_openChapStoryGuide = false;
    [HideInInspector]
    public GameObject m_RecordHero;
    [HideInInspector]
    public List<GameObject> m_battleTipObj = new List<GameObject>();
    /// <summary>
    /// m_needArmyPowNum is the morale cost (the army template's consume) that a step compares with
    /// battleView.model.moraleAddNum. m_putArmyNum counts how often SetPutArmyStoryGuide re-showed
    /// its tip; CloseBattleGuideTip advances instance 999998 when it reaches 2.
    /// </summary>
    private int m_needArmyPowNum = 0, m_putArmyNum = 0;
    /// <summary>
    /// Passed as the last argument of CreateMonster by CreateGuideThirdMonster and
    /// GuideCreateMonster; SetGuideMonster overwrites it before scheduling a spawn.
    /// </summary>
    private int mCreateEnemyCount = 1;              //第二章创建的怪物
    /// <summary>
    /// Snapshot of active Boss-layer enemies taken by FindBoss. HideBattleEnemys and RemoveBoss
    /// work on this snapshot rather than on the live enemy list, so units spawned after FindBoss
    /// are left alone.
    /// </summary>
    private List<GameObject> mCurrentListEnemys = new List<GameObject>();
    void Awake()
    {
        instanrce = this;
    }

    public void ShowLeftBtn()
    {
        Debug.Log("开启小兵");
        // Hands control away with SetControlle(false)/SetAllNav(true) before opening the left
        // button panel. The same pair comes before every dialogue or tip in this class, and the
        // reversed pair (true/false) hands play back.
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        BattleControl.instrance.battleView.OpenLeftBtn();

    }
    /// <summary>
    /// Shows off-field skill slot index through OpenGuideOtc, so index must be valid both for
    /// battleView.m_skillSlot and for GameManager.otcSkillList.
    /// </summary>
    public void ShowRightBtn(int index)
    {
        Debug.Log("开启天赋");
        OpenGuideOtc(index);
    }

    public void StopBattle()
    {
        // Same three calls as StopGuideAction: hand control away and close GuideManager's current
        // tip. SetTimeDoGuide reaches it after a delay.
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        GuideManager.instance.CloseTipObj();
    }

    public void SetTimeDoGuide(float timer)
    {
        // Invoke takes the method name as a string, so renaming StopBattle breaks this delay
        // without a compile error; timer is in seconds.
        Invoke("StopBattle", timer);
    }

    public void BattleGuide()
    {
        // Does nothing while the story flag is off or when the instance id matches none of the six
        // ids below. Steps with conditions are only re-checked when this method is called again,
        // so progress depends on repeated calls.
        if (m_openChapStoryGuide)
        {
            if (GameManager.instrance.instanceId == 101)
            {
                SetFirstChapterStory();
            }
            else if (GameManager.instrance.instanceId == 102)
            {
                SetSecondChapterStory();
            }
            else if (GameManager.instrance.instanceId == 103)
            {
                SetThirdChapterStory();
            }
            else if (GameManager.instrance.instanceId == 104)
            {
                SetFourChapterStory();
            }
            else if (GameManager.instrance.instanceId == 105)
            {
                SetFifthChapterStory();
            }
            else if (GameManager.instrance.instanceId == 999998)
            {
                SetEighthChaprerStory();
            }
        }
    }

    //设置第一章引导
    private void SetFirstChapterStory()
    {
        // Step 0 waits for an enemy in range, step 3 waits for enough morale, step 5 waits for
        // challenge 4, and step 6 runs on the next call. Steps 1, 2 and 4 have no branch here.
        if (m_guideChapIndex == 0)
        {
            #region 第一章
            if (BattleManager.instrance.enemys.Count != 0)
            {
                for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
                {
                    // Measures only against heros[0], which must exist. For example, with
                    // allowAttackDistance 3 the branch fires once any enemy is closer than 8
                    // units.
                    float dis = Vector3.Distance(BattleManager.instrance.enemys[i].transform.position, BattleManager.instrance.heros[0].transform.position);
                    if (dis < BattleManager.instrance.heros[0].gameObject.GetComponent<Controller>().skill.activeSkill[0].allowAttackDistance + 5)
                    {
                        // Only the first enemy found in range matters, because the method returns
                        // at the end of this block.
                        BattleControl.instrance.battleView.SetArmyCD();
                        BattleManager.instrance.SetControlle(false);
                        BattleManager.instrance.SetAllNav(true);
                        BattleControl.instrance.battleView.OpenLeftBtn();
                        // Clears without recycling, so objects still in the list stay in the scene
                        // but are no longer tracked.
                        m_battleTipObj.Clear();
                        GameObject uiBattle, lefTabBg, passText;
                        uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/0");
                        lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_5", uiBattle.transform, LayerMask.NameToLayer("UI"));
                        m_battleTipObj.Add(lefTabBg);
                        // The counter goes 0 → 1 here and 1 → 2 below. No branch handles 2, so
                        // this chapter waits until m_guideChapIndex reaches 3.
                        m_guideChapIndex++;
                        passText = PoolManager.instrance.GetResource("UI_BattleTip", uiBattle.transform, LayerMask.NameToLayer("UI"));
                        m_battleTipObj.Add(passText);
                        passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1217), new Vector2(206, -80));
                        m_guideChapIndex++;
                        uiBattle = null;
                        lefTabBg = null;
                        passText = null;
                        // Cost of army 20001, which step 3 compares with current morale.
                        m_needArmyPowNum = XMLManager.GetArmyTplt(20001).consume;
                        return;
                    }
                }
            }
            #endregion
        }
        else if (m_guideChapIndex == 3)
        {
            // For example, with consume 5 this fires once moraleAddNum reaches 5, provided fewer
            // than 10 armies are fighting. It leaves the counter at 5 after two increments.
            if (BattleControl.instrance.battleView.model.moraleAddNum >= m_needArmyPowNum && BattleManager.instrance.armyFightNum < 10)
            {
                GameObject uiBattle, lefTabBg, passText;
                uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/0");
                lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(lefTabBg);
                m_guideChapIndex++;
                passText = PoolManager.instrance.GetResource("UI_BattleTip", uiBattle.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(passText);
                passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1219), new Vector2(206, -80));
                m_guideChapIndex++;
                uiBattle = null;
                lefTabBg = null;
                passText = null;
            }
        }
        else if (m_guideChapIndex == 5)
        {
            // Exact match, so the dialogue opens only while cur_challenges_index equals 4.
            if (BattleManager.instrance.cur_challenges_index == 4)
            {
                BattleManager.instrance.SetControlle(false);
                BattleManager.instrance.SetAllNav(true);
                // Hides rather than recycles the first tracked object (the earliest highlight), so
                // CloseBattleGuideTip can still recycle it later.
                if (m_battleTipObj.Count != 0)
                {
                    if (m_battleTipObj[0].activeSelf)
                    {
                        m_battleTipObj[0].SetActive(false);
                    }
                }
                GameObject dialogue;
                dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
                dialogue.GetComponent<DialogueView>().SetDialogId(1021);
                // Moves 5 → 6, and the next BattleGuide call runs step 6 without any condition.
                m_guideChapIndex++;
            }
        }
        else if (m_guideChapIndex == 6)
        { 
            BattleManager.instrance.SetControlle(false);
            m_guideChapIndex++;
            GameObject inBattle, btnBtn;
            inBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomR/SkillTable/0");
            // These objects use the Guide layer instead of UI. The Fx_UI_kaiqi_ui effect below is
            // not added to m_battleTipObj, so CloseBattleGuideTip does not recycle it.
            btnBtn = PoolManager.instrance.GetResource("UI_GuideType_7", inBattle.transform, LayerMask.NameToLayer("Guide"));
            PoolManager.instrance.GetResource("Fx_UI_kaiqi_ui", inBattle.transform, LayerMask.NameToLayer("Guide"));
            m_battleTipObj.Add(btnBtn);
            GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("Guide"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(5358), new Vector2(458, -706));

            passText = null;
            inBattle = null;
            btnBtn = null;
            BattleManager.instrance.RecycleHeadIconArea();
            BattleManager.instrance.SetAllNav(true);
            #region 添加场外技能
            // Stores the off-field skill marker in GuideManager.m_guideObject at x -7.58, with the
            // z of the last entry in BattleManager.instrance.enemys. That list must be non-empty
            // here.
            GuideManager.instance.m_guideObject = PoolManager.instrance.GetResource("FX_outSide_skill", null);
            GuideManager.instance.m_guideObject.transform.localScale = new Vector3(1.5f, 1f, 1.5f);
            GuideManager.instance.m_guideObject.transform.localPosition = new Vector3(-7.58f, 0f, BattleManager.instrance.enemys[BattleManager.instrance.enemys.Count - 1].transform.localPosition.z);
            #endregion
        }
    }

    //设置第二章引导
    public void SetSecondChapterStory()
    {
        // Chapter 2 works as follows. Step 0 shows a highlight and a masked tip, and step 2 swaps
        // in a second highlight and tip. Step 4 hands play back and schedules the helper spawn,
        // step 6 adds skill 406001, and step 8 hides the last tracked object. Odd steps have no
        // branch.
        if (m_guideChapIndex == 0)
        {
            // Cost of army 20001, stored for later morale comparisons.
            m_needArmyPowNum = XMLManager.GetArmyTplt(20001).consume;
            BattleManager.instrance.SetControlle(false);
            BattleManager.instrance.SetAllNav(true);
            GameObject uiBattle, lefTabBg, passText;
            uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle");
            lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_10", uiBattle.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(lefTabBg);
            passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1774), new Vector2(0, -88));
            passText.GetComponent<BattleTip>().OpenMask(1, 1);

            passText = null;
            uiBattle = null;
            lefTabBg = null;
            m_guideChapIndex++;
        }
        else if (m_guideChapIndex == 2)
        {
            // Hides the first tracked object, the step-0 highlight, if the list still holds one.
            if (m_battleTipObj.Count != 0)
            {
                if (m_battleTipObj[0].activeSelf)
                {
                    m_battleTipObj[0].SetActive(false);
                }
            }
            GameObject uiBattle, lefTabBg, passText;
            uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle");
            lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_11", uiBattle.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(lefTabBg);
            GameObject dialogue = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(dialogue);
            dialogue.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1775), new Vector2(0, -88));
            dialogue.GetComponent<BattleTip>().OpenMask(1, 2);
            dialogue.GetComponent<BattleTip>().SetCameraInteraction(true);

            dialogue = null;
            uiBattle = null;
            lefTabBg = null;
            m_guideChapIndex++;
        }
        else if (m_guideChapIndex == 4)
        {
            // SetSecondOutsideHelp runs 10 seconds later whatever the player does meanwhile, and
            // it recycles all tracked tips itself.
            Invoke("SetSecondOutsideHelp", 10f);
            // Index 2 is the step-2 highlight when steps 0 and 2 each added their two objects. The
            // Count > 2 test keeps a shorter list from throwing.
            if (m_battleTipObj.Count > 2)
            {
                if (m_battleTipObj[2].activeSelf)
                {
                    m_battleTipObj[2].SetActive(false);
                }
            }
            m_guideChapIndex++;
            // The reversed pair hands play back to the player.
            BattleManager.instrance.SetControlle(true);
            BattleManager.instrance.SetAllNav(false);
        }
        else if (m_guideChapIndex == 6)
        {
            // AddOpenOtcSkill appends a guide light to m_battleTipObj, and step 8 later hides it
            // as the last entry.
            AddOpenOtcSkill(406001);
            m_guideChapIndex++;
        }
        else if (m_guideChapIndex == 8)
        {
            // Throws if the list is empty. Otherwise it hides the last tracked object, which is
            // the step-6 guide light unless something was added after it.
            m_battleTipObj[m_battleTipObj.Count - 1].SetActive(false);
            m_guideChapIndex++;
        }
    }

    //设置第三章引导
    private void SetThirdChapterStory()
    {
        // The chain handles steps 0, 3, 5 and 7, and for any other step it shows or hides the army
        // highlight according to morale. After the chain, every call checks step 1 against the
        // recorded hero's health and retargets all enemies.
        if (m_guideChapIndex == 0)
        {
            m_needArmyPowNum = XMLManager.GetArmyTplt(20001).consume;
            // heros[0] becomes the unit every enemy is forced to target in this chapter. The code
            // after the chain dereferences m_RecordHero, so step 0 has to run first.
            m_RecordHero = BattleManager.instrance.heros[0];
            m_guideChapIndex++;
            GameObject uiBattle, lefTabBg;
            uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/0");
            lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(lefTabBg);
            uiBattle = null;
            lefTabBg = null; 
            for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
            {
                // Points every current enemy at the recorded hero straight away; the loop at the
                // end of the method repeats this on every later call.
                BattleManager.instrance.enemys[i].GetComponent<Controller>().target = m_RecordHero;
            }
        }
        else if (m_guideChapIndex == 3)
        {
            // Uses >= rather than ==, so the dialogue fires at challenge 3 or any later one.
            if (BattleManager.instrance.cur_challenges_index >= 3)
            {
                BattleManager.instrance.SetControlle(false);
                BattleManager.instrance.SetAllNav(true);
                GameObject dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
                dialogue.GetComponent<DialogueView>().SetDialogId(1023);
                m_guideChapIndex++;
            }
        }
        else if (m_guideChapIndex == 5)
        {
            // Adds skill 402040 plus a guide light that step 7 hides as the last tracked entry.
            AddOpenOtcSkill(402040);
            m_guideChapIndex++;
        }
        else if (m_guideChapIndex == 7)
        {
            m_battleTipObj[m_battleTipObj.Count - 1].SetActive(false);
            m_guideChapIndex++;
        }
        else if (BattleControl.instrance.battleView.model.moraleAddNum >= m_needArmyPowNum && BattleManager.instrance.armyFightNum < 10)
        {
            if (m_battleTipObj.Count == 0)
            {
                GameObject uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/0");
                GameObject lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(lefTabBg);
                uiBattle = null;
                lefTabBg = null;
            }
            else if (!m_battleTipObj[0].activeSelf)
            {
                m_battleTipObj[0].SetActive(true);
            }
        }
        else if (m_battleTipObj.Count != 0)
        {
            if (m_battleTipObj[0].activeSelf)
            {
                m_battleTipObj[0].SetActive(false);
            }
        }
        // Runs on every call and needs m_RecordHero set. Calling GetComponent on a null reference
        // throws.
        Status roleStatus = m_RecordHero.GetComponent<Status>();
        // For example, with max life 10000 this triggers once current life is at or below 3000. It
        // applies only at step 1, and setting the counter straight to 2 keeps it from repeating.
        if (m_guideChapIndex == 1 && roleStatus.statusCal.life <= 0.3f * roleStatus.status.life)
        {
            if (m_battleTipObj.Count != 0)
            {
                if (m_battleTipObj[0].activeSelf)
                {
                    m_battleTipObj[0].SetActive(false);
                }
            }
            m_guideChapIndex = 2;
            // Spawns hero 10012 and copies the stats of the first hero whose name contains
            // DaFaShi. If no such hero exists, the GetComponent call on null below throws.
            GameObject gSomeH = BattleManager.instrance.CreateSingleHero(10012, new Vector3(-6.56f, 3f, 12.9f));
            GameObject gDaFaShi = null;
            foreach (var item in BattleManager.instrance.heros)
            {
                if (item.name.Contains("DaFaShi"))
                {
                    gDaFaShi = item;
                    break;
                }
            }
            Status heroStatus = gSomeH.GetComponent<Status>();
            Status perStatus = gDaFaShi.GetComponent<Status>();
            heroStatus.SaveStatus(perStatus.status, false);
            // These overrides follow SaveStatus, so they are the last writes to these fields here.
            // Life is fixed at 33764 and attack is the source attack plus 100, for example 250 →
            // 350.
            heroStatus.status.life = 33764;
            heroStatus.statusCal.life = 33764;
            heroStatus.status.attact = perStatus.status.attact + 100;
            heroStatus.statusCal.attact = perStatus.status.attact + 100;

            gSomeH.GetComponent<Controller>().isFirstAttack = true;
            // A second unit built from army template 888884 with Cure AI. ModelInit places it at a
            // fixed point facing 180° about y, tagged Player on the Hero layer, with nav speed 2.
            T_base_army_Template armyCsv = XMLManager.GetArmyTplt(888884);
            GameObject gArmy = PoolManager.instrance.GetResource("Model_DeLuYi@model_fight");
            gArmy.GetComponent<AI>().type = AIType.Cure;
            gArmy.GetComponent<Status>().SaveHeroStatus(armyCsv.id);
            gArmy.GetComponent<HSkill>().InitSkill(armyCsv.id, true);
            gArmy.GetComponent<Controller>().auto = true;
            gArmy.GetComponent<Controller>().skillId = 0;
            gArmy.GetComponent<Controller>().isSync = true;
            gArmy.GetComponent<Controller>().nav.speed = 2f;
            gArmy.tag = "Player";
            gArmy.layer = LayerMask.NameToLayer("Hero");
            BattleManager.instrance.ModelInit(gArmy, new Vector3(-9.4f, 3f, 12f), new Vector3(0f, 180f, 0f));
            if (gArmy.GetComponentInChildren<SelectLeveArmy>())
            {
                gArmy.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(10);
            }
            GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
            particlEffect.transform.localScale = new Vector3(1, 1, 1);
            particlEffect.transform.position = gArmy.transform.position;
            particlEffect.transform.localEulerAngles = Vector3.zero;

            particlEffect = null; gArmy = null;

            // Reuses gSomeH for the dialogue object once the spawned hero no longer needs it.
            gSomeH = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
            gSomeH.GetComponent<DialogueView>().SetDialogId(1022);
            BattleManager.instrance.SetControlle(false);
            BattleManager.instrance.SetAllNav(true);
        }
        // Repeats on every call, so enemies that switched target, or spawned since the last call,
        // are pointed back at m_RecordHero.
        for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
        {
            if (null != m_RecordHero)
            {
                BattleManager.instrance.enemys[i].GetComponent<Controller>().target = m_RecordHero;
            }
        }
    }

    //设置第四章引导
    private void SetFourChapterStory()
    {
        // Chapter 4 works as follows. Step 0 opens dialogue 1005, and step 2 adds a DaFaShi ally
        // and hands play back. Triger104Event moves 3 → 4 eight seconds later, and step 5 adds
        // skill 405040.
        if (m_guideChapIndex == 0)
        {
            BattleManager.instrance.SetControlle(false);
            BattleManager.instrance.SetAllNav(true);
            GameObject dialogue;
            dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent,
                LayerMask.NameToLayer("UI"));
            dialogue.GetComponent<DialogueView>().SetDialogId(1005);
            m_guideChapIndex++;
        }
        else if (m_guideChapIndex == 2)
        {
            #region 第二个引导加载大法师
            FourthLoadDaFaShi();
            m_guideChapIndex++;
            BattleManager.instrance.SetControlle(true);
            BattleManager.instrance.SetAllNav(false);
            // Triger104Event reads m_RecordHero's position, so LoadFourthArmy must have stored it
            // before the 8 seconds elapse.
            Invoke("Triger104Event", 8f);
            #endregion
        }
        else if (m_guideChapIndex == 5)
        {
            AddOpenOtcSkill(405040);
            m_guideChapIndex++;
        }
        // The null check skips retargeting until something stores m_RecordHero (LoadFourthArmy
        // does).
        for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
        {
            if (null != m_RecordHero)
            {
                BattleManager.instrance.enemys[i].GetComponent<Controller>().target = m_RecordHero;
            }
        }
    }

    //设置第五章引导
    public void SetFifthChapterStory()
    {
        // Chapter 5 works as follows. Step 0 adds skill 400530 to slot 1 along with a tip, and
        // step 1 removes heros[1] and schedules SetFifthChapSecondOtc, which moves 2 → 3. Step 3
        // adds skill 407030 with another tip.
        if (m_guideChapIndex == 0)
        {
            #region 第五章  
            // With shallRemove true, slot 1 is set up, but the OtcSkillInfo is taken back out of
            // GameManager.otcSkillList at the end of AddOpenOtcSkill.
            AddOpenOtcSkill(400530, 1, true);
            m_guideChapIndex++;
            BattleManager.instrance.SetControlle(false);
            GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1826), new Vector2(0.0f, -641.0f));
            BattleControl.instrance.battleView.m_skillParent.enabled = true;
            BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
            #endregion
        }
        else if (m_guideChapIndex == 1)
        {
            Debug.Log("sss11111 __ Count = " + BattleManager.instrance.heros.Count);
            // Needs at least two heroes. The second one gets a spawn effect, its delegates are
            // released, and its HP bar and object go back to the pool.
            Controller heroCon = BattleManager.instrance.heros[1].transform.GetComponent<Controller>();
            if (heroCon)
            {
                GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
                particlEffect.transform.position = heroCon.gameObject.transform.position;
                particlEffect = null;

                MyBattleTool.RemoveGameDelegate(heroCon.animationControl.OnAttackSpeed);
                heroCon.DeathAction2();
                heroCon.CancelDelegate();
                PoolManager.instrance.RecycleResource(heroCon.mHpBar);
                PoolManager.instrance.RecycleResource(heroCon.gameObject);
            }
            heroCon = null;
            BattleManager.instrance.SetControlle(true);
            // Fires 15.1 seconds later through a string Invoke; the callback also recycles every
            // tracked tip.
            Invoke("SetFifthChapSecondOtc", 15.1f);
            m_guideChapIndex++;
            // Hides slot 1, the button set up in step 0, and tells the grid to reposition.
            BattleControl.instrance.battleView.m_skillSlot[1].gameObject.SetActive(false);
            BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
        }
        else if (m_guideChapIndex == 3)
        {
            AddOpenOtcSkill(407030);
            m_guideChapIndex++;
            GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1827), new Vector2(0.0f, -6.0f));
            BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
        }
    }

    //第七章  此章优先级较低暂未使用
    private void SetSevenThChapterStory()
    {
        // Spawns armyCsv.once_num soldiers of army 20005 in a line, with soldier i at
        // GameManager.leftPos[0] + (i, 0, 3). Each gets fixed life 335 and attack 45. The flag is
        // cleared inside the loop, so once_num 0 leaves it set.
        if (m_guideChapIndex == 0)
        {
            #region 第七章
            m_guideChapIndex++;
            T_base_army_Template armyCsv = XMLManager.GetArmyTplt(20005);
            for (int i = 0; i < armyCsv.once_num; i++)
            {
                GameObject gArmy = PoolManager.instrance.GetResource(armyCsv.model_pic + "_fight");
                gArmy.GetComponent<AI>().type = AIType.Soldier;
                gArmy.GetComponent<Status>().SaveHeroStatus(armyCsv.id);
                gArmy.GetComponent<HSkill>().InitSkill(armyCsv.id, true);
                gArmy.GetComponent<Controller>().auto = true;
                gArmy.GetComponent<Controller>().skillId = 0;
                gArmy.GetComponent<Controller>().isSync = true;
                Status heroStatus = gArmy.GetComponent<Status>();
                heroStatus.status.life = 335;
                heroStatus.statusCal.life = 335;
                heroStatus.statusCal.attact = 45;
                gArmy.GetComponent<Controller>().nav.speed = 2f;
                gArmy.tag = "Player";
                gArmy.layer = LayerMask.NameToLayer("Hero");
                BattleManager.instrance.ModelInit(gArmy, GameManager.leftPos[0] + new Vector3(i, 0, 3), new Vector3(0f, 180f, 0f));
                if (gArmy.GetComponentInChildren<SelectLeveArmy>())
                {
                    gArmy.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(5);
                }
                GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
                particlEffect.transform.localScale = new Vector3(1, 1, 1);
                particlEffect.transform.position = gArmy.transform.position;
                particlEffect.transform.localEulerAngles = Vector3.zero;
                particlEffect = null;
                gArmy = null;
                m_openChapStoryGuide = false;
            }
            #endregion
        }
    }

    //第九章
    public void SetEighthChaprerStory()
    {
        // Routine for instance 999998. Step 0 waits for enough morale for army 20005, and step 7
        // hands over to LatePutArmy. From step 1 on, every call tops up Teammates-type heroes that
        // fall to half life.
        if (m_guideChapIndex == 0)
        {
            #region 第九章
            m_needArmyPowNum = XMLManager.GetArmyTplt(20005).consume;
            // Nothing happens at step 0 until morale covers army 20005's cost, and the check is
            // repeated on each call.
            if (BattleControl.instrance.battleView.model.moraleAddNum >= m_needArmyPowNum)
            {
                m_guideChapIndex++;
                GameObject uiBattle, lefTabBg;
                uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/1");
                lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(lefTabBg);
                uiBattle = null;
                lefTabBg = null;
                // Refreshes each soldier head icon's colour for the current morale value.
                int putArmyHeadCount = BattleControl.instrance.battleView.m_soliderHeadObj.Count;
                for (int i = 0; i < putArmyHeadCount; i++)
                {
                    BattleControl.instrance.battleView.m_soliderHeadObj[i].SetIconColor(BattleControl.instrance.battleView.model.moraleAddNum);
                }
                BattleManager.instrance.SetControlle(false);
                BattleManager.instrance.SetAllNav(true);
                GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(passText);
                passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1823), new Vector2(0.0f, -6.0f));
            }
            #endregion
        }
        else if (m_guideChapIndex == 7)
        {
            LatePutArmy();
        }
        #region 隐藏大法师血条
        if (BattleManager.instrance.heros.Count != 0)
        {
            if (m_guideChapIndex >= 1)
            {
                for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
                {
                    Controller heros = BattleManager.instrance.heros[i].GetComponent<Controller>();
                    if (heros.ai.type == AIType.Teammates)
                    {
                        // For example, with max life 3000, at 1500 or less both max and current
                        // life become 1000. The reset value is fixed and does not depend on the
                        // old maximum.
                        if (heros.status.statusCal.life <= heros.status.status.life / 2)
                        {
                            heros.status.statusCal.life = 1000;
                            heros.status.status.life = 1000;
                        }
                    }
                    heros = null;
                }
            }
        }
        #endregion
    }

    public void SetPutArmyStoryGuide()
    {
        // Works only at step 1 of instance 999998 with the story flag on.
        if (GameManager.instrance.instanceId == 999998 && m_openChapStoryGuide && m_guideChapIndex == 1)
        {
            // Fires only while nothing is tracked, so it fires at most once between
            // CloseBattleGuideTip calls. Each firing counts toward the m_putArmyNum == 2 advance.
            if (m_needArmyPowNum <= BattleControl.instrance.battleView.model.moraleAddNum && m_battleTipObj.Count == 0)
            {
                GameObject uiBattle, lefTabBg;
                uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/1");
                lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(lefTabBg);
                uiBattle = null;
                lefTabBg = null;
                m_putArmyNum++;
                BattleManager.instrance.SetControlle(false);
                BattleManager.instrance.SetAllNav(true);
                GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
                m_battleTipObj.Add(passText);
                passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1823), new Vector2(0.0f, -6.0f));
            }
        }
    }

    public bool CanPutArmy(int id)
    {
        // The result depends only on the counter and id, not on the instance or the story flag.
        // Step 0 rejects silently, step 1 allows only army 20005, steps 2 and 4 reject everything,
        // step 3 allows only 20001, and any other step allows all.
        if (m_guideChapIndex == 0)
        {
            return false;
        }
        else if (m_guideChapIndex == 1)
        {
            if (id == 20005)
            {
                return true;
            }
            else
            {
                // Every rejection except step 0's replaces the current fly text with tip 1825.
                GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                return false;
            }
        }
        else if (m_guideChapIndex == 2 || m_guideChapIndex == 4)
        {
            GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
            BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
            return false;
        }
        else if (m_guideChapIndex == 3)
        {
            if (id == 20001)
            {
                return true;
            }
            else
            {
                GameManager.instrance.HideTip(ref GameManager.m_flyTextObj);
                BattleControl.instrance.CreateFlyTextInBattle(XMLManager.GetContentDSTplt(1825));
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    //关闭引导-创建提示
    public void CloseBattleGuideTip()
    {
        // Recycles every tracked object that still exists, including ones hidden earlier, then
        // empties the list. Destroyed entries are skipped by the Unity null check.
        for (int i = 0; i < m_battleTipObj.Count; i++)
        {
            if (m_battleTipObj[i] != null)
            {
                PoolManager.instrance.RecycleResource(m_battleTipObj[i], false);
            }
            m_battleTipObj[i] = null;
        }
        m_battleTipObj.Clear();
        // Moves instance 999998 from step 1 to 2 only after the deployment tip has been re-shown
        // twice (m_putArmyNum == 2).
        if (GameManager.instrance.instanceId == 999998 && m_openChapStoryGuide && m_guideChapIndex == 1 && m_putArmyNum == 2)
        {
            m_guideChapIndex++;
            m_needArmyPowNum = XMLManager.GetArmyTplt(20001).consume;
            // First value of the armyPowerCD config entry. It serves as seconds per missing morale
            // point in the delay below.
            int recoverSpeed = XMLManager.GetBaseConfigDSTplt("armyPowerCD").config_value[0];
            if (BattleControl.instrance.battleView.model.moraleAddNum >= m_needArmyPowNum)
            {
                ShowEighthChapDialogue();
            }
            else
            {
                // For example, with cost 5, morale 2 and recoverSpeed 3, the dialogue opens after
                // (5 − 2) × 3 + 1 = 10 seconds.
                int ecoverHowLong = m_needArmyPowNum - BattleControl.instrance.battleView.model.moraleAddNum;
                Invoke("ShowEighthChapDialogue", ecoverHowLong * recoverSpeed + 1.0f);
            }
        }
    }
    

    //第二章引导
    public void SetGuideMonster(float timer, int enemyIndex)
    {
        // Stores the count for CreateGuideThirdMonster and schedules it after timer seconds. A
        // second call before the first fires overwrites the count, so both scheduled runs use the
        // newer value.
        mCreateEnemyCount = enemyIndex;
        Invoke("CreateGuideThirdMonster", timer);
    }

    //回收怪物 -> 引导容错，以免回收失败
    public void HideBattleEnemys()
    {
        // Plays a spawn effect at every still-active Boss-layer unit in the FindBoss snapshot, and
        // RemoveBoss removes them half a second later. FindBoss must run first, or the snapshot is
        // stale or empty.
        for (int i = 0; i < mCurrentListEnemys.Count; i++)
        {
            if (null != mCurrentListEnemys[i] && mCurrentListEnemys[i].activeSelf && mCurrentListEnemys[i].layer == LayerMask.NameToLayer("Boss"))
            {
                GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
                particlEffect.transform.localScale = new Vector3(1, 1, 1);
                particlEffect.transform.position = mCurrentListEnemys[i].transform.position;
                particlEffect.transform.localEulerAngles = Vector3.zero;
                particlEffect = null;
            }
        }
        Invoke("RemoveBoss", 0.5f);
    }
    #region 生成士兵
    //生成士兵
    public void CreateGuideBattleArmy(int id, int num, float zPos)
    {
        T_base_army_Template armyCsv = XMLManager.GetArmyTplt(id);
        // Integer division happens before the float conversion. num 3 or 4 gives -2, num 5 to 8
        // gives -1, and num 9 or more gives 0, which puts all units on one spot. num 0 throws
        // DivideByZeroException.
        float outFloat = -8 / num;
        Vector3 byPos = new Vector3(-4, 0, zPos);
        for (int i = 0; i < num; i++)
        {
            GameObject gArmy = PoolManager.instrance.GetResource(armyCsv.model_pic + "_fight");
            gArmy.GetComponent<AI>().type = AIType.Soldier;
            gArmy.GetComponent<Status>().SaveHeroStatus(armyCsv.id);
            gArmy.GetComponent<HSkill>().InitSkill(armyCsv.id, true);
            gArmy.GetComponent<Controller>().auto = true;
            gArmy.GetComponent<Controller>().skillId = 0;
            gArmy.GetComponent<Controller>().isSync = true;
            gArmy.GetComponent<Controller>().nav.speed = 2f;
            gArmy.tag = "Player";
            gArmy.layer = LayerMask.NameToLayer("Hero");
            // With six units, the fourth and later ones shift 2 further along negative x. The x
            // values are -4, -5, -6, then -9, -10, -11.
            if (num == 6 && i == 3)
            {
                byPos = new Vector3(-6, 0, zPos);
            }
            Vector3 setPos = byPos + new Vector3(outFloat * i, 0, 0);
            Debug.Log(" setPos = " + setPos);
            BattleManager.instrance.ModelInit(gArmy, setPos, new Vector3(0f, 180f, 0f));
            if (gArmy.GetComponentInChildren<SelectLeveArmy>())
            {
                gArmy.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(5);
            }
            GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
            particlEffect.transform.localScale = new Vector3(1, 1, 1);
            particlEffect.transform.position = gArmy.transform.position;
            particlEffect.transform.localEulerAngles = Vector3.zero;
            particlEffect = null;
            gArmy = null;
            // Cleared inside the loop, so the flag stays set when num is 0 or less.
            m_openChapStoryGuide = false;
        }
    }
    #endregion
    #region 回收怪物
    /// <summary>
    /// Removes only units still active and on the Boss layer. The skill action is nulled and
    /// delegates released before the HP bar and the unit go back to the pool.
    /// </summary>
    private void RemoveBoss()
    {
        for (int i = 0; i < mCurrentListEnemys.Count; i++)
        {
            if (null != mCurrentListEnemys[i] && mCurrentListEnemys[i].activeSelf)
            {
                if (mCurrentListEnemys[i].layer == LayerMask.NameToLayer("Boss"))
                {
                    Controller heroCon = mCurrentListEnemys[i].transform.GetComponent<Controller>();
                    if (heroCon)
                    {
                        heroCon.m_skillAction = null;
                        heroCon.DeathAction2();
                        heroCon.CancelDelegate();
                        MyBattleTool.RemoveGameDelegate(heroCon.animationControl.OnAttackSpeed);
                        PoolManager.instrance.RecycleResource(heroCon.mHpBar);
                        PoolManager.instrance.RecycleResource(mCurrentListEnemys[i]);
                    }
                    heroCon = null;
                }
            }
        }
    } 
    #endregion
    //第三章
    private void SetPlayOtc()
    {
        BattleControl.instrance.battleView.LatePlayOtc(402030, true);
    }

    //第二章创建第三个怪物
    private void GuideCreateMonster()
    {
        Debug.Log("引导第三波怪");
        // Acts only in instance 999999. After taking the Boss snapshot, it spawns
        // mCreateEnemyCount enemies 2 units along z from the first B spawner. A count of 2 then
        // hands control away and closes the tip, and a count of 3 removes the snapshot bosses.
        if (GameManager.instrance.instanceId == 999999)
        {
            FindBoss();
            // Vector4(0, 0, 2) converts implicitly to Vector3 by dropping w, giving (0, 0, 2).
            Vector3 bPSpawnPoint = new Vector4(0, 0, 2);
            BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + bPSpawnPoint, true, Vector3.zero, mCreateEnemyCount);
            if (mCreateEnemyCount == 2)
            {
                BattleManager.instrance.SetControlle(false);
                BattleManager.instrance.SetAllNav(true);
                GuideManager.instance.CloseTipObj();
            }
            else if (mCreateEnemyCount == 3)
            {
                HideBattleEnemys();
            }
        }
    }

    private void FindBoss()
    {
        // Rebuilds the snapshot from scratch, skipping destroyed and inactive enemies.
        mCurrentListEnemys.Clear();
        for (int i = 0; i < BattleManager.instrance.enemys.Count; i++)
        {
            if (BattleManager.instrance.enemys[i])
            {
                if (BattleManager.instrance.enemys[i].activeSelf && BattleManager.instrance.enemys[i].layer == LayerMask.NameToLayer("Boss"))
                {
                    mCurrentListEnemys.Add(BattleManager.instrance.enemys[i]);
                }
            }
        }
    }
    #region
    //打开场外技能
    private void AddOpenOtcSkill(int skillId, int index = 1, bool shallRemove = false)
    {
        // Registers the skill both in the battle view fields and in GameManager.otcSkillList
        // before the slot button is configured.
        BattleControl.instrance.battleView.isOtcNull = true;
        BattleControl.instrance.battleView.otcAddSkillId = skillId;
        OtcSkillInfo otcSkillInfo = new OtcSkillInfo();
        otcSkillInfo.skillId = skillId;
        otcSkillInfo.site = index;
        // Drops the last two digits and sets the last one to 1. For example, 406001 × 0.01 ≈
        // 4060.01 truncates to 4060, giving 406000 + 1 = 406001. Likewise 402040 → 402001 and
        // 405040 → 405001.
        otcSkillInfo.initSkillId = (int)(skillId * 0.01f) * 100 + 1;
        GameManager.otcSkillList.Add(otcSkillInfo);

        BattleControl.instrance.battleView.m_skillSlot[index].gameObject.SetActive(true);
        SkillButton skillButton = BattleControl.instrance.battleView.m_skillSlot[index].GetComponent<SkillButton>();
        skillButton.Init();
        skillButton.SetInfo(skillId, 0);
        //场外特殊技能暂时特殊处理
        skillButton.SetOtcSkillAtrribute();
        BattleControl.instrance.battleView.m_skillObj.Add(skillButton);
        BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
        // The guide light is parented to the button and snapped to its world position. It is
        // tracked through instanrce, which is this object when it is the registered instance.
        GameObject guideLight = PoolManager.instrance.GetResource("UI_GuideType_1", skillButton.transform, LayerMask.NameToLayer("Guide"));
        guideLight.transform.position = skillButton.transform.position;
        StoryManager.instanrce.m_battleTipObj.Add(guideLight);
        // Removal comes after the button is configured, so the slot stays visible while the list
        // no longer holds the entry.
        if (shallRemove)
        {
            GameManager.otcSkillList.Remove(otcSkillInfo);
        }
    }

    //创建出大法师
    private void SetFifthChapSecondOtc()
    {
        BattleManager.instrance.RecycleHeadIconArea();
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        GameObject gInBtn = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
        gInBtn.GetComponent<DialogueView>().SetDialogId(1014);
        // Recycles every tracked tip, including chapter 5 step 0's guide light and tip if they are
        // still tracked.
        StoryManager.instanrce.CloseBattleGuideTip();
        gInBtn = null;
        for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
        {
            // Exact name match, unlike the Contains checks elsewhere. With no such hero nothing
            // spawns, but the counter still advances.
            if (BattleManager.instrance.heros[i].name == "Model_DaFaShi@model_fight")
            {
                // Hero 10015 appears 3 units along x and 2 along z from the DaFaShi. The spawn
                // effect uses only the 2-unit z offset.
                GameObject gHero = BattleManager.instrance.CreateSingleHero(10015, BattleManager.instrance.heros[i].transform.position + new Vector3(3, 0, 2));
                gHero.GetComponent<Controller>().isFirstAttack = true;
                GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
                particlEffect.transform.position = BattleManager.instrance.heros[i].transform.position + new Vector3(0, 0, 2);
                gHero = null; particlEffect = null;
                break;
            }
        }
        m_guideChapIndex++;
    }
    #endregion
    public void SetEightChapPutSecondArmy(bool isDialogue = true)
    {
        // Adds a tracked slot-0 highlight and an untracked Fx_UI_kaiqi_ui effect, optionally tip
        // 1824, then advances the counter by one.
        GameObject uiBattle, lefTabBg;
        uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/0");
        lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
        PoolManager.instrance.GetResource("Fx_UI_kaiqi_ui", uiBattle.transform, LayerMask.NameToLayer("Guide"));
        m_battleTipObj.Add(lefTabBg);
        if (isDialogue)
        {
            GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1824), new Vector2(0.0f, -6.0f));
        }
        m_guideChapIndex++;
    }

    //设置第十章判断 通过士兵Z轴位置来判断是否杀死走近的士兵
    public bool ArmyPostionJudge(float ppZ)
    {
        Debug.Log(ppZ + "  " + m_RecordHero.transform.position.z);
        // Returns true when ppZ is at or beyond m_RecordHero's z, and needs m_RecordHero set. For
        // example, with hero z 10, a value of 9.9 gives false and 10 gives true.
        if (ppZ < m_RecordHero.transform.position.z)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    //杀死士兵章打开第十章引导
    public void DoKillArmyStoryGuide()
    {
        if (GameManager.instrance.instanceId == 999998 && m_openChapStoryGuide)
        {
            // Acts only at step 3 of instance 999998 with the flag on.
            if (m_guideChapIndex == 3)
            {
                // Checks only the first hero named Model_BuBing@model_fight; the loop breaks after
                // it whether or not the threshold is met. For example, with max life 800, step 3 →
                // 4 happens at 400 or less.
                for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
                {
                    if (BattleManager.instrance.heros[i].name == "Model_BuBing@model_fight")
                    {
                        Controller heros = BattleManager.instrance.heros[i].GetComponent<Controller>();
                        if (heros.status.statusCal.life <= heros.status.status.life * 0.5f)
                        {
                            BattleManager.instrance.SetControlle(false);
                            BattleManager.instrance.SetAllNav(true);
                            m_guideChapIndex++;
                            GameObject passText = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
                            passText.GetComponent<DialogueView>().SetDialogId(1018);
                            passText = null;
                        }
                        heros = null;
                        break;
                    }
                }
            }
        }
    }

    public void ShowKillArmyTip()
    {
        GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
        m_battleTipObj.Add(passText);
        passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1820), new Vector2(206, -80));
        passText.transform.localPosition = new Vector3(-157, 6, 0);
        // Counts one step, for example from DoKillArmyStoryGuide's 4 to 5, which OpenKillArmy and
        // ColseKillArmyTip look for.
        m_guideChapIndex++;
        #region 选择火枪手
        List<GameObject> modelList = new List<GameObject>();
        for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
        {
            if (BattleManager.instrance.heros[i].name == "Model_HuoQiangShou@model_fight")
            {
                modelList.Add(BattleManager.instrance.heros[i]);
            }
        }
        // Ascending z, so modelList[0] is the Model_HuoQiangShou@model_fight unit with the
        // smallest z. With no such unit in heros, modelList[0] throws.
        modelList.Sort((p, q) =>
        {
            if (p.gameObject.transform.position.z < q.gameObject.transform.position.z)
            {
                return -1;
            }
            return 1;
        });
        Controller heroCon = modelList[0].GetComponent<Controller>();
        GameObject uiBattle, lefTabBg;
        uiBattle = GameObject.Find("BattleUI/UI_BattlePanel/UIBattle/Anchor_ButtomL/SoliderTable/1");
        lefTabBg = PoolManager.instrance.GetResource("UI_GuideType_1", uiBattle.transform, LayerMask.NameToLayer("UI"));
        // Converts the unit's world position to a UI point, so the highlight sits over that unit
        // rather than over slot 1.
        lefTabBg.transform.position = UITool.SetWorldToUIPoint(heroCon.transform.position, 0.1f);
        m_battleTipObj.Add(lefTabBg);
        uiBattle = null; lefTabBg = null;
        #endregion
        #region 暂停火枪手
        // Freezes the chosen unit: its nav is closed, stopped and disabled, its speed set to 0,
        // and it is put into idle.
        if (heroCon.nav.enabled)
        {
            heroCon.CloseOnNav();
            heroCon.nav.Stop();
            heroCon.nav.enabled = false;
            heroCon.nav.speed = 0;
            heroCon.DoAction(RState.idle);
        }
        // Teammates lose their box colliders here; DragPutArmyAgain turns them back on.
        for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
        {
            Controller heros = BattleManager.instrance.heros[i].GetComponent<Controller>();
            if (heros.ai.type == AIType.Teammates)
            {
                heros.boxCollider.enabled = false;
            }
            heros = null;
        }
        #endregion
        modelList.Clear();
    }

    public bool OpenKillArmy(GameObject obj)
    {
        // Nothing is allowed unless GuideManager.secondArmyUpLine is 1. Outside instance 999998
        // everything is then allowed. Inside it, step 5 accepts only a non-null
        // Model_HuoQiangShou@model_fight, steps 9 and up accept anything, and other steps accept
        // nothing.
        if (GuideManager.instance.secondArmyUpLine == 1)
        {
            if (GameManager.instrance.instanceId == 999998)
            {
                if (m_guideChapIndex == 5)
                {
                    if (null != obj && obj.name == "Model_HuoQiangShou@model_fight")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (m_guideChapIndex > 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    public void ColseKillArmyTip()
    {
        // Needs either the general guide open or instance 999998, plus the story flag and an id no
        // greater than 999998.
        if (GuideManager.instance.m_OpenGuide || GameManager.instrance.instanceId == 999998)
        {
            if (instanrce.m_openChapStoryGuide && GameManager.instrance.instanceId <= 999998)
            {
                // At step 5 this moves to 6, recycles all tips and shows tip 1821 at the same
                // local position as tip 1820.
                if (m_guideChapIndex == 5)
                {
                    m_guideChapIndex++;
                    CloseBattleGuideTip();
                    GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
                    m_battleTipObj.Add(passText);
                    passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1821), new Vector2(206, -80));
                    passText.transform.localPosition = new Vector3(-157, 6, 0);
                }
            }
        }
    }
    //拖动继续放兵
    public void DragPutArmyAgain(Controller mCon)
    {
        if (GameManager.instrance.instanceId == 999998 && instanrce.m_openChapStoryGuide)
        {
            // At step 6 the tips are cleared and the counter moves to 7 even when mCon is null.
            // Only a non-null mCon leads to the kill, play handback, cost reset and buffs.
            if (GameManager.instrance.instanceId <= 999998 && m_guideChapIndex == 6)
            {
                CloseBattleGuideTip();
                m_guideChapIndex++;
                if (null != mCon)
                {
                    mCon.Death();
                    BattleControl.instrance.battleView.UpdateArmyNum();
                    m_needArmyPowNum = XMLManager.GetArmyTplt(20001).consume;
                    BattleManager.instrance.SetControlle(true);
                    BattleManager.instrance.SetAllNav(false);
                    for (int i = 0; i < BattleManager.instrance.heros.Count; i++)
                    {
                        Controller heros = BattleManager.instrance.heros[i].GetComponent<Controller>();
                        // Adds 200 to every hero's current attack each time this branch runs, and
                        // re-enables the colliders that ShowKillArmyTip turned off for Teammates.
                        heros.status.statusCal.attact += 200;
                        if (heros.ai.type == AIType.Teammates)
                        {
                            heros.boxCollider.enabled = true;
                        }
                        heros = null;
                    }
                }
            }
        }
    }
    //继续放兵
    private void LatePutArmy()
    {
        // The counter goes 7 → 8 here and 8 → 9 inside SetEightChapPutSecondArmy. After this,
        // StopPutEnemyAction (≥ 8) and OpenKillArmy (> 8) both return true.
        if (BattleControl.instrance.battleView.model.moraleAddNum >= m_needArmyPowNum && BattleManager.instrance.armyFightNum < 10)
        {
            m_guideChapIndex++;
            // Passing false skips tip 1824, so only tip 1822 below is shown.
            SetEightChapPutSecondArmy(false);
            BattleManager.instrance.SetControlle(false);
            BattleManager.instrance.SetAllNav(true);
            GameObject passText = PoolManager.instrance.GetResource("UI_BattleTip", BattleControl.instrance.transform, LayerMask.NameToLayer("UI"));
            m_battleTipObj.Add(passText);
            passText.GetComponent<BattleTip>().SetTipsData(XMLManager.GetContentDSTplt(1822), new Vector2(-157, -6));
        }
    }

    public void OpenGuideOtc(int index)
    {
        Debug.Log("打开场外技能");
        BattleControl.instrance.battleView.m_skillSlot[index].gameObject.SetActive(true);
        SkillButton skillButton = BattleControl.instrance.battleView.m_skillSlot[index].GetComponent<SkillButton>();
        // Uses the skill stored at the same index in GameManager.otcSkillList, so slot and list
        // positions must line up and the list must hold more than index entries.
        skillButton.SetInfo(GameManager.otcSkillList[index].skillId, 0);
        //场外特殊技能暂时特殊处理
        skillButton.SetOtcSkillAtrribute();
        BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
        // Moves the slot to the Guide layer; SetLayer(false) later moves active slots back to UI.
        Pool.SetLayer(BattleControl.instrance.battleView.m_skillSlot[index].gameObject, LayerMask.NameToLayer("Guide"));
        BattleControl.instrance.battleView.m_skillParent.repositionNow = true;
    }

    //判断第十一章右侧间距层级
    public bool OtcJudgePos(float ppZ)
    {
        Debug.Log(ppZ + " " + m_RecordHero.transform.position.z);
        // True only in the half-open band [z − 1.5, z + 1.5) around m_RecordHero. For example,
        // with z 10, the values 8.5 and 11.4 give true and 11.5 gives false.
        if (ppZ < m_RecordHero.transform.position.z + 1.5f)
        {
            if (ppZ >= m_RecordHero.transform.position.z - 1.5f)
            {
                return true;
            }
        }
        return false;
    }

    //创建11章过关怪物
    public void DoCreateLastMonster()
    {
        // The old bosses are snapshotted before the new wave is created. RemoveBoss half a second
        // later therefore takes only the old ones, as long as nothing calls FindBoss in between.
        FindBoss();
        HideBattleEnemys();
        BattleManager.instrance.SetAllNav(false);
        BattleControl.instrance.battleView.StartSkillCD();
        BattleManager.instrance.SetControlle(true);
        BattleControl.instrance.battleView.SetArmyCD();
        Vector3 bPSpawnPoint = new Vector4(0, 0, 6);
        // Spawns a count of 3 at 6 units along z from the first B spawner, after play has been
        // handed back and cooldowns restarted.
        BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + bPSpawnPoint, true, Vector3.zero, 3);
    }

    //设置引导状态下其他场外技能层级
    public void SetLayer(bool guideLayer)
    {
        // Moves only active slots and heads between the Guide and UI layers, toggling each off and
        // on after Pool.SetLayer. Inactive ones keep their current layer.
        for (int i = 0; i < BattleControl.instrance.battleView.m_skillSlot.Count; i++)
        {
            if (BattleControl.instrance.battleView.m_skillSlot[i].gameObject.activeSelf)
            {
                if (guideLayer)
                {
                    Pool.SetLayer(BattleControl.instrance.battleView.m_skillSlot[i].gameObject, LayerMask.NameToLayer("Guide"));
                    BattleControl.instrance.battleView.m_skillSlot[i].gameObject.SetActive(false);
                    BattleControl.instrance.battleView.m_skillSlot[i].gameObject.SetActive(true);
                }
                else
                {
                    Pool.SetLayer(BattleControl.instrance.battleView.m_skillSlot[i].gameObject, LayerMask.NameToLayer("UI"));
                    BattleControl.instrance.battleView.m_skillSlot[i].gameObject.SetActive(false);
                    BattleControl.instrance.battleView.m_skillSlot[i].gameObject.SetActive(true);
                }
            }
        }
        for (int i = 0; i < BattleControl.instrance.battleView.m_soliderHeadObj.Count; i++)
        {
            if (BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject.activeSelf)
            {
                if (guideLayer)
                {
                    Pool.SetLayer(BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject, LayerMask.NameToLayer("Guide"));
                    BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject.SetActive(false);
                    BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject.SetActive(true);
                }
                else
                {
                    Pool.SetLayer(BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject, LayerMask.NameToLayer("UI"));
                    BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject.SetActive(false);
                    BattleControl.instrance.battleView.m_soliderHeadObj[i].gameObject.SetActive(true);
                }
            }
        }
    }

    //针对第十章寻路
    public void LateStopBattleDoGuide(float timer)
    {
        // Runs StopGuideAction after timer seconds through a string-based Invoke.
        Invoke("StopGuideAction", timer);
    }

    public bool StopPutEnemyAction()
    {
        // Returns true only in instance 999998 from step 8 onward.
        if (GameManager.instrance.instanceId == 999998)
        {
            if (GameManager.instrance.instanceId == 999998)
            {
                if (instanrce.m_guideChapIndex >= 8)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    //第10章对话
    void ShowEighthChapDialogue()
    {
        // Reached directly or through the delayed Invoke in CloseBattleGuideTip. It hands control
        // away and opens dialogue 1017.
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        GameObject dialogue;
        dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
        dialogue.GetComponent<DialogueView>().SetDialogId(1017);
        dialogue = null;
    }

    private void CreateGuideThirdMonster()
    {
        // Reached through SetGuideMonster, with no instance check. It snapshots bosses, hands
        // control away, spawns mCreateEnemyCount enemies 6 units along z from the first B spawner,
        // then closes GuideManager's tip.
        FindBoss();
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        Vector3 bPSpawnPoint = new Vector4(0, 0, 6);
        BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[0].position + bPSpawnPoint, true, Vector3.zero, mCreateEnemyCount);
        GuideManager.instance.CloseTipObj();
    }

    private void StopGuideAction()
    {
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        GuideManager.instance.CloseTipObj();
    }
    #region 召唤英雄
    //第二章召唤英雄  使用了病的代码模型
    private void SetSecondOutsideHelp()
    {
        // Spawns a Model_GongJianShou@model_fight soldier with army 20002's stats, overridden to
        // life 3350 and current attack 245. It then adds hero 10003 with a DaFaShi's stats, which
        // requires a hero whose name contains DaFaShi.
        T_base_army_Template armyCsv = XMLManager.GetArmyTplt(20002);
        GameObject gArmy = PoolManager.instrance.GetResource("Model_GongJianShou@model_fight");
        gArmy.GetComponent<AI>().type = AIType.Soldier;
        gArmy.GetComponent<Status>().SaveHeroStatus(armyCsv.id);
        gArmy.GetComponent<HSkill>().InitSkill(armyCsv.id, true);
        gArmy.GetComponent<Controller>().auto = true;
        gArmy.GetComponent<Controller>().skillId = 0;
        gArmy.GetComponent<Controller>().isSync = true;
        Status gArmyStatus = gArmy.GetComponent<Status>();
        gArmyStatus.status.life = 3350;
        gArmyStatus.statusCal.life = 3350;
        gArmyStatus.statusCal.attact = 245;
        gArmy.GetComponent<Controller>().nav.speed = 2f;
        gArmy.tag = "Player";
        gArmy.layer = LayerMask.NameToLayer("Hero");
        BattleManager.instrance.ModelInit(gArmy, new Vector3(-9.4f, 3f, 3.85f), new Vector3(0f, 180f, 0f));
        if (gArmy.GetComponentInChildren<SelectLeveArmy>())
        {
            gArmy.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(10);
        }
        GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
        particlEffect.transform.localScale = new Vector3(1, 1, 1);
        particlEffect.transform.position = gArmy.transform.position;
        particlEffect.transform.localEulerAngles = Vector3.zero;
        particlEffect = null;
        gArmy = null;
        GameObject gSomeH = BattleManager.instrance.CreateSingleHero(10003, new Vector3(-6.56f, 3f, 4.11f));
        GameObject gDaFaShi = null;
        foreach (var item in BattleManager.instrance.heros)
        {
            if (item.name.Contains("DaFaShi"))
            {
                gDaFaShi = item;
                break;
            }
        }
        Status heroStatus = gSomeH.GetComponent<Status>();
        Status perStatus = gDaFaShi.GetComponent<Status>();
        heroStatus.SaveStatus(perStatus.status, false);
        // For example, a source max life of 2000 gives 20000 for both max and current life.
        heroStatus.status.life = perStatus.status.life * 10;
        heroStatus.statusCal.life = perStatus.status.life * 10;
        heroStatus.status.attact = perStatus.status.attact + 100;
        heroStatus.statusCal.attact = perStatus.status.attact + 100;

        gSomeH.GetComponent<Controller>().isFirstAttack = true;
        // ModelInit is called again at the same point that CreateSingleHero was given.
        BattleManager.instrance.ModelInit(gSomeH, new Vector3(-6.56f, 3f, 4.11f), new Vector3(0f, 180f, 0f));
        gSomeH = null;
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        // This dialogue goes on the Guide layer, unlike the UI-layer dialogues elsewhere.
        // CloseBattleGuideTip then recycles the chapter 2 highlights and tips.
        gSomeH = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("Guide"));
        gSomeH.GetComponent<DialogueView>().SetDialogId(1019);
        instanrce.CloseBattleGuideTip();
        gSomeH = null;
    }
    #endregion
    #region 第四章
    public void LoadFourthArmy()
    {
        T_base_army_Template armyCsv = XMLManager.GetArmyTplt(888885);
        GameObject gArmy = PoolManager.instrance.GetResource("Model_ShanLingJuRen@model_fight");
        gArmy.GetComponent<AI>().type = AIType.Soldier;
        Status heroStatus = gArmy.GetComponent<Status>();
        heroStatus.SaveHeroStatus(armyCsv.id);
        gArmy.GetComponent<HSkill>().InitSkill(armyCsv.id, true);
        gArmy.GetComponent<Controller>().auto = true;
        gArmy.GetComponent<Controller>().skillId = 0;
        gArmy.GetComponent<Controller>().isSync = true;
        // Current life starts at a tenth of max, truncated; for example, max 8005 gives 800.
        heroStatus.statusCal.life = (int)(heroStatus.status.life * 0.1f);
        gArmy.GetComponent<Controller>().nav.speed = 2f;
        gArmy.tag = "Player";
        gArmy.layer = LayerMask.NameToLayer("Hero");
        BattleManager.instrance.ModelInit(gArmy, new Vector3(-8.5f, 3f, 7.88f), new Vector3(0f, 180f, 0f));
        if (gArmy.GetComponentInChildren<SelectLeveArmy>())
        {
            gArmy.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(10);
        }
        GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
        particlEffect.transform.localScale = new Vector3(1, 1, 1);
        particlEffect.transform.position = gArmy.transform.position;
        particlEffect.transform.localEulerAngles = Vector3.zero;
        // Becomes m_RecordHero, the unit chapter 4 forces every enemy to target and the anchor
        // Triger104Event spawns next to.
        m_RecordHero = gArmy;
        particlEffect = null;
        gArmy = null;
    }

    //第四章引导第二个加载大法师
    private void FourthLoadDaFaShi()
    {
        GameObject gDaFaShi = BattleManager.instrance.CreateSingleHero(10001, new Vector3(-5.75f, 3f, 8.43f));
        Status heroStatus = gDaFaShi.GetComponent<Status>();
        // Applies SaveStatus once per entry of GameManager.fightHeroDic, in the dictionary's
        // enumeration order. With no entries, the hero keeps the stats CreateSingleHero gave it.
        foreach (var item in GameManager.fightHeroDic)
        {
            heroStatus.SaveStatus(item.Value, false);
        }
        gDaFaShi.GetComponent<Controller>().isFirstAttack = true;
        gDaFaShi.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
        gDaFaShi.GetComponent<AI>().type = AIType.Teammates;
        gDaFaShi.GetComponent<Controller>().auto = true;
        gDaFaShi.GetComponent<Controller>().skillId = 0;
        gDaFaShi.GetComponent<Controller>().isSync = true;
        BattleManager.instrance.ModelInit(gDaFaShi, new Vector3(-5.75f, 3f, 8.43f), new Vector3(0f, 180f, 0f));
        GameObject particlEffect = PoolManager.instrance.GetResource("FX_spawner_effect");
        particlEffect.transform.localScale = new Vector3(1, 1, 1);
        particlEffect.transform.position = gDaFaShi.transform.position;
        particlEffect.transform.localEulerAngles = Vector3.zero;
        gDaFaShi = null;
    }

    void LoadModel(int heroId, Vector3 pos, int mul = 1)
    {
        // Creates heroId at pos with the stats of the first hero whose name contains DaFaShi, and
        // turns it into an auto-controlled Teammates unit. Without such a hero, the GetComponent
        // call on null throws.
        GameObject gDaFaShi = BattleManager.instrance.CreateSingleHero(heroId, pos);
        GameObject gDaFaShi_p = null;
        foreach (var item in BattleManager.instrance.heros)
        {
            if (item.name.Contains("DaFaShi"))
            {
                gDaFaShi_p = item;
                break;
            }
        }
        Status heroStatus = gDaFaShi.GetComponent<Status>();
        Status perStatus = gDaFaShi_p.GetComponent<Status>();
        heroStatus.SaveStatus(perStatus.status, false);
        int life = perStatus.status.life;
        // Max and current life are multiplied by mul; for example, 2000 × 10 gives 20000.
        heroStatus.status.life = life * mul;
        heroStatus.statusCal.life = life * mul;
        gDaFaShi.GetComponent<Controller>().isFirstAttack = true;
        gDaFaShi.transform.localScale = GlobelManager.MODEL_FIGHT_SIZE;
        gDaFaShi.GetComponent<AI>().type = AIType.Teammates;
        gDaFaShi.GetComponent<Controller>().auto = true;
        gDaFaShi.GetComponent<Controller>().skillId = 0;
        gDaFaShi.GetComponent<Controller>().isSync = true;
        BattleManager.instrance.ModelInit(gDaFaShi, pos, new Vector3(0f, 180f, 0f));
        gDaFaShi = null;
    }

    //第四章第二波增加大法师
    private void Triger104Event()
    {
        // Runs eight seconds after chapter 4 step 2. It spawns hero 10002 offset (1, 0, -1) from
        // m_RecordHero with ten times the DaFaShi life, moves 3 → 4 and opens dialogue 1024.
        BattleManager.instrance.SetControlle(false);
        BattleManager.instrance.SetAllNav(true);
        LoadModel(10002, m_RecordHero.transform.position + new Vector3(1, 0, -1), 10);
        m_guideChapIndex++;
        GameObject dialogue;
        dialogue = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent, LayerMask.NameToLayer("UI"));
        dialogue.GetComponent<DialogueView>().SetDialogId(1024);
    }
    #endregion
}
