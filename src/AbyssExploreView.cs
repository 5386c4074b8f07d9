/*
 * Drives the explore-map screen. InitPage builds or reuses one pooled grid cell per server node,
 * adds up boxes, bosses and unopened boxes from each cell's Init result, then lays out the grid,
 * refreshes the side panel and scrolls to the player's cell. Later server results arrive through
 * ExploreNode, ExploreOpenBox and ExploreEnemyCost, which adjust leftBox, leftBoss and
 * leftWaitOpenBox before ShowDetailInfo redraws icons and labels from them. Neighbours come from
 * personSiteId on a seven-column grid, and sub-panels open through OpenSecondPanel, which is
 * registered only while the view is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using selvavel.proto.message;
using System;

public class AbyssExploreView : View
{
    /// <summary>
    /// Only ever grows to the largest node count seen; entries beyond the current node count are
    /// hidden, not removed.
    /// </summary>
    public List<RemaneMapItem> mapList = new List<RemaneMapItem>();//地图子项控制器列表
    /// <summary>
    /// Site ids are row-major on this width, so site 15 is row 2, column 1.
    /// </summary>
    private const int mapCountPerLine = 7;//地图一行数量

    private UITable mapParent;//所有地图子项父对象
    private UIScrollView uiScrllView;

    private UICenterOnChild centerChild;

    private UILabel maxActionLab;//最大什么步数
    private UILabel firePointLab;//拥有火晶数
    private UILabel everyStepCostLab;//单步步场消耗体力

    private UILabel costCalLab;//体力消耗累计
    private UILabel nextRecoveryTimeLab;//体力下次恢复时间
    private UILabel allRecoveryTimeLab;//体力回满时间
    private UISlider costAward;//体力消耗奖励刷新进度条

    private Transform boxesParent;//宝箱父对象
    private Transform bossParent;//boss父对象

    private Transform abyssHeratBtn;//神渊之心按钮
    private Transform backBtn;//撤离按钮

    private AbyssBossView bossView;//PromptBoss界面
    private AbyssBackUpperView backUpperView;//撤离选择界面
    private AbyssTipView buyActionView;//购买行动力界面
    private AbyssGetBoxView getBoxView;//开启宝箱界面
    private AbyssNextFloorView nextFloorView;//进入下一层界面
    private AbyssConnotView cannotView;//不可进入界面
    private AbyssLastFloorView lastFloorView;//到达最后一层界面
    private AbyssEventView eventView;//神渊事件界面

    private GameObject addActionBtn;//增加体力按钮
    private GameObject bossOverEffect;//Boss消失特效
    private GameObject boxOpenEffect;//宝箱开启特效
    private GameObject boxOverTip;//宝箱领取完成提示
    private GameObject bossOverTip;//Boss领取完成提示
    private GameObject actionTip;//体力耗尽提示
    private GameObject abyssAirTip;//空气说明
    private GameObject abyssTansuoEffect;//探索地图特效

    private TweenPosition playerCopyItem;//临时显示玩家地图(移动地图特效)
    private TweenScale playerOpenMap;//临时显示地图缩放(地图打开地图特效)

    private int leftBoss = 0;//剩余Boss
    private int leftBox = 0;//剩余宝箱
    /// <summary>
    /// Boxes found but not yet opened; while above zero, OpenSecondPanel case 4 blocks the move to
    /// the next floor.
    /// </summary>
    private int leftWaitOpenBox = 0;//剩余待开启宝箱
    private int personSiteId = 0;//人物Id
    private int actionCost = 0;
    public int currMapId = 0;//地图Id

    /// <summary>
    /// Node count from the last InitPage; bounds the right and down neighbours in ShowNeighborMap.
    /// </summary>
    private int mapTotalNum;//地图总数

    /// <summary>
    /// Base maximum action read from config in Awake; total is this plus the VIP bonus, recomputed
    /// in ShowDetailInfo.
    /// </summary>
    private int totalOri = 0;
    private int total = 0;
    /// <summary>
    /// Accumulated cost at which a cost award is requested, and the denominator of the costAward
    /// progress bar.
    /// </summary>
    private int costRate = 0;//体力激活奖励级数
    private int allRecoveryTime;//体力回复时间
    private int nextRecoveryTime;//下次体力恢复剩余时间

    private float actionTime;//玩家体力回复上次时间
    /// <summary>
    /// Realtime stamp of the last InitPage; ClickBuyAction subtracts the time since then from
    /// GameManager.uInfo.actionTime to get the time still remaining.
    /// </summary>
    public static float startActionTime = 0;//进入UI的时间
    public static int everyStepCost = 0;//每步消耗的体力
    private MailRewardItem rewardItem;//探索奖励
    /// <summary>
    /// Set by OpenMapEffect and run once by OpenMapFinish when the scale tween ends; a newer
    /// OpenMapEffect call replaces a callback still pending.
    /// </summary>
    private System.Action openMapAction;//地图打开后回调

    /// <summary>
    /// Set when a boss node is opened; while set, ShowDetailInfo keeps the just-beaten boss icon
    /// visible, and ShowBossOverEffect clears it once the fade starts.
    /// </summary>
    private bool isAttackBoss = false;//当前界面是否刚刚打了Boss
    private GameObject attackBoss;//打到boss
    private GameObject lastBoxFlag;//最后宝箱提示
    /// <summary>
    /// Counts runs of BarTo0, BarTo1 or SetCenterItem since CenterMapItem reset it; each cancels
    /// any pending Invoke of itself once the count reaches three.
    /// </summary>
    private int m_setCenterNum;
    private int selectIndex;

    /// <summary>
    /// Refilled by ShowNeighborMap; ExploreNode reads the previous contents to clear old neighbour
    /// marks before the player moves.
    /// </summary>
    private List<int> neighMapIdList = new List<int>();//玩家周边地图ID
    /// <summary>
    /// Filled in ExploreOpenBox and read 0.2 s later by DelayShowBoxReward, so it must stay
    /// untouched in between.
    /// </summary>
    private List<ArenRewardItem> rewardlist = new List<ArenRewardItem>();
    /// <summary>
    /// Found at the same child path as uiScrllView; MoveToLastVertical uses this reference.
    /// </summary>
    private UIScrollView scrollView;
    /// <summary>
    /// Looks up every child by a fixed path, so renaming a child in the prefab leaves a null here
    /// and breaks later calls. It also reads the base action and the cost-award threshold from
    /// config.
    /// </summary>
    private void Awake()
    {
        mapParent = transform.FindChild("Center/panel/table").GetComponent<UITable>();
        uiScrllView = transform.FindChild("Center/panel").GetComponent<UIScrollView>();
        boxesParent = transform.FindChild("Top/boxes");
        bossParent = transform.FindChild("Top/boss");
        backBtn = transform.FindChild("Top/backBtn");
        backUpperView = transform.FindChild("UI_BackUpper").GetComponent<AbyssBackUpperView>();
        bossView = transform.FindChild("UI_AbyssBoss").GetComponent<AbyssBossView>();
        buyActionView = transform.FindChild("UI_BuyAction").GetComponent<AbyssTipView>();
        getBoxView = transform.FindChild("UI_GetBox").GetComponent<AbyssGetBoxView>();
        nextFloorView = transform.FindChild("UI_NextFloor").GetComponent<AbyssNextFloorView>();
        cannotView = transform.FindChild("UI_CannotTip").GetComponent<AbyssConnotView>();
        lastFloorView = transform.FindChild("UI_AllTip").GetComponent<AbyssLastFloorView>();
        eventView = transform.FindChild("UI_Event").GetComponent<AbyssEventView>();
        addActionBtn = transform.FindChild("Right/addAction").gameObject;
        bossOverEffect = transform.FindChild("Fx_Ui_ShenYuanBoss").gameObject;
        boxOpenEffect = transform.FindChild("Fx_Ui_ShenYuanBaoXiang").gameObject;
        boxOverTip = transform.FindChild("Top/boxTip").gameObject;
        bossOverTip = transform.FindChild("Top/bossTip").gameObject;
        actionTip = transform.FindChild("Right/actionTip").gameObject;
        abyssAirTip = transform.FindChild("Right/airTip").gameObject;
        abyssTansuoEffect = transform.FindChild("Fx_Ui_ShenYuanTanSuo").gameObject;
        maxActionLab = transform.FindChild("Right/actionLeft").GetComponent<UILabel>();
        firePointLab = transform.FindChild("Right/firePoint").GetComponent<UILabel>();
        everyStepCostLab = transform.FindChild("Right/tip").GetComponent<UILabel>();
        nextRecoveryTimeLab = transform.FindChild("Right/actionTip/nextRecoveryTime").GetComponent<UILabel>();
        allRecoveryTimeLab = transform.FindChild("Right/actionTip/allRecoveryTime").GetComponent<UILabel>();
        abyssHeratBtn = transform.FindChild("Right/abyssHeart");
        costAward = transform.FindChild("Right/costAward").GetComponent<UISlider>();
        costCalLab = transform.FindChild("Right/costAward/expNum").GetComponent<UILabel>();
        rewardItem = transform.FindChild("Right/UI_MailRewardItem").GetComponent<MailRewardItem>();
        scrollView = transform.FindChild("Center/panel").GetComponent<UIScrollView>();
        playerCopyItem = transform.FindChild("Center/panel/Item").GetComponent<TweenPosition>();
        playerOpenMap = transform.FindChild("Center/panel/IconTip").GetComponent<TweenScale>();
        // The callback handed to OpenMapEffect is delivered through this hook whenever the scale
        // tween completes.
        EventDelegate.Add(playerOpenMap.onFinished, OpenMapFinish);
        centerChild = mapParent.GetComponent<UICenterOnChild>();

        UIEventListener.Get(abyssHeratBtn.gameObject).onClick = ClickAbyssHeart;
        UIEventListener.Get(backBtn.gameObject).onClick = ClickBackUpper;
        UIEventListener.Get(addActionBtn).onClick = ClickBuyAction;
        UIEventListener.Get(transform.FindChild("Right/actionLeft/actionTipBtn").gameObject).onPress = PressActionTime;
        UIEventListener.Get(transform.FindChild("Right/firePoint/getTip").gameObject).onPress = PressAir;

        totalOri = XMLManager.GetBaseConfigDSTplt("BaseAction").config_value[0];
        costRate = XMLManager.GetBaseConfigDSTplt("ActionCostAward").config_value[0];

    }

    void Start()
    {
        // Passes the second ActionCostAward config value; the first one is already stored as
        // costRate.
        rewardItem.Init(284, XMLManager.GetBaseConfigDSTplt("ActionCostAward").config_value[1], RewardType.Item);
        // Centering is one-shot: FinishCenter disables the component once it has finished moving.
        centerChild.onFinished = FinishCenter;
    }

    void FinishCenter()
    {
        centerChild.enabled = false;
    }

    void OnDisable()
    {
        // Mirrors the registration in OnEnable, so a hidden view does not react to second-panel
        // events.
        RemoveEventHandler(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), OpenSecondPanel);
        abyssTansuoEffect.SetActive(false);
    }

    void OnEnable()
    {
        AddEventHandler(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AbyssSecondView), OpenSecondPanel);
    }

    public override void InitPage(params object[] args)
    {
        // args[0] must be a ResExploreInfoMsg; the counters are reset below so that repeating
        // InitPage does not count twice.
        ResExploreInfoMsg exploreInfoMsg = (ResExploreInfoMsg)args[0];
        personSiteId = exploreInfoMsg.personSiteId;
        GameManager.instrance.actionCost = exploreInfoMsg.actionCost;
        currMapId = exploreInfoMsg.currMapId;
        playerCopyItem.gameObject.SetActive(false);
        mapTotalNum = exploreInfoMsg.nodes.Count;
        leftBoss = 0;
        leftBox = 0;
        leftWaitOpenBox = 0;
        GameManager.instrance.abyssOutSiteId = exploreInfoMsg.outSite;
        GameManager.uInfo.actionTime = exploreInfoMsg.actionTime;
        startActionTime = Time.realtimeSinceStartup;

        // Cells are reused by index and new ones are taken from the pool; each is renamed to its
        // index.
        for (int i = 0; i < exploreInfoMsg.nodes.Count; i++)
        {
            GameObject item;

            if (i < mapList.Count)
            {
                item = mapList[i].gameObject;
                item.name = i.ToString();
            }
            else
            {
                item = PoolManager.instrance.GetResource("UI_RemanetMapItem", mapParent.transform, LayerMask.NameToLayer("UI"));
                item.name = i.ToString();
                mapList.Add(item.GetComponent<RemaneMapItem>());
            }

            // Init returns counts that are added to leftBox, leftBoss and leftWaitOpenBox, in that
            // order.
            int[] info = item.GetComponent<RemaneMapItem>().Init(exploreInfoMsg.nodes[i], personSiteId);

            leftBox += info[0];
            leftBoss += info[1];
            leftWaitOpenBox += info[2];
        }
        // Cells left over from a larger earlier map are hidden rather than released.
        for (int i = exploreInfoMsg.nodes.Count; i < mapList.Count; i++)
        {
            if (mapList[i])
            {
                mapList[i].gameObject.SetActive(false);
            }
        }

        // Lays out the table first, so the cell positions read below for centering and the player
        // marker are current.
        mapParent.Reposition();

        for (int i = 0; i < exploreInfoMsg.nodes.Count; i++)
        {
            mapList[i].ShowFrog();
        }

        ShowDetailInfo(true);
        ShowOutDoor();
        CenterMapItem(personSiteId);

        // Reopens the boss cell once when the flag was raised, using the site saved in
        // OpenSecondPanel case 1, then clears the flag.
        if (GameManager.instrance.shallBossView)
        {
            mapList[GameManager.instrance.lastBossSite].ClickMapItem(null);
            GameManager.instrance.shallBossView = false;
        }

        UIManager.funcState = UIFunction.None;

        // The marker was hidden at the start, so it only reappears once it is on the current cell
        // after layout.
        playerCopyItem.transform.position = mapList[personSiteId].item.transform.position;
        playerCopyItem.gameObject.SetActive(true);
    }

    /// <summary>
    /// 探索位置
    /// </summary>
    /// <param name="personSite">人物当前位置</param>
    /// <param name="type">当前位置类型</param>
    /// <param name="nodeId">探索位置</param>
    /// <param name="tEvent">触发事件</param>
    public void ExploreNode(int personSite, int type, int nodeId, ExploreEventMsg tEvent)
    {
        // A changed site means the player moved. Old standing and neighbour marks are cleared from
        // the previous neighMapIdList before personSiteId changes, and ShowDetailInfo recomputes
        // the neighbours before the new cell gets MoveToPoint. An unchanged site means nodeId was
        // opened in place.
        if (personSite != personSiteId)
        {
            PlayerMoveEffect(personSiteId, personSite);

            GameManager.instrance.PlaySound("Shenyuanyidong");//探索移动
            mapList[personSiteId].MapRespond(CrossType.NotStandBy);

            for (int i = 0; i < neighMapIdList.Count; i++)
            {
                mapList[neighMapIdList[i]].MapRespond(CrossType.NotNeighbour);
            }

            personSiteId = personSite;
            ShowDetailInfo();

            mapList[personSiteId].MapRespond(CrossType.MoveToPoint);
        }
        else
        {
            // Turning the effect off first makes re-enabling it restart at the new cell.
            if (mapList[nodeId].mInfol.type > 0 && type == 1)
            {
                abyssTansuoEffect.SetActive(false);
                abyssTansuoEffect.transform.position = mapList[nodeId].item.transform.position;
                abyssTansuoEffect.SetActive(true);
            }

            mapList[nodeId].MapRespond(CrossType.OpenMap, this);

            // A found box raises leftWaitOpenBox. The icon faded is the last visible one, at index
            // leftBox - 1, taken before leftBox drops: with three boxes left, the third child
            // fades and leftBox becomes 2.
            if (mapList[nodeId].mInfol.type == 3)
            {
                leftWaitOpenBox++;

                int index = 0;
                Transform item = null;
                foreach (Transform tran in boxesParent)
                {
                    if (index == leftBox - 1)
                    {
                        item = tran;
                        break;
                    }
                    index++;
                }

                boxOpenEffect.SetActive(false);
                boxOpenEffect.transform.position = item.position;
                boxOpenEffect.SetActive(true);

                TweenAlpha.Begin(item.gameObject, 0.7f, 0);
                leftBox--;
                // Runs after the 0.7 s fade; the redraw hides the faded icon, since its index now
                // equals leftBox.
                Invoke("DelayShowBoxFind", 0.8f);

                GameManager.instrance.PlaySound("Shenyuanbaoxiang");//探索宝箱
            }
            else if (mapList[nodeId].mInfol.type == 1)
            {
                // ShowBossOverEffect must run before the decrement, because it picks the icon at
                // leftBoss - 1.
                isAttackBoss = true;
                ShowBossOverEffect();

                leftBoss--;
                if (leftBoss != 0)
                {
                    bossOverTip.SetActive(leftBoss == 0);
                }

                GameManager.instrance.PlaySound("Shenyuanboss");//探索Boss
            }
            else
            {
                 GameManager.instrance.PlaySound("Shenyuanxiaoguai");//探索怪物
            }
        }

        // CheckAward runs as the event panel's callback, so a cost award may follow the event.
        if (tEvent != null)
        {
            GameManager.instrance.PlaySound("Shenyuanshijian");//探索事件

            eventView.gameObject.SetActive(true);
            eventView.SetInfo(tEvent.id, tEvent.playerName, CheckAward);
        }
    }

    void DelayShowBoxFind()
    {
        // Redraws the panel from the updated counters and hides the box effect.
        ShowDetailInfo(false);
        boxOpenEffect.SetActive(false);
    } 

    /// <summary>
    /// 移动地图特效
    /// </summary>
    /// <param name="oriSite"></param>
    /// <param name="personSite"></param>
    private void PlayerMoveEffect(int oriSite,int personSite)
    {
        // Jumps the marker to the old cell, then tweens it for 0.2 s to the new one; the field is
        // then replaced by the tween that TweenPosition.Begin returns.
        playerCopyItem.transform.position = mapList[oriSite].GetCurrPos();
        Vector3 pos = mapList[personSite].GetTargetPos(playerCopyItem.transform);
        playerCopyItem.from = playerCopyItem.transform.localPosition;
        playerCopyItem.gameObject.SetActive(true);
        playerCopyItem = TweenPosition.Begin(playerCopyItem.gameObject, 0.2f, pos);
    }

    /// <summary>
    /// 打开地图界面特效
    /// </summary>
    /// <param name="spName"></param>
    /// <param name="pos"></param>
    public void OpenMapEffect(string spName,Vector3 pos,System.Action tAction)
    {
        // Resets the tween and shows the given sprite at its native size at pos before playing it
        // forward.
        playerOpenMap.ResetToBeginning();
        UISprite sprite = playerOpenMap.GetComponent<UISprite>();
        sprite.spriteName = spName;
        playerOpenMap.transform.position = pos;
        playerOpenMap.gameObject.SetActive(true);
        sprite.MakePixelPerfect();
        openMapAction = tAction;
        playerOpenMap.PlayForward();
    }

    /// <summary>
    /// 打开动画完成回调
    /// </summary>
    public void OpenMapFinish()
    {
        // The callback is cleared after it runs, so a later tween finish cannot repeat it.
        playerOpenMap.ResetToBeginning();
        playerOpenMap.gameObject.SetActive(false);

        if (openMapAction != null)
        {
            openMapAction();
        }

        openMapAction = null;
    }

    /// <summary>
    /// 打开宝箱结果
    /// </summary>
    /// <param name="boxInfo"></param>
    public void ExploreOpenBox(ResExploreOpenBoxMsg boxInfo)
    {
        // The counter is clamped at zero, so extra open results cannot make it negative.
        mapList[boxInfo.nodeId].MapRespond(CrossType.OpenBox);
        leftWaitOpenBox--;
        leftWaitOpenBox = leftWaitOpenBox < 0 ? 0 : leftWaitOpenBox;

        rewardlist.Clear();
        for (int i = 0; i < boxInfo.rewardMsg.Count; i++)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.id = boxInfo.rewardMsg[i].itemId;
            item.itemNum = boxInfo.rewardMsg[i].num;
            item.type = (RewardType)boxInfo.rewardMsg[i].type;
            rewardlist.Add(item);
        }

        Invoke("DelayShowBoxReward", 0.2f);
    }

    /// <summary>
    /// CheckAward is the reward window's close callback, so the cost-award check happens after the
    /// box rewards are dismissed.
    /// </summary>
    void DelayShowBoxReward()
    {
        ShowDetailInfo(false);
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardlist, CheckAward, string.Empty, string.Empty);
    }

    void CheckAward()
    {
        // For example, with costRate 100 and an accumulated cost of 120, the request is sent.
        if (GameManager.instrance.actionCost >= costRate)//寻找并显示是否达成体力累计
        {
            TcpSend.ReqExploreCostAward();
        }
    }

    /// <summary>
    /// 探险探险体力消耗奖励结果
    /// </summary>
    public void ExploreEnemyCost(ResExploreActionCostAwardMsg actionInfo)
    {
        // Uses a local list rather than the rewardlist field. The reward window shows only when
        // the hall view exists, with the cost formatted into the hint; the panel is redrawn in
        // either case.
        List<ArenRewardItem> rewardlist = new List<ArenRewardItem>();
        for (int i = 0; i < actionInfo.rewardMsg.Count; i++)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.id = actionInfo.rewardMsg[i].itemId;
            item.itemNum = actionInfo.rewardMsg[i].num;
            item.type = (RewardType)actionInfo.rewardMsg[i].type;
            rewardlist.Add(item);
        }

        if (UIManager.instance.hallView != null)
        {
            string hint = string.Format(XMLManager.GetContentDSTplt(1727), actionInfo.cost.ToString());
            GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardlist, null,string.Empty,hint);
        }

        ShowDetailInfo(false);
    }

    /// <summary>
    /// 显示地图详细信息
    /// </summary>
    public void ShowDetailInfo(bool isInit = false)
    {
        // Icons are driven by the counters, not by the cells: the first leftBox boxes and the
        // first leftBoss bosses are shown at full alpha, and the rest are hidden. With leftBoss 1
        // and isAttackBoss set, icon 0 shows normally and icon 1 stays visible as attackBoss for
        // its fade.
        int i = 0;

        foreach (Transform box in boxesParent)
        {
            if (i < leftBox)
            {
                box.gameObject.SetActive(true);
                box.GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                box.gameObject.SetActive(false);
            }

            i++;
        }

        int index = 0;
        foreach (Transform _boss in bossParent)
        {
            if (index < leftBoss)
            {
                _boss.gameObject.SetActive(true);
                _boss.GetComponent<UISprite>().alpha = 1;
            }
            else if (index == leftBoss && isAttackBoss)
            {
                _boss.gameObject.SetActive(true);
                attackBoss = _boss.gameObject;
            }
            else
            {
                _boss.gameObject.SetActive(false);
            }

            index++;
        }

        T_base_exploremap_Template t_exploreData = XMLManager.GetExploreMap(currMapId);
        everyStepCostLab.text = XMLManager.GetContentDSTplt(6231) + t_exploreData.cost.ToString() + ")";
        // Stored in a static field so it can be read without a reference to this view.
        everyStepCost = t_exploreData.cost;
        firePointLab.text =  ": " + GameManager.instrance.GetItemNum(284);

        // The VIP bonus applies only above level 0; a base of 100 with a bonus of 20 shows a
        // maximum of 120.
        int ext = 0;
        if (GameManager.uInfo.vipLv > 0)
        {
            ext = XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).action;//最大体力
        }
        total = totalOri + ext;

        costCalLab.text = GameManager.instrance.actionCost.ToString() + "/" + costRate.ToString();
        maxActionLab.text = GameManager.uInfo.action.ToString() +"/" + total;

        // Skipped when the threshold is 0, which avoids dividing by zero; a cost of 30 with a
        // threshold of 120 fills the bar to 0.25.
        if (costRate != 0)
        {
            costAward.value = (float)GameManager.instrance.actionCost / (float)costRate;
        }

        backBtn.gameObject.SetActive(currMapId != 101);
        // Every redraw also re-marks the neighbour cells from personSiteId.
        ShowNeighborMap();
        HallView.instance.SetUITitle(UIState.UI_RemanaWar);
        boxOverTip.SetActive(leftBox == 0);

        // On init the boss tip is set here; during play, BossOverEffect2 sets it after the fade.
        if (isInit)
        {
            bossOverTip.SetActive(leftBoss == 0);
        }

        // Over the threshold, the award is requested on init, or otherwise only while
        // actionCostReason is below 1.
        if (GameManager.instrance.actionCost >= costRate)
        {
            if (GameManager.instrance.actionCostReason < 1 || isInit)
            {
                TcpSend.ReqExploreCostAward();
            }
        }
    }
    
    private void ShowOutDoor()
    {
        // A negative exit id means no exit cell is marked.
        if (GameManager.instrance.abyssOutSiteId >= 0)
        {
            mapList[GameManager.instrance.abyssOutSiteId].ShowOutDoor();
        }
    }

    /// <summary>
    /// 显示Boss消失特效
    /// </summary>
    private void ShowBossOverEffect()
    {
        // Picks the boss icon at leftBoss - 1, restarts the effect there by toggling it, and fades
        // the icon; BossOverEffect2 hides both after 0.8 s. If no icon matches, isAttackBoss stays
        // set.
        if (isAttackBoss)
        {
            int index = 0;
            foreach (Transform _boss in bossParent)
            {
                if (index == (leftBoss - 1))
                {
                    attackBoss = _boss.gameObject;
                    break;
                }
                index++;
            }

            if (attackBoss != null)
            {
                bossOverEffect.transform.position = attackBoss.transform.position;
                bossOverEffect.SetActive(false);
                bossOverEffect.SetActive(true);
                isAttackBoss = false;
                Invoke("BossOverEffect2", 0.8f);

                TweenAlpha.Begin(attackBoss, 0.7f, 0);
            }
        }
    }

    void BossOverEffect2()
    {
        // Each object is checked with Unity's null test, so the delayed call does nothing to
        // objects destroyed during the delay.
        if (bossOverEffect)
        {
            bossOverEffect.SetActive(false);
        }

        if (attackBoss)
        {
            attackBoss.SetActive(false);
        }
        attackBoss = null;

        if (bossOverTip)
        {
            bossOverTip.SetActive(leftBoss == 0);
        }
    } 
    
    /// <summary>
    /// 显示邻近地图响应
    /// </summary>
    public void ShowNeighborMap()
    {
        // Four-way neighbours on the row-major grid. On a 20-node map, site 7 is row 1, column 0,
        // so it has no left neighbour; its right is 8, up is 0 and down is 14.
        int row = personSiteId / mapCountPerLine;
        int column = personSiteId % mapCountPerLine;
        neighMapIdList.Clear();

        if (column - 1 >= 0)//左
        {
            neighMapIdList.Add(personSiteId - 1);
        }

        // The right neighbour also needs the next id to exist, since the last row may be shorter.
        if (column + 1 < mapCountPerLine && personSiteId + 1< mapTotalNum)//右
        {
            neighMapIdList.Add(personSiteId + 1);
        }

        if (row - 1 >= 0)//上
        {
            neighMapIdList.Add(personSiteId - mapCountPerLine);
        }

        if (personSiteId + mapCountPerLine < mapTotalNum)//下
        {
            neighMapIdList.Add(personSiteId + mapCountPerLine);
        }
        
        for (int i = 0; i < neighMapIdList.Count; i++)
        {
            mapList[neighMapIdList[i]].MapRespond(CrossType.BeNeighbour);
        }
    }

    public void OpenSecondPanel(params object[] args)
    {
        // The payload layout depends on args[0], and each case casts fixed positions, so a sender
        // must box exactly the matching types.
        int openType = (int)args[0];

        switch (openType)
        {
            // Expects int, string, int, long, bool and int at positions 1 to 6; the site is saved
            // so InitPage can reopen this boss later.
            case 1://打开Boss界面
                int startM = (int)args[1];
                string bossName = args[2].ToString();
                int bossSiteId = (int)args[3];
                long rewardBossId = (long)args[4];
                bool hasReward = (bool)args[5];
                int eventId = (int)args[6];

                GameManager.instrance.lastBossSite = bossSiteId;
                bossView.gameObject.SetActive(true);
                bossView.SetData(bossName, startM, bossSiteId, (int)rewardBossId, hasReward, eventId);
                break;
            case 0://打开撤离界面
                backUpperView.gameObject.SetActive(true);
                break;
            case 2://购买体力
                ClickBuyAction(null);
                break;
            case 3://开启宝箱
                getBoxView.gameObject.SetActive(true);
                int boxId = (int)args[1];
                float leftTime = (float)args[2];
                int boxSiteId = (int)args[3];
                getBoxView.SetData(boxId, leftTime, boxSiteId);
                break;
            // Blocked while any found box is unopened. Otherwise it offers the next floor if
            // config has map id currMapId + 1, and shows the last-floor panel if not.
            case 4://进入下一层 ， 神渊全部完成
                if (leftWaitOpenBox > 0)
                {
                    cannotView.gameObject.SetActive(true);
                }
                else
                {
                    if (XMLManager.baseExploreMap.DataSet.ContainsKey(currMapId + 1))
                    {
                        nextFloorView.gameObject.SetActive(true);
                        nextFloorView.SetData(XMLManager.GetExploreMap(currMapId).level);
                    }
                    else
                    {
                        lastFloorView.gameObject.SetActive(true);
                    }
                }

                break;

            // Stops any running countdown before starting another; both times are clamped at zero
            // and then counted down once per second.
            case 5: //恢复时间
                StopAllCoroutines();
                allRecoveryTime = (int)args[1];
                nextRecoveryTime = (int)args[2];

                actionTip.SetActive(true);

                allRecoveryTime = allRecoveryTime < 0 ? 0 : allRecoveryTime;
                nextRecoveryTime = nextRecoveryTime < 0 ? 0 : nextRecoveryTime;

                nextRecoveryTimeLab.text = MyTool.TimeFormat(nextRecoveryTime, 3);
                allRecoveryTimeLab.text = MyTool.TimeFormat(allRecoveryTime,3);

                StartCoroutine(TimeCount());
                break;
            default:
             break;
        }
    }

    void ClickAbyssHeart(GameObject obj)
    {
        TcpSend.ReqExploreHeartInfo();
    }

    private void ClickBackUpper(GameObject obj)
    {
        backUpperView.gameObject.SetActive(true);
    }

    private void ClickBuyAction(GameObject obj)
    {
        buyActionView.gameObject.SetActive(true);
        // The remaining time is actionTime minus the seconds since InitPage: an actionTime of 300
        // received 120 s ago passes 180.
        buyActionView.SetData(maxActionLab.text, GameManager.uInfo.actionTime + startActionTime - Time.realtimeSinceStartup);
    }

    void PressActionTime(GameObject obj, bool isPress)
    {
        // Pressing only sends the request; the tip itself is made visible in OpenSecondPanel case
        // 5, and releasing hides it.
        if (isPress)
        {
            TcpSend.ReqExploreActionTIme();        
        }
        else
        {
            actionTip.SetActive(false);
        }
    }

    void PressAir(GameObject obj, bool isPress)
    {
        if (isPress)
        {
            abyssAirTip.SetActive(true);
        }
        else
        {
            abyssAirTip.SetActive(false);
        }
    }

    void CenterMapItem(int centerId)
    {
        // Chooses by row. With a row count of 10, row 8 (above 7) snaps the bar to 1, row 2 (below
        // 4) snaps it to 0, and row 5 centres the cell; each choice runs once after 0.1 s.
        int row = centerId / mapCountPerLine;
        int rowLenth = XMLManager.baseExploreMap.DataSet[currMapId].row;

        if (row > rowLenth - 3)
        {
            m_setCenterNum = 0;
            selectIndex = centerId;
            Invoke("BarTo1", 0.1f);
        }
        else if (row<4)
        {
            m_setCenterNum = 0;
            selectIndex = centerId;
            Invoke("BarTo0", 0.1f);
        }
        else
        {
            m_setCenterNum = 0;
            selectIndex = centerId;
            Invoke("SetCenterItem", 0.1f);
        }
    }

    void BarTo1()
    {
        uiScrllView.verticalScrollBar.value = 1;
        m_setCenterNum++;
        if (m_setCenterNum >= 3)
        {
            CancelInvoke("BarTo1");
        }
    }

    void BarTo0()
    {
        uiScrllView.verticalScrollBar.value = 0;
        m_setCenterNum++;
        if (m_setCenterNum >= 3)
        {
            CancelInvoke("BarTo0");
        }
    }

    void SetCenterItem()
    {
        MoveToLastVertical(mapList[selectIndex].transform);
        m_setCenterNum++;

        if (m_setCenterNum >= 3)
        {
            CancelInvoke("SetCenterItem");
        }
    }

    public void MoveToLastVertical(Transform trans)
    {
        // Works out the offset from the panel centre (the midpoint of corners 0 and 3) to the
        // target in panel-local space, zeroing axes the scroll view cannot move.
        Vector3[] corners = scrollView.panel.worldCorners;
        Vector3 center = (corners[0] + corners[3]) * 0.5f;

        Transform pivot = scrollView.panel.transform;
        Vector3 localVec = pivot.InverseTransformPoint(trans.position);
        localVec = new Vector3(localVec.x, localVec.y, localVec.z);
        Vector3 localCenterVec = pivot.InverseTransformPoint(center);
        Vector3 pos = localVec - localCenterVec;

        if (!scrollView.canMoveHorizontally)
        {
            pos.x = 0f;
        }
        if (!scrollView.canMoveVertically)
        {
            pos.y = 0f;
        }

        pos.z = 0f;

        // Stops any running spring first, then moves by the offset with y negated.
        scrollView.DisableSpring();

        scrollView.MoveRelative(new Vector3(pos.x, -pos.y, pos.z));
    }

    /// <summary>
    /// Runs until StopAllCoroutines in case 5 or the object being disabled; both times go down by
    /// one per second and never below zero.
    /// </summary>
    IEnumerator TimeCount()
    {
        yield return new WaitForSeconds(1f);

        while (true)
        {
            allRecoveryTime -- ;
            allRecoveryTime = allRecoveryTime < 0 ? 0 : allRecoveryTime;
            nextRecoveryTime -- ;
            nextRecoveryTime = nextRecoveryTime < 0 ? 0 : nextRecoveryTime;
            Debug.Log("nextRecoveryTime " + nextRecoveryTime);
            nextRecoveryTimeLab.text = MyTool.TimeFormat(nextRecoveryTime,3);
            allRecoveryTimeLab.text = MyTool.TimeFormat(allRecoveryTime,3);
            yield return new WaitForSeconds(1f);
        }
    }
}
