/*
 * Drives the arena screen: it caches its labels and sub-panels, wires NGUI click handlers, and
 * renders the player's arena stats and up to one enemy model per slot from data held in
 * GameManager.instrance. InitPage fills the header texts, calls RefreshMainView and starts a
 * once-per-second TimeCount tick that counts down the challenge-restore and reset timers. The
 * three purchase actions share one confirm dialog: ShowBuyFrame puts the diamond price in num, the
 * click handler stores the matching action in surenEvent, and the confirm button runs it. OnEnable
 * and OnDisable pair three notification subscriptions, and OnDisable also stops the tick and
 * destroys the slot models.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaView : View
{
    public UILabel fightCapacity;
    public UILabel ranking;

    /// <summary>
    /// Shows " : left[-]/total", with the left count coloured when it exceeds the total; rewritten
    /// by RefreshMySelf and by TimeCount when the restore countdown runs out.
    /// </summary>
    public UILabel challengeLeftNum;
    /// <summary>
    /// Shows the remaining reset countdown, formatted by MyTool.TimeFormat on each TimeCount tick.
    /// </summary>
    public UILabel challengeReflesh;
    public UILabel challengeRestore;

    public UILabel mScore;

    private UILabel awardScore;
    private UILabel awardReputation;

    #region 队伍信息窗口的UI组件
    private UILabel tipName;
    private UILabel tipReputation;
    private UILabel tipScore;
    private UILabel tipBattlePower;
    private UILabel reputation;

    #endregion
    public GameObject resetBtn;
    public GameObject refleshBtn;
    //排行榜
    public GameObject rankBtn;

    public GameObject rankPrefab;
    #region 排行榜关闭按钮和确定取消到按钮
    public GameObject closeRankBtn;
    public GameObject sureBtn;
    public GameObject cancelBtn;
    public GameObject closeBtn;
    public GameObject addChallenge;
    #endregion
    public Transform[] PosArr;
    public Transform TipView;
    public Transform rankView;
    public Transform buyTipView;
    public Transform awardView;
    public GameObject mask;
    public UILabel m_noRankTips;
    //name lv 容器
    private List<UILabel> names = new List<UILabel>();
    private List<UILabel> lves = new List<UILabel>();

    private GameObject m_RuleDesctBtn;
    private GameObject m_RuleDescPlane;

    private ShowPlayerRankInfo m_PlayerRankInfo;
    private GameObject m_ReputationBtn;
    private UILabel m_allBattleAward;
    //粒子特效数组
    private List<ParticleSystem> particleSys = new List<ParticleSystem>();

    /// <summary>
    /// Seconds until the next challenge restore, copied from mArenaInfo.challengeTime and counted
    /// down by TimeCount.
    /// </summary>
    private long countRefresh = 0;
    /// <summary>
    /// Seconds left on the reset countdown, copied from mArenaInfo.resetTime and counted down by
    /// TimeCount.
    /// </summary>
    private long allRefresh = 0;

    /// <summary>
    /// Slot index of the last clicked enemy, parsed in ClickHero; being public static, other
    /// classes can read it.
    /// </summary>
    public static int selectHeroIndex;

    /// <summary>
    /// Action for the confirm button, set right after ShowBuyFrame by each purchase click handler;
    /// ClickFrameSureBtn calls it without a null check, so the dialog has to be opened through one
    /// of those handlers.
    /// </summary>
    private System.Action surenEvent;
    private System.Action cancelEvent;

    UILabel uLabel;
    UILabel uLabel2;
    RankList rankList;

    /// <summary>
    /// Diamond price of the dialog currently open, set by ShowBuyFrame and compared with the
    /// player's diamonds in RefreshNoWin, RefreshAll and BuyChallTime.
    /// </summary>
    int num = 0;
    Shader grayShader;
    TweenScale tc;
    AreanFightView m_areanFightView;
    DailyDoubleTip doubleTip;
    /// <summary>
    /// Gray material created on first need from grayShader and then shared by every defeated enemy
    /// model.
    /// </summary>
    Material m_MoldeMaterial;
    /// <summary>
    /// Set back to 0 on every RefreshMainView.
    /// </summary>
    public static int isSweep = 0;
    private GameObject m_defineBtn;
    private GameObject m_adjustPanel;
    private LadderAdjustView adjustView;

    /// <summary>
    /// Each PosArr slot's parent needs "name" and "level" children, and TipView, awardView,
    /// buyTipView and rankView need the named children looked up here, or GetComponent is called on
    /// a missing child.
    /// </summary>
    void Awake()
    {
        rankList = rankView.FindChild("UIgrid").GetComponent<RankList>();
        m_PlayerRankInfo = rankView.FindChild("PlayerAreanInfo").GetComponent<ShowPlayerRankInfo>();

        for (int i = 0; i < PosArr.Length; i++)
        {
            names.Add(PosArr[i].parent.FindChild("name").GetComponent<UILabel>());
            lves.Add(PosArr[i].parent.FindChild("level").GetComponent<UILabel>());
        }
        awardScore = awardView.FindChild("score").GetComponent<UILabel>();
        awardReputation = awardView.FindChild("reputation").GetComponent<UILabel>();
        // Both the award button and its close button call GetAward, so dismissing the award popup
        // either way also requests fresh arena data.
        UIEventListener.Get(awardView.FindChild("Btn").gameObject).onClick = GetAward;
        UIEventListener.Get(awardView.FindChild("CloseBtn").gameObject).onClick = GetAward;

        tipName = TipView.FindChild("name").GetComponent<UILabel>();
        tipBattlePower = TipView.FindChild("battlePower").GetComponent<UILabel>();
        tipScore = TipView.FindChild("score").GetComponent<UILabel>();
        tipReputation = TipView.FindChild("reputation").GetComponent<UILabel>();
        reputation = transform.FindChild("RightTitleDesc/Reputation").GetComponent<UILabel>();
        m_defineBtn = transform.FindChild("Main/AdjustBtn").gameObject;
        // Taken from the pool under this view on the UI layer and hidden at once; GotoDefinePanel
        // shows it.
        m_adjustPanel = PoolManager.instrance.GetResource("UI_AdjustmentPanel", transform, LayerMask.NameToLayer("UI"));
        adjustView= m_adjustPanel.GetComponent<LadderAdjustView>();
        m_adjustPanel.SetActive(false);

          m_ReputationBtn = transform.FindChild("Main/ReputationBtn").gameObject;

          m_allBattleAward = transform.FindChild("RightTitleDesc/AllBattleAward/Label").GetComponent<UILabel>();

          m_RuleDesctBtn = transform.FindChild("Main/RuleDescBtn").gameObject;
          m_RuleDescPlane = transform.FindChild("RuleDescPlane").gameObject;
          UIEventListener.Get(m_RuleDesctBtn).onClick = OpenAreanRewardRuleUI;
          UIEventListener.Get(m_ReputationBtn).onClick = DoEnterReputationUI;

        m_areanFightView = TipView.GetComponent<AreanFightView>();
        m_areanFightView.Init();
        uLabel = buyTipView.FindChild("title").GetComponent<UILabel>();
        uLabel2 = buyTipView.FindChild("title2").GetComponent<UILabel>();
        doubleTip = transform.FindChild("Bottom/UI_DailyDoubleTip").GetComponent<DailyDoubleTip>();
        
        tc = TipView.GetComponent<TweenScale>();

        UIEventListener.Get(rankBtn).onClick = ClickRank;
        UIEventListener.Get(refleshBtn).onClick = ClickRefreshNoWin;
        UIEventListener.Get(resetBtn).onClick = ClickRefreshAll;
        UIEventListener.Get(sureBtn).onClick = ClickFrameSureBtn;
        UIEventListener.Get(cancelBtn).onClick = ClickFrameCancelBtn;
        UIEventListener.Get(closeBtn).onClick = ClickFrameCancelBtn;
        UIEventListener.Get(addChallenge).onClick = ClickAddChallengeTime;
        UIEventListener.Get(m_defineBtn).onClick = GotoDefinePanel;
        // Used in LoadHeroModel to gray out enemies whose result is 1.
        grayShader = Shader.Find("Shader Forge/opacity Shader");
    }

    protected void OnEnable()
    {
        // Each subscription is removed in OnDisable, so the handlers run only while the view is
        // enabled.
        NotifyManager.AddEventHandle(FunctionAction.Action_RefreshArenaView.ToString(), RefreshMainView);
        NotifyManager.AddEventHandle(FunctionAction.Action_ShowRank.ToString(), ShowRank);
        NotifyManager.AddEventHandle(FunctionAction.Action_RefreshArenaMyself.ToString(), RefreshMySelf);
    }

    public override void InitPage()
    {

        // Header texts come from the player's reputation and the first values of the
        // ArenaExtraScore and ArenaExtraReputation configs, inserted into text 1102.
        reputation.text = GameManager.uInfo.reputation.ToString();
        m_allBattleAward.SetReplaceLabel(1102, XMLManager.GetBaseConfigDSTplt("ArenaExtraScore").config_value[0],
                                         XMLManager.GetBaseConfigDSTplt("ArenaExtraReputation").config_value[0]);

        RefreshMainView();
        // Cancelling first keeps a single TimeCount running when InitPage is called again; the
        // zero delay makes the first tick run at once.
        CancelInvoke("TimeCount");
        InvokeRepeating("TimeCount", 0, 1);

        doubleTip.Init(3);
        // Entering with the ArenaDefence squad state opens the defence panel directly, and the
        // state is set back to Normal so this happens only once.
        if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            GotoDefinePanel(null);
            UIManager.instance.m_squadState = SquadState.Normal;
        }
    }

    /// <summary>
    /// Clears the slots, redraws the stats, rebuilds the enemy models, shows any pending extra
    /// award half a second later, and closes every popup and the mask.
    /// </summary>
    void RefreshMainView(params object[] args)
    {
        isSweep = 0;
        ClearPos();

        RefreshMySelf();
        LoadHeroModel();

        Invoke("ShowAward", 0.5f);
        
        TipView.gameObject.SetActive(false);
        rankView.gameObject.SetActive(false);
        buyTipView.gameObject.SetActive(false);
        mask.SetActive(false);
    }

    /// <summary>
    /// The argument is ignored, which lets InitPage call it with null.
    /// </summary>
    void GotoDefinePanel(GameObject obj)
    {
        adjustView.setInfo(1,0);
        m_adjustPanel.SetActive(true);
    }

    /// <summary>
    /// Copies the server's timers into countRefresh and allRefresh, so TimeCount restarts from
    /// these values after every refresh.
    /// </summary>
    void RefreshMySelf(params object[] args)
    {
        fightCapacity.text = GameManager.instrance.mArenaInfo.fightCapacity.ToString();
        ranking.text = GameManager.instrance.mArenaInfo.myRank.ToString();

        var strleft = string.Empty;
        // With 7 left and a total of 5 the label reads " : [00BCF9]7[-]/5"; with 3 left it reads "
        // : 3[-]/5", where the [-] closes no colour.
        if (GameManager.instrance.mArenaInfo.challengeLeftTime > GameManager.instrance.mArenaInfo.totalChallengeTimes)
        {
            strleft = "[00BCF9]" + GameManager.instrance.mArenaInfo.challengeLeftTime.ToString();
        }
        else
        {
            strleft = GameManager.instrance.mArenaInfo.challengeLeftTime.ToString(); 
        }

        challengeLeftNum.text = " : " +strleft + "[-]/" + GameManager.instrance.mArenaInfo.totalChallengeTimes.ToString();
        mScore.text = GameManager.instrance.mArenaInfo.myScore.ToString();


        countRefresh = GameManager.instrance.mArenaInfo.challengeTime;
        allRefresh = GameManager.instrance.mArenaInfo.resetTime;

        // The buy-challenges button is shown only when no challenges are left.
        addChallenge.SetActive(GameManager.instrance.mArenaInfo.challengeLeftTime == 0 ? true : false);
    }

    void ResetEffectQueue()
    {
        for (int i = 0; i < particleSys.Count; i++)
        {
            if (particleSys[i].renderer.material!=null)
            {
                particleSys[i].renderer.material.renderQueue = 3020;
            }
        }
        particleSys.Clear();
    }
    //加载英雄模型
    void LoadHeroModel()
    {
        ResetEffectQueue();
        int num = (int)GameManager.instrance.ArenaEnemy.Count;
        for (int i = 0; i < num; i++)
        {
            int id = 0;
            string playerName = string.Empty;
            int fightPower = 0;
            ArenaHeroInfo heroInfo = new ArenaHeroInfo();
            foreach (ArenaHeroInfo arenaHero in GameManager.instrance.ArenaEnemy)
            {
                // When no enemy has site i, id stays 0, playerName stays empty and heroInfo stays
                // a fresh ArenaHeroInfo.
                if (arenaHero.site == i)
                {
                    int pos = 0;
                    int power = 0;
                    for (int j = 0; j < arenaHero.powers.Count; j++)
                    {
                        // Strict comparison keeps the first of equal powers; with powers [300,
                        // 800, 500] pos becomes 1 and heroId[1] is shown, and with all powers at 0
                        // heroId[0] is used.
                        if (arenaHero.powers[j] > power)
                        {
                            power = arenaHero.powers[j];
                            pos = j;
                        }
                    }
                    id = arenaHero.heroId[pos];

                    playerName = arenaHero.name;
                    fightPower = arenaHero.heroFightPower;

                    heroInfo = arenaHero;
                }
            }

            T_base_hero_Template ent = XMLManager.GetHeroTplt(id);

            GameObject tmpMono = PoolManager.instrance.GetResource(ent.model_pic, PosArr[i], LayerMask.NameToLayer("UI"));
            
            // Multiplies the pooled object's current scale by 0.8 rather than setting a fixed
            // scale.
            tmpMono.transform.localScale *= 0.8f;
            tmpMono.transform.localRotation = Quaternion.identity;

            // A result of 1 gets the gray material and loses its SpinWithMouse1 component; only
            // results -1 and 0 get a click handler, so any other result is neither grayed nor
            // clickable.
            if (heroInfo.result == 1)
            {
                SkinnedMeshRenderer[] renderer = tmpMono.GetComponentsInChildren<SkinnedMeshRenderer>();
                if (renderer.Length > 0)
                {
                    foreach (SkinnedMeshRenderer skinRender in renderer)
                    {
                        for(int k = 0;k < skinRender.materials.Length;++k)
                        {
                            if (null == m_MoldeMaterial)
                            {
                                m_MoldeMaterial = new Material(grayShader);
                            }
                            skinRender.materials[k] = m_MoldeMaterial;
                            skinRender.materials[k].shader = grayShader;
                        } 
                    }
                }
              SpinWithMouse1 spinMouse = tmpMono.GetComponent<SpinWithMouse1>();
                if (spinMouse != null)
                {
                    Destroy(spinMouse);
                }
            }
            if (heroInfo.result == -1 || heroInfo.result == 0)
                UIEventListener.Get(tmpMono).onClick = ClickHero;

            names[i].text = playerName.ToString();

            lves[i].text = fightPower.ToString();
        }
    }

    /// <summary>
    /// Opens the popup only when extra score or extra reputation is positive, then zeroes both so a
    /// later refresh does not show the same award again.
    /// </summary>
    void ShowAward()
    {
        if (GameManager.instrance.pvpResult.extraScore > 0 || GameManager.instrance.pvpResult.extraReputation > 0)
        {

            awardView.gameObject.SetActive(true);
            awardView.GetComponent<TweenScale>().ResetToBeginning();
            awardView.GetComponent<TweenScale>().PlayForward();

            awardScore.text = GameManager.instrance.pvpResult.extraScore.ToString();
            awardReputation.text = GameManager.instrance.pvpResult.extraReputation.ToString();
            GameManager.instrance.pvpResult.extraReputation = 0;
            GameManager.instrance.pvpResult.extraScore = 0;
        }
    }

    /// <summary>
    /// Hides the popup, shows the wait state and asks the server for the player's own arena data
    /// with AAction_QUERY_MY_PVP.
    /// </summary>
    void GetAward(GameObject obj)
    {
        awardView.gameObject.SetActive(false);
        GameManager.instrance.WaitServier(true);
        //刷新英雄信息
        TcpSend.ReqArenaEnemy((int)ArenaAction.AAction_QUERY_MY_PVP);
    }
    /// <summary>
    /// Runs every second; the challenge cap is the VIP bonus (the third vip_right_value entry, or 0
    /// at VIP 0) plus Arena_MAX_CHALLENGE_NUM, so a bonus of 3 on a base of 5 caps it at 8.
    /// </summary>
    void TimeCount()
    {
        var _vipLv = GameManager.uInfo.vipLv > 0 ? int.Parse(XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).vip_right_value[2]) : 0;
        int _maxChallengeTimes = _vipLv + GlobelManager.Arena_MAX_CHALLENGE_NUM;
        if (GameManager.instrance.mArenaInfo.challengeLeftTime < _maxChallengeTimes)
        {
            if (countRefresh > 0)
            {
                // The shared mArenaInfo.challengeTime is decremented too, so the next
                // RefreshMySelf copies back the same remaining time.
                countRefresh--;
                GameManager.instrance.mArenaInfo.challengeTime--;
            }
            else
            {
                // When the countdown has run out, the label is redrawn from mArenaInfo without
                // adding a challenge here, and the countdown restarts at
                // Arena_CHALLENGE_RESTORE_TIME only while still below the cap.
                var strleft = string.Empty;

                if (GameManager.instrance.mArenaInfo.challengeLeftTime > GameManager.instrance.mArenaInfo.totalChallengeTimes)
                {
                    strleft = "[00BCF9]" + GameManager.instrance.mArenaInfo.challengeLeftTime.ToString();
                }
                else
                {
                    strleft = GameManager.instrance.mArenaInfo.challengeLeftTime.ToString();
                }
                
                challengeLeftNum.text = " : " +strleft + "[-]/" + GameManager.instrance.mArenaInfo.totalChallengeTimes.ToString();

                addChallenge.SetActive(GameManager.instrance.mArenaInfo.challengeLeftTime == 0 ? true : false);

                if (GameManager.instrance.mArenaInfo.challengeLeftTime < _maxChallengeTimes)
                {
                    countRefresh = GlobelManager.Arena_CHALLENGE_RESTORE_TIME;
                }
            }
        }

        // Counts the reset timer down each second and requests ReqArenaRank(0) on the tick it
        // reaches exactly 0; once at 0 it restarts at Arena_CHALLENGE_RESET_TIME only while
        // challengeLeftTime is below that same constant.
        if (allRefresh > 0)
        {
            allRefresh--;
            challengeReflesh.text = MyTool.TimeFormat((int)allRefresh, 3);

            if(allRefresh == 0)
            {
				TcpSend.ReqArenaRank(0);
            }
        }
        else
        {
            if (GameManager.instrance.mArenaInfo.challengeLeftTime < GlobelManager.Arena_CHALLENGE_RESET_TIME)
            {
                allRefresh = GlobelManager.Arena_CHALLENGE_RESET_TIME;
            }
        }

    }

    /// <summary>
    /// The list opens in ShowRank, which is subscribed to the Action_ShowRank notification.
    /// </summary>
    private void ClickRank(GameObject obj)
    {
        TcpSend.RequestLadderRank("arenaRank");
        GameManager.instrance.WaitServier(true);
    }

    /// <summary>
    /// Opens the dialog with the arenaRefresh price and arms RefreshNoWin for the confirm button.
    /// </summary>
    void ClickRefreshNoWin(GameObject obj)
    {
		ShowBuyFrame(2);
        surenEvent = RefreshNoWin;
    }

    /// <summary>
    /// With enough diamonds, sends AAction_RESET_PLAYER and logs an analytics event; otherwise
    /// shows text 1163, whose callback opens the recharge panel on its VIP recharge page if it has
    /// a RechargeView.
    /// </summary>
    void RefreshNoWin()
    {
        if (GameManager.uInfo.diamond >= num)
        {
            TcpSend.ReqArenaRank((int)ArenaAction.AAction_RESET_PLAYER);
            TalkingDataManager.instance.CustomEvent("购买竞技场刷新", new string[] { "getChannelId#" + GameManager.instrance.instanceId });
        }
        else
        {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => { 
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);

                var _rechargeView = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();
                if (null != _rechargeView)
                {
                    _rechargeView.SetEnterTaget((int)FUNCTION_TYPE.VIP_RECHARGE);
                }
            });
        }
    }
    /// <summary>
    /// Below the VIP level in arenaNeedVip, shows text 1200 with that level and a recharge shortcut
    /// and returns before any dialog opens.
    /// </summary>
    void ClickRefreshAll(GameObject obj)
    {
        var _vipLv = XMLManager.GetBaseConfigDSTplt("arenaNeedVip").config_value[0];

        if (GameManager.uInfo.vipLv < _vipLv)
        {
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1200), _vipLv), () => {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);
                if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                {
                    UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget((int)FUNCTION_TYPE.VIP_RECHARGE);
                }
            });

            return;
        }

		ShowBuyFrame(0);
        surenEvent = RefreshAll;
    }
    /// <summary>
    /// Same diamond check as RefreshNoWin, but sends AAction_RESET_RANKING.
    /// </summary>
    void RefreshAll()
    {
        if (GameManager.uInfo.diamond >= num)
        {
            TcpSend.ReqArenaRank((int)ArenaAction.AAction_RESET_RANKING);
            TalkingDataManager.instance.CustomEvent("购买竞技场刷新", new string[] { "getChannelId#" + GameManager.instrance.instanceId });
        }
        else
        {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => { 
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);

                var _rechargeView = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();
                if (null != _rechargeView)
                {
                    _rechargeView.SetEnterTaget((int)FUNCTION_TYPE.VIP_RECHARGE);
                }
            });
        }
    }

    /// <summary>
    /// Gated by the VIP level in buyAPNeedVip in the same way as ClickRefreshAll, then opens the
    /// dialog with the challenge-purchase price.
    /// </summary>
    void ClickAddChallengeTime(GameObject obj)
    {
        var _vipLv = XMLManager.GetBaseConfigDSTplt("buyAPNeedVip").config_value[0];
        if (GameManager.uInfo.vipLv < _vipLv)
        {
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(1200), _vipLv), () => {
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);

                var _rechargeView = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();
                if (null != _rechargeView)
                {
                    _rechargeView.SetEnterTaget((int)FUNCTION_TYPE.VIP_RECHARGE);
                }
            });

            return;
        }

        ShowBuyFrame(1);
        surenEvent = BuyChallTime;
    }
    /// <summary>
    /// Same diamond check as the refresh actions, but sends ReqArenaBuyTimes.
    /// </summary>
    void BuyChallTime()
    {
        if (GameManager.uInfo.diamond >= num)
        {
            TcpSend.ReqArenaBuyTimes();
            TalkingDataManager.instance.CustomEvent("购买竞技场刷新", new string[] { "getChannelId#" + GameManager.instrance.instanceId });
        }
        else
        {
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => { 
                UIManager.instance.SetState(UIState.UI_RechargePanel, false);

                var _rechargeView = UIManager.instance.m_lastPanel.GetComponent<RechargeView>();
                if (null != _rechargeView)
                {
                    _rechargeView.SetEnterTaget((int)FUNCTION_TYPE.VIP_RECHARGE);
                }
            });
        }
    }

    /// <summary>
    /// Runs the armed action before closing the dialog, so a shortage tip opened by the action
    /// appears as the dialog closes.
    /// </summary>
    void ClickFrameSureBtn(GameObject obj)
    {
        surenEvent();
        buyTipView.gameObject.SetActive(false);
        mask.SetActive(false);
    }

    /// <summary>
    /// The cancel and close buttons share this handler and leave surenEvent as it is, so the next
    /// purchase handler overwrites it.
    /// </summary>
    void ClickFrameCancelBtn(GameObject obj)
    {
        buyTipView.gameObject.SetActive(false);
        mask.SetActive(false);
    }

    /// <summary>
    /// A model is a child of PosArr[i], so its grandparent is the slot's parent, whose name has to
    /// be an integer for int.Parse to succeed.
    /// </summary>
    void ClickHero(GameObject obj)
    {
        var team = int.Parse(obj.transform.parent.parent.name);
        selectHeroIndex = team;

        mask.SetActive(true);

        TipView.gameObject.SetActive(true);

        tc.ResetToBeginning();
        tc.PlayForward();

        m_areanFightView.SetInfo(selectHeroIndex, ref mask);

    }

    void QuitRank(GameObject obj)
    {
        mask.SetActive(false);
        rankView.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the empty-list tip when ArenaRank is null or empty, fills the list, and attaches the
    /// close handler again on every call.
    /// </summary>
    void ShowRank(params object[] args)
    {
        mask.SetActive(true);
        rankView.gameObject.SetActive(true);
        rankView.GetComponent<TweenScale>().ResetToBeginning();
        rankView.GetComponent<TweenScale>().PlayForward();
        m_noRankTips.enabled = (null == GameManager.instrance.ArenaRank || 0 == GameManager.instrance.ArenaRank.Count);
        rankList.ShowRank(GameManager.instrance.ArenaRank,1);
        m_PlayerRankInfo.ShowInfo();
        // Open deactivates and reactivates rankView a tenth of a second later, which runs
        // OnDisable and OnEnable again on its components.
        Invoke("Open", 0.1f);
        UIEventListener.Get(closeRankBtn).onClick = QuitRank;
    }
    void Open()
    {
        rankView.gameObject.SetActive(false);
        rankView.gameObject.SetActive(true);
    }

    /// <summary>
    /// Type 0 reads arenaReset with text 1139, type 1 reads ArenaBuyTimesCost and ArenaMaxTimes
    /// with text 1138, and type 2 reads arenaRefresh with text 1137; any other type leaves num at
    /// the previous dialog's price.
    /// </summary>
    void ShowBuyFrame(int type)
    {
        buyTipView.gameObject.SetActive(true);
        buyTipView.GetComponent<TweenScale>().ResetToBeginning();
        buyTipView.GetComponent<TweenScale>().PlayForward();

        mask.SetActive(true);
        switch (type)
        {
            case 0:
                num = XMLManager.GetBaseConfigDSTplt("arenaReset").config_value[0];
                uLabel2.SetLabel(1141);
                uLabel.SetReplaceLabel(1139, num);
                break;
            case 1:

                num = XMLManager.GetBaseConfigDSTplt("ArenaBuyTimesCost").config_value[0];
                int maxTimes = XMLManager.GetBaseConfigDSTplt("ArenaMaxTimes").config_value[0];
                uLabel2.SetLabel(1141);
                uLabel.SetReplaceLabel(1138, num, maxTimes);
                break;
            case 2:
                num = XMLManager.GetBaseConfigDSTplt("arenaRefresh").config_value[0];
                uLabel2.SetLabel(1141);
                uLabel.SetReplaceLabel(1137, num);
                break;
            default:
                break;
        }
        
    }

    /// <summary>
    /// Stops the tick, destroys the first model in each slot and removes the three subscriptions
    /// added in OnEnable.
    /// </summary>
    void OnDisable()
    {
        ResetEffectQueue();
        CancelInvoke("TimeCount");
        for (int i = 0; i < PosArr.Length; i++)
        {
            if (PosArr[i].childCount > 0)
            {
                Destroy(PosArr[i].GetChild(0).gameObject);
            }
        }

        NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreshArenaView.ToString(), RefreshMainView);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_ShowRank.ToString(), ShowRank);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreshArenaMyself.ToString(), RefreshMySelf);
    }

    /// <summary>
    /// Destroys only the first child of each slot; Destroy takes effect at the end of the frame.
    /// </summary>
    void ClearPos()
    {
        for (int i = 0; i < PosArr.Length; i++)
        {
            if (PosArr[i].childCount > 0)
            {
                Destroy(PosArr[i].GetChild(0).gameObject);
            }
        }
    }

    void OpenAreanRewardRuleUI(GameObject obj)
    {
        m_RuleDescPlane.gameObject.SetActive(true);
        m_RuleDescPlane.GetComponent<ArenRuleView>().SetShow();
    }

    /// <summary>
    /// Sets the shop selection to ShopReputation before requesting store data.
    /// </summary>
    void DoEnterReputationUI(GameObject obj)
    {
        Debugger.Log("声望界面", "#00ff00");
        GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
        TcpSend.RequestStoreMsg();
    }
}
