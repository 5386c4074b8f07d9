/*
 * Shows the result screen after a copter or PVE battle. Awake caches the win and lose panels and
 * the reward table, and wires the buttons; it must run before InitPage. InitPage reads
 * BattleManager's battle state and shows one of the two panels. On a win it fills the table with
 * pooled reward items, taken from battleSettlementInfo for PVE and from copterAwardInfo otherwise.
 * Each button handler writes the next view choice into GameManager, asks for the Loading state and
 * returns this view's GameObject to PoolManager. OnDisable turns the guide's battle camera effect
 * off.
 */
using UnityEngine;

public class CopterResultView : View
{
    /// <summary>
    /// Reward items live under this table. InitPage recycles its children before adding new ones,
    /// then sets repositionNow so the table lays them out again.
    /// </summary>
    UITable m_itemParent;
    /// <summary>
    /// Holds the item last taken from the pool, only while it is being initialised.
    /// </summary>
    GameObject m_obj;
    GameObject m_winPanel;
    GameObject m_losePanel;
    bool isBattle;

    public  CopterResultView()
    {
    }
    void Awake()
    {
        // FindChild returns null for a missing name, so if these prefab paths change, the
        // .gameObject access throws.
        this.m_winPanel = base.transform.FindChild("Panel").gameObject;
        this.m_losePanel = base.transform.FindChild("FailView").gameObject;
        this.m_itemParent = (this.m_winPanel.transform.FindChild("ItemPanel/Table").GetComponent<UITable>());
        // The five SecondPanel children, named 0 to 4, each go to a different screen through the
        // Click handlers below.
        UIEventListener.Get(this.m_losePanel.transform.FindChild("SecondPanel/0").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseHero);
        UIEventListener.Get(this.m_losePanel.transform.FindChild("SecondPanel/1").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseArmy);
        UIEventListener.Get(this.m_losePanel.transform.FindChild("SecondPanel/2").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickRaiseOtcSkill);
        UIEventListener.Get(this.m_losePanel.transform.FindChild("SecondPanel/3").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickStrengEquip);
        UIEventListener.Get(this.m_losePanel.transform.FindChild("SecondPanel/4").gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickReembattle);
        // The lose panel's submit button and the win panel's submit button share the same exit.
        UIEventListener.Get(this.m_losePanel.transform.FindChild("ThirdPanel/SubmitBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.QuitCopter);
        UIEventListener.Get(this.m_winPanel.transform.FindChild("BtnPanel/SubmitBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.QuitCopter);
        // Next only sets CopterNextLevel and then takes the same exit as Submit.
        UIEventListener.Get(this.m_winPanel.transform.FindChild("BtnPanel/NextBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.NextCopter);
    }
    void OnDisable()
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.BattleCameEffec);
    }
    /// <summary>
    /// Fills the win or lose panel from BattleManager state. Reward items left under
    /// m_itemParent from an earlier use are recycled first, then the new ones are added.
    /// </summary>
    public override  void  InitPage()
    {
        // Stops any music still playing before the win or lose sound below is played.
        if (GameManager.instrance.audioSource != null)
        {
            GameManager.instrance.audioSource.Stop();
        }
        // Counts down, so the loop stays correct even if recycling detaches each child and shifts
        // the indices of the later ones.
        for (int k = this.m_itemParent.transform.childCount - 1; k >= 0; k--)
        {
            PoolManager.instrance.RecycleResource(this.m_itemParent.transform.GetChild(k).gameObject, false);
        }
        if (BattleManager.instrance.state == BattleState.Win)
        {
            // PVE wins read battleSettlementInfo; every other instance type reads copterAwardInfo.
            if (GameManager.instrance.instanceType == InstanceType.instance_pve)
            {
                if (BattleManager.instrance.battleSettlementInfo.exp > 0)
                {
                    // Exp and gold are shown as items with ids 50000 and 10000. These are the same
                    // ids that the reward-list chain below maps to Exp and Gold.
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(50000, BattleManager.instrance.battleSettlementInfo.exp, RewardType.Exp);
                }
                if (BattleManager.instrance.battleSettlementInfo.gold > 0)
                {
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(10000, BattleManager.instrance.battleSettlementInfo.gold, RewardType.Gold);
                }
                int num = BattleManager.instrance.battleSettlementInfo.battleRewardList.Count;
                int i = 0;
                while (i < num)
                {
                    Reward item = BattleManager.instrance.battleSettlementInfo.battleRewardList[i];
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    // Fixed ids choose a currency type, e.g. itemId 20000 gives Diamond. Any other
                    // id is an Equip if the equipment table has a template for it, and a plain
                    // Item otherwise.
                    RewardType rewardType = RewardType.Item;
                    if (item.itemId == 10000)
                    {
                        rewardType = RewardType.Gold;
                    }
                    else if (item.itemId == 20000)
                    {
                        rewardType = RewardType.Diamond;
                    }
                    else if (item.itemId == 30000)
                    {
                        rewardType = RewardType.Honor;
                    }
                    else if (item.itemId == 40000)
                    {
                        rewardType = RewardType.MagicStone;
                    }
                    else if (item.itemId == 50000)
                    {
                        rewardType = RewardType.Exp;
                    }
                    else if (item.itemId == 60000)
                    {
                        rewardType = RewardType.Essence;
                    }
                    else if (item.itemId == 80000)
                    {
                        rewardType = RewardType.SoulMark;
                    }
                    else if (XMLManager.baseEquipDS.HasTemplate(item.itemId))
                    {
                        rewardType = RewardType.Equip;
                    }
                    this.m_obj.GetComponent<MailRewardItem>().Init(item.itemId, item.num, rewardType);
                    i = (i + 1);
                }
            }
            else
            {
                // Gold, diamond and reputation use the same fixed ids as the PVE chain, and each
                // is added only when above 0. Listed items carry their own numeric type, which is
                // cast straight to RewardType.
                CopterAwardInfo copterAwardInfo = BattleManager.instrance.copterAwardInfo;
                if (copterAwardInfo.gold > 0)
                {
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(10000, copterAwardInfo.gold, RewardType.Gold);
                }
                if (copterAwardInfo.diamond > 0)
                {
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(20000, copterAwardInfo.diamond, RewardType.Diamond);
                }
                if (copterAwardInfo.reputation > 0)
                {
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(30000, copterAwardInfo.reputation, RewardType.Honor);
                }
                int itemCount = copterAwardInfo.item.Count;
                for (int j = 0; j < itemCount; j = j + 1)
                {
                    this.m_obj = PoolManager.instrance.GetResource("UI_MailRewardItem", this.m_itemParent.transform, LayerMask.NameToLayer("BlurTip"));
                    this.m_obj.GetComponent<MailRewardItem>().Init(copterAwardInfo.item[j].itemId, copterAwardInfo.item[j].num, (RewardType)copterAwardInfo.item[j].type);
                }
            }
            // Asks the UITable to lay out the newly added items again.
            this.m_itemParent.repositionNow = true;
            this.m_losePanel.SetActive(false);
            this.m_winPanel.SetActive(true);
            // Copter instances report the copter's current level. Other types report the instance
            // id, except ids ending in 11 (e.g. 1011 % 100 == 11), which send no completion
            // report.
            if (GameManager.instrance.instanceType == InstanceType.instance_corper)
            {
                TalkingDataManager.instance.CompletedBattle(GameManager.instrance.instanceType, GameManager.instrance.copterInfo.currentLevel);
            }
            else if (GameManager.instrance.instanceId % 100 != 11)
            {
                TalkingDataManager.instance.CompletedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
            }
            GameManager.instrance.PlaySound("Pveshengli");
        }
        else
        {
            this.m_winPanel.SetActive(false);
            this.m_losePanel.SetActive(true);
            TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.copterInfo.currentLevel, "挑战失败");
            GameManager.instrance.PlaySound("Pveshibai");
        }
        // At guide path 25, step 6, the guide tip is closed 1.5 seconds later; Invoke finds
        // LateShowGuide by that name.
        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide && (GuideManager.instance.pathIndex == 25 && GuideManager.instance.stepIndex == 6))
        {
            base.Invoke("LateShowGuide", 1.5f);
        }
    }
    void Test()
    {
    }
    void ClickRaiseHero(GameObject obj)
    {
        // Every lose-panel handler follows the same order: set the target view, request Loading,
        // then return this view to the pool.
        GameManager.instrance.switchId = SwitchView.RaiseHero;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void ClickRaiseArmy(GameObject obj)
    {
        // Stops NGUI sounds first; the hero, equip and re-embattle handlers do not.
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.RaiseArmy;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void ClickRaiseOtcSkill(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.SkillPanel;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void ClickStrengEquip(GameObject obj)
    {
        GameManager.instrance.switchId = SwitchView.StrengEquip;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void ClickReembattle(GameObject obj)
    {
        GameManager.instrance.switchId = SwitchView.eembattle;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void DoEnterHall(GameObject btn)
    {
        GameManager.instrance.switchId = SwitchView.None;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
    }
    void NextCopter(GameObject obj)
    {
        GameManager.instrance.CopterNextLevel = true;
        // Passes null because QuitCopter does not read its argument.
        this.QuitCopter(null);
    }
    void QuitCopter(GameObject obj)
    {
        // PVE goes back with no target view and fightChoose 1; other instance types go back to the
        // copter entry view.
        if (GameManager.instrance.instanceType == InstanceType.instance_pve)
        {
            GameManager.instrance.switchId = SwitchView.None;
            GameManager.instrance.fightChoose = 1;
        }
        else
        {
            GameManager.instrance.switchId = SwitchView.EnterCopter;
        }
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(base.gameObject, false);
        // At guide path 25, step 7, the guide's click requirement is closed after the jump has
        // been requested.
        if ((null != GuideManager.instance) && (GuideManager.instance.m_OpenGuide && (GuideManager.instance.pathIndex == 25 && GuideManager.instance.stepIndex == 7)))
        {
            GuideManager.instance.CloseNeedClick();
        }
    }
    /// <summary>
    /// Called only through the Invoke string in InitPage, so renaming it needs that string changed
    /// too.
    /// </summary>
    private void LateShowGuide()
    {
        GuideManager.instance.CloseTipObj(null);
    }
}
