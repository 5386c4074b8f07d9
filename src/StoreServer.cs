/*
 * Handles the store-related replies that reach this TCP client. The constructor binds each
 * response command id to a handler. Each handler reads its protobuf message from the stream with
 * the supplied RuntimeTypeModel, writes the data into the shared GameManager.storeInfo or
 * GameManager.uInfo state, then updates the screen through UIManager, NotifyManager events or view
 * singletons. The full store snapshot clears and rebuilds the store lists, and the limited-offer
 * push rebuilds the surprise list. Later replies, such as a purchase result or a limited-offer
 * buy, change entries already in those lists, so they assume that data has arrived first. Many
 * handlers end with WaitServier(false) to release the waiting state, and the private Get*Info
 * helpers map wire messages to client info objects field by field.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using selvavel.proto.message;

/// <summary>
/// Declares no fields of its own, so every handler reads and writes the static GameManager and
/// UIManager state rather than anything kept on this object.
/// </summary>
public class StoreServer : TcpServer
{
    /// <summary>
    /// Registers every handler once per instance; a reply whose command id has no entry here is not
    /// dispatched by this class.
    /// </summary>
    public StoreServer()
    {
        AddCommandHandler(CMD_BACK_STORE_FREE_TIME, new CommandHandler(OnReceiveStoreFreeTime));  //刷新商城免费刷新时间
        // Both the single-draw and the ten-draw reply go to OnReceiveTenLottery, so both payloads
        // are read as ResRewardListMsg.
        AddCommandHandler(CMD_BACK_STORE_REWARD, new CommandHandler(OnReceiveTenLottery));  //商城单个抽奖返回
        AddCommandHandler(CMD_BACK_STORE_TEN_REWARD, new CommandHandler(OnReceiveTenLottery));  //商城十连抽返回
        AddCommandHandler(CMD_BACK_STORE_INFO, new CommandHandler(OnReceiveStoreInfo));  //获取商城信息返回
        AddCommandHandler(18, new CommandHandler(OnReceiveBuySweepTime));//接收购买扫荡次数结果返回
        AddCommandHandler(CMD_BACK_BUY_CHALLGE_TIMES, new CommandHandler(OnReceiveBuyChallgeTime));//接收购买挑战次数结果返回
        AddCommandHandler(19, new CommandHandler(OnReceiveBuyVipGift));//返回购买VIP礼包
        AddCommandHandler(30, new CommandHandler(OnReceiveSyncVipLv));  //返回玩家VIP等级
        AddCommandHandler(CMD_BACK_STORE_BUY, new CommandHandler(OnReceiveStoreBuyItem)); //返回商城购买
        AddCommandHandler(C_VIP_LOTTERY, new CommandHandler(OnReceiveVipLottery)); //VIP抽奖信息返回
        AddCommandHandler(C_DISCOUNT_STORE_BUY, new CommandHandler(OnReceiveBenefitRefresh));  //折扣商城刷新返回
        AddCommandHandler(C_INSTANT_DISCOUNT_REFRESH, new CommandHandler(OnReceiveSurpriseShop));  //限时礼包推送
        AddCommandHandler(C_INSTANT_DISCOUNT_STORE, new CommandHandler(OnReceiveSurpriseBuy));  //即使礼包购买返回
        AddCommandHandler(C_INSTANT_REFRESH, new CommandHandler(OnReceiveSurpriseRefreshTime));  //即使礼包刷新时间返回
    }

    /// <summary>
    /// Rebuilds the cached store from a full snapshot, then opens or refreshes whichever shop view
    /// matches the tab the player asked for.
    /// </summary>
    private void OnReceiveStoreInfo(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回商城信息", "#00f0ff");
        ResStoreMsg _msg = new ResStoreMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        UIManager.instance.gangShopMsg = _msg.gangShopInfo;
        // The lists are cleared before they are refilled, so a repeated snapshot replaces the old
        // entries instead of appending to them.
        GameManager.storeInfo.diamondStoreInfoList.Clear();
        GameManager.storeInfo.goldStoreInfoList.Clear();
        GameManager.storeInfo.purchaseInfoList.Clear();
        GameManager.storeInfo.buyVipShopList.Clear();
        GameManager.storeInfo.benefitStoreInfoList.Clear();
        GameManager.storeInfo.countDownTime = _msg.countDownTime;
        int _MaxNum = _msg.diamondStoreInfo.Count;
        for (int _i = 0; _i < _MaxNum; _i++)
        {
            GameManager.storeInfo.diamondStoreInfoList.Add(GetDiamondStoreInfo(_msg.diamondStoreInfo[_i]));
        }

        _MaxNum = _msg.goldStoreInfo.Count;
        for (int _i = 0; _i < _MaxNum; _i++)
        {
            GameManager.storeInfo.goldStoreInfoList.Add(GetGoldStoreInfo(_msg.goldStoreInfo[_i]));
        }

		_MaxNum = _msg.discountStoreMsg.Count;
		for(int _i = 0; _i < _MaxNum; _i++)
		{
			GameManager.storeInfo.benefitStoreInfoList.Add(GetBenefitStoreInfo(_msg.discountStoreMsg[_i]));
		}
		// buyVipShopList is replaced outright by what GetXmlChild returns, so the Clear above has
		// no lasting effect on it; purchase results later write into this list by position.
		GameManager.storeInfo.buyVipShopList = MyTool.GetXmlChild(_msg.buyVipShop);
        // GetNormalLotteryInfo builds a new object here, so the times value has to be set after
        // this line or it would be lost.
        GameManager.storeInfo.normalLotteryInfo = GetNormalLotteryInfo(_msg.normalLotteryInfo);
        GameManager.storeInfo.tenLotteryInfo = GetTenLotteryInfo(_msg.tenLotteryInfo);
        _MaxNum = _msg.purchaseInfo.Count;
        for (int _i = 0; _i < _MaxNum; _i++)
        {
            GameManager.storeInfo.purchaseInfoList.Add(GetPurchaseInfo(_msg.purchaseInfo[_i]));
        }
        // The free gold draw count comes from goldFreeTime on the snapshot rather than from the
        // normal lottery message.
        GameManager.storeInfo.normalLotteryInfo.times = _msg.goldFreeTime;
        if (null != UIManager.instance)
        {
            // The next shop refresh moment is the server's freshenTime plus the CHAT_TIMER
            // constant.
            UIManager.instance.shopRefreshTime = _msg.freshenTime + GlobelManager.CHAT_TIMER;
            // View and reputation tabs open the shop panel if it is not already showing; both
            // paths then raise RefreshShop, so subscribers refresh in either case.
            if (GameManager.instrance.m_ShopEnums == ShopList.ShopView || GameManager.instrance.m_ShopEnums == ShopList.ShopReputation)
            {
                if (UIManager.instance.uiState != UIState.UI_ShopPanel)
                {
                    UIManager.instance.SetState(UIState.UI_ShopPanel);
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop));
                }
                else
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop));
                }
            }
            else if (GameManager.instrance.m_ShopEnums == ShopList.ShopDiamond)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop));
            }
            else if (GameManager.instrance.m_ShopEnums == ShopList.ShopLottery)
            {
                // lotteryInfo is only copied into the cache when the lottery tab is the target,
                // just before the lottery panel opens.
                GameManager.storeInfo.lottery = _msg.lotteryInfo;
                UIManager.instance.SetState(UIState.UI_ShopLotteryPanel);
            }
            else if (GameManager.instrance.m_ShopEnums == ShopList.ShopRuin)
            {
                Debug.Log("遗迹返回");
            }
			else if(GameManager.instrance.m_ShopEnums == ShopList.shopBenefit)
			{
				NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshShop));
			}
        }
        // Runs whether or not UIManager exists, so the city lottery button tip is re-evaluated
        // against the new store data every time.
        CityView.instance.m_LotteryBtn.GetComponent<CityButtonTip>().OnEnable();
        // After the snapshot is stored, a free-time request is sent with argument 1 so the
        // free-draw cooldowns follow it.
        TcpSend.RequestStoreFreeTime(1);
        // Clears the pending-receive flag as well as the waiting state, since the snapshot reply
        // ends the wait.
        GameManager.instrance.isWaitReceive = false;
        GameManager.instrance.WaitServier(false);
        _msg = null;
        m = null;
    }
	/// <summary>
	/// Receives one refreshed discount entry and only passes it on as an event argument; it is not
	/// written into benefitStoreInfoList, and it is dropped when the benefit tab is not active.
	/// </summary>
	private void OnReceiveBenefitRefresh(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
	{
		Debugger.Log ("折扣商城刷新返回", "#00f0ff");
		DiscountStoreMsg _msg = new DiscountStoreMsg ();
		ser.Deserialize (m, _msg, _msg.GetType ());
		if(null != UIManager.instance && GameManager.instrance.m_ShopEnums == ShopList.shopBenefit)
		{
			NotifyManager.RaiseEventHandle (System.Enum.GetName (typeof(FunctionAction), FunctionAction.Action_BenefitItemRefresh), GetBenefitStoreInfo (_msg));
		}
	}
    /// <summary>
    /// Replaces the whole limited-offer list with the pushed entries. Each entry starts buyable
    /// because GetSurpriseStoreinfo sets canBuy to true, then the panel opens.
    /// </summary>
    private void OnReceiveSurpriseShop(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("限时礼包推送", "#00f0ff");
        DiscountInstantStoreMsg _msg = new DiscountInstantStoreMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        GameManager.storeInfo.surpriseStoreInfoList.Clear();
        int _maxNum = _msg.discount.Count;
        for (int _i = 0; _i < _maxNum; _i++)
        {
            GameManager.storeInfo.surpriseStoreInfoList.Add(GetSurpriseStoreinfo(_msg.discount[_i]));
        }
        GameManager.storeInfo.surpriseOpen = true;
        HallView.instance.OpenSurprisePanel();
    }
    private void OnReceiveSurpriseBuy(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {

        Debugger.Log("即使礼包购买返回", "#00f0ff");
        DiscountStoreMsg _msg = new DiscountStoreMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // A new info object is built from the reply; only its index is used to find the cached
        // entry, and the new object itself is what the event carries.
        SurpriseStoreInfo _info = GetSurpriseStoreinfo(_msg);
        // index is 1-based, so index 1 marks element 0 and index 3 marks element 2; only the
        // cached entry's canBuy flag changes.
        GameManager.storeInfo.surpriseStoreInfoList[_info.index - 1].canBuy = false;
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_SurprisePanel)
        {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SurpriseItemRefresh), _info);
        }
    }
    /// <summary>
    /// Reads nothing from the stream; its only effect is to release the waiting state.
    /// </summary>
    private void OnReceiveSurpriseRefreshTime(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("即使礼包  刷新时间返回", "#00f0ff");
        GameManager.instrance.WaitServier(false);
    }


    private void OnReceiveVipLottery(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("VIP抽奖信息返回", "#00f0ff");
        resVipLotteryMsg _msg = new resVipLotteryMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // The lottery message goes to the VipLotteryView on the most recently opened panel, so
        // that panel must carry that component when this reply arrives.
        UIManager.instance.m_lastPanel.GetComponent<VipLotteryView>().StartLottery(_msg);
        GameManager.instrance.WaitServier(false);
    }
    /// <summary>
    /// 返回商城购买
    /// </summary>
    private void OnReceiveStoreBuyItem(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        ResBuyMsg _msg = new ResBuyMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        Debugger.Log("商城购买返回", "#00f0ff");
        // A result of 1 decrements the buy limit of the first gold-store entry whose contactId
        // equals itemId; the break means a second entry with the same id is left as is. With any
        // other result the count is unchanged, but the screen updates below still run.
        if (_msg.result == 1)
        {
            int _maxNum = GameManager.storeInfo.goldStoreInfoList.Count;
            for (int _i = 0; _i < _maxNum; _i++)
            {
                if (GameManager.storeInfo.goldStoreInfoList[_i].contactId == _msg.itemId)
                {
                    GameManager.storeInfo.goldStoreInfoList[_i].buyLimit--;
                    break;
                }
            }
        }
        // Chooses the screen update from the current uiState; diamond and reputation panels get an
        // event with itemId and num, and the gem hangup panel shows the item and reloads its page.
        if (null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_ShopDiamondPanel)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopDiamodItem), _msg.itemId,_msg.num);
            }
            else if (UIManager.instance.uiState == UIState.UI_ShopReputationPanel)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopReputation), _msg.itemId, _msg.num);
            }
            else if (UIManager.instance.uiState == UIState.UI_GemHangupPanel)
            {
                UIManager.instance.OpenDisplayPanel(_msg.itemId, _msg.num);
                UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            }
            else if (UIManager.instance.uiState == UIState.UI_ShopPanel)
            {
                // On the shop panel the diamond tab only shows the bought item, while the other
                // tabs also refresh the ShopView items.
                if (GameManager.instrance.m_ShopEnums == ShopList.ShopDiamond)
                {
                    UIManager.instance.OpenDisplayPanel(_msg.itemId, _msg.num);
                }
                else
                {
                    // On the view tab, or when the tab enum holds 0, the VIP shop slot at cost
                    // minus one is set to 1; for example a cost of 2 writes element 1, and a cost
                    // of 0 would index -1.
                    if (GameManager.instrance.m_ShopEnums == ShopList.ShopView || (int)GameManager.instrance.m_ShopEnums == 0)
                    {
                        GameManager.storeInfo.buyVipShopList[_msg.cost - 1] = 1;
                    }
                    UIManager.instance.OpenDisplayPanel2(_msg.itemId, _msg.num, _msg.buyType);
                    UIManager.instance.m_lastPanel.GetComponent<ShopView>().RefreshItems();
                }
                // Spending is reported to TalkingData only for buyType 2. The item name comes from
                // the equipment template when the shop panel shows a tab other than diamond, and
                // from the item template otherwise.
                if (_msg.buyType == 2)
                {
                    if (UIManager.instance.uiState == UIState.UI_ShopPanel && GameManager.instrance.m_ShopEnums != ShopList.ShopDiamond)
                    {
                        if (_msg.buyType == 1)
                        {
                            TalkingDataManager.instance.Consume(XMLManager.GetBaseItemSDTplt(_msg.itemId).name, _msg.num, _msg.cost);
                        }
                        else
                        {
                            TalkingDataManager.instance.Consume(XMLManager.GetBaseEquipDSTplt(_msg.itemId).name, _msg.num, _msg.cost);
                        }
                    }
                    else
                    {
                        TalkingDataManager.instance.Consume(XMLManager.GetBaseItemSDTplt(_msg.itemId).name, _msg.num, _msg.cost);
                    }
                }
            }
            // This call sits inside the UIManager check, so when UIManager.instance is null the
            // waiting state is left as it was.
            GameManager.instrance.WaitServier(false);
            _msg = null;
            m = null;
        }
    }

    /// <summary>
    /// 接收商城免费刷新时间
    /// </summary>
    private void OnReceiveStoreFreeTime(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        ResFreeTimeMsg _msg = new ResFreeTimeMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // Type 1 updates the gold-draw cooldown and the remaining free count, and type 2 updates
        // only the diamond cooldown; any other type changes neither, yet both values are still
        // copied to uInfo below.
        if (_msg.type == 1)
        {
            GameManager.storeInfo.normalLotteryInfo.goldFree = _msg.cdTime;
            GameManager.storeInfo.normalLotteryInfo.times = _msg.count;
        }
        else if (_msg.type == 2)
        {
            GameManager.storeInfo.normalLotteryInfo.diamondFree = _msg.cdTime;
        }
        // Both cooldowns are cast to int when copied into the player info, whichever of them this
        // reply changed.
        GameManager.uInfo.freeMoneyLottery = (int)GameManager.storeInfo.normalLotteryInfo.goldFree;
        GameManager.uInfo.freeDiamondLottery = (int)GameManager.storeInfo.normalLotteryInfo.diamondFree;
        // Reloads the page of the most recently opened panel, which must carry a View component.
        UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
        Debugger.Log("接收商城免费刷新时间", "#00f0ff");
        GameManager.instrance.WaitServier(false);
        _msg = null;
        m = null;
    }
    /// <summary>
    /// 接收单个抽奖信息
    /// </summary>
    private void OnReceiveNormalLottery(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收单个抽奖信息", "#00f0ff");
        ResRewardMsg _msg = new ResRewardMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        List<List<int>> _list = new List<List<int>>();
        List<int> _icons = new List<int>();
        bool _repeat = false;
        for (int _i = 0; _i < _list.Count; _i++)
        {
            if (_list[_i][0] == _msg.itemId)
            {
                _list[_i][1] = _list[_i][1] + _msg.num;
                _repeat = true;
                break;
            }
        }
        if (!_repeat)
        {
            // A reward row holds itemId, num, itemType and lotteryType in that order, and the item
            // id is also added to the icon list.
            List<int> _temp = new List<int>();
            _temp.Add(_msg.itemId);
            _temp.Add(_msg.num);
            _temp.Add(_msg.itemType);
            _temp.Add(_msg.lotteryType);
            _list.Add(_temp);
            _icons.Add(_msg.itemId);
        }
        // Lottery type 2 sets the player's diamond-lottery flag to 1.
        if (_msg.lotteryType == 2)
        {
            GameManager.uInfo.lotteryDiamond = 1;
        }
        GameManager.instrance.WaitServier(false);
        _msg = null;
        m = null;
    }
    /// <summary>
    /// 接收十连抽奖信息
    /// </summary>
    private void OnReceiveTenLottery(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("接收十连抽奖信息", "#00f0ff");
        ResRewardListMsg _msg = new ResRewardListMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // The ten-draw prices are optional in this reply and replace the cached ones only when
        // present.
        if (_msg.tenLotteryMsg != null)
        {
            GameManager.storeInfo.tenLotteryInfo = GetTenLotteryInfo(_msg.tenLotteryMsg);
        }
        List<List<int>> _list = new List<List<int>>();
        List<int> _icons = new List<int>();
        List<List<int>> _list2 = new List<List<int>>();
        List<int> _icons2 = new List<int>();
        int _maxNum = _msg.rewardMsg.Count;
        for (int _i = 0; _i < _maxNum; _i++)
        {
            // Each reward row holds itemId, num and itemType in that order, and its id goes into
            // the parallel icon list at the same position.
            List<int> _temp = new List<int>();
            _temp.Add(_msg.rewardMsg[_i].itemId);
            _temp.Add(_msg.rewardMsg[_i].num);
            _temp.Add(_msg.rewardMsg[_i].itemType);
            _list.Add(_temp);
            _icons.Add(_msg.rewardMsg[_i].itemId);
            _temp = null;
        }

        // Extra rewards go into their own row and icon lists, so the event can show them apart
        // from the main rewards.
        _maxNum = _msg.extras.Count;
        for (int _i = 0; _i < _maxNum; _i++)
        {
            List<int> _temp = new List<int>();
            _temp.Add(_msg.extras[_i].itemId);
            _temp.Add(_msg.extras[_i].num);
            _temp.Add(_msg.extras[_i].itemType);
            _list2.Add(_temp);
            _icons2.Add(_msg.extras[_i].itemId);
            _temp = null;
        }

        int _type = _msg.lotteryType;
        // Types 2 and 4 set the diamond-lottery flag. Type 1 sets the money-lottery flag only
        // while it is still 0, so the flag is never reset here.
        if (_type == 2 || _type == 4)
        {
            GameManager.uInfo.lotteryDiamond = 1;
        }
        if (_type == 1 && GameManager.uInfo.lotteryMoney == 0)
        {
            GameManager.uInfo.lotteryMoney = 1;
        }

        // Subscribers receive the main rows, main icons, extra rows and extra icons in that order
        // and must unpack them in the same order.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShopLotteryBack),
            _list, _icons, _list2, _icons2);
        if (GameManager.instrance.isWaitReceive)
        {
            GameManager.instrance.isWaitReceive = false;
        }
        GameManager.instrance.WaitServier(false);
        _msg = null;
        m = null;
    }

    private void OnReceiveBuyChallgeTime(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回购买挑战次数结果", "#00f0ff");
        ResChallengeTimesMsg _msg = new ResChallengeTimesMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // The cached instance gets the new counts only if its id is already in the dictionary; an
        // unknown id updates nothing but still reaches the events below.
        if (GameManager.instanceDic.ContainsKey(_msg.instanceID))
        {
            GameManager.instanceDic[_msg.instanceID].challengeTimes = _msg.challengeTimes;
            GameManager.instanceDic[_msg.instanceID].buyChallengeTimes = _msg.buyChallengeTimes;
        }
        // With UIManager present, only the map panel is notified; the FBRefreshTimes event is
        // raised only when UIManager.instance is null.
        if (null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_MapPanel)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateChallegeTims), _msg.challengeTimes, _msg.instanceID);
            }
        }
        else
        {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBRefreshTimes));
        }
        GameManager.instrance.WaitServier(false);
        InstacneInfo _info = null;
        // The fly text with content id 972 is shown when the player's current instanceId has an
        // entry in the dictionary, whichever instance the reply was about.
        if (GameManager.instanceDic.ContainsKey(GameManager.instrance.instanceId))
        {
            _info = GameManager.instanceDic[GameManager.instrance.instanceId];
        }
        if (_info != null)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(972));
        }
        // The soul stone panel is refreshed only while its game object is active.
        if (null != UIManager.SoulStonePanel && UIManager.SoulStonePanel.gameObject.activeSelf)
        {
            UIManager.SoulStonePanel.GetComponent<SoulStoneView>().RefreshPanel();
        }
        _info = null;
        _msg = null;
        m = null;

    }

    /// <summary>
    /// 返回购买扫荡次数结果
    /// </summary>
    private void OnReceiveBuySweepTime(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回购买扫荡次数结果", "#00f0ff");
        ResBuySweepTimesMsg _msg = new ResBuySweepTimesMsg();
        ser.Deserialize(m, _msg, _msg.GetType());

        // The map panel gets the new sweep count by event. Otherwise, if a soul stone panel
        // exists, it gets both the count and the cooldown, and the fly text with content id 721 is
        // shown in every case where UIManager exists.
        if (null != UIManager.instance)
        {
            if (UIManager.instance.uiState == UIState.UI_MapPanel)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapUpdateSweepTimes), _msg.sweepTimes);
            }
            else if (null != UIManager.SoulStonePanel)
            {
                UIManager.SoulStonePanel.GetComponent<SoulStoneView>().RefreshPanel(_msg.sweepTimes, _msg.sweepCd);
            }

            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(721));
        }

        // On the map panel a second event carries the same sweep count, so both the map and
        // chapter subscribers see it.
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_MapPanel)
        {
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes), _msg.sweepTimes);
        }
        GameManager.instrance.WaitServier(false);
        _msg = null;
        m = null;
    }
    private void OnReceiveBuyVipGift(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回购买VIP礼包", "#00f0ff");
        ResBuyVipGift _msg = new ResBuyVipGift();
        ser.Deserialize(m, _msg, _msg.GetType());
        // A VIP level already in vipGiftIdList is ignored, so a repeated reply shows no rewards
        // and raises no event.
        if (!GameManager.uInfo.vipGiftIdList.Contains(_msg.vipLv))
        {
            List<ArenRewardItem> _sendList = new List<ArenRewardItem>();

            GameManager.uInfo.vipGiftIdList.Add(_msg.vipLv);
            if (null != UIManager.instance)
            {
                T_base_vip_Template _temp = XMLManager.GetBaseVipDSTplt(_msg.vipLv);
                // Each vip_gift row is a list of strings with id, count and reward type; for
                // example the row "1001","5","2" gives id 1001, itemNum 5 and type (RewardType)2.
                // int.Parse throws if any of these is not a number.
                for (int _i = 0; _i < _temp.vip_gift.Count; _i++)
                {
                    ArenRewardItem _Item = new ArenRewardItem();
                    List<string> _str = _temp.vip_gift[_i];
                    _Item.id = int.Parse(_str[0]);
                    _Item.itemNum = int.Parse(_str[1]);
                    _Item.type = (RewardType)(int.Parse(_str[2]));
                    _sendList.Add(_Item);
                    _Item = null;
                }
                // The reward window is shown only while HallView.instance exists, and it is
                // parented under UIManager.instance.hallView.
                if (null != HallView.instance)
                {
                    GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, _sendList, null, string.Empty, string.Empty);
                }
            }
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshVipEnjoyble), _msg.vipLv);
            }
        }
        _msg = null;
        m = null;
        GameManager.instrance.WaitServier(false);
    }

    private void OnReceiveSyncVipLv(ProtoBuf.Meta.RuntimeTypeModel ser, MemoryStream m)
    {
        Debugger.Log("返回玩家VIP等级", "#00f0ff");
        synPlayerVipLvMsg _msg = new synPlayerVipLvMsg();
        ser.Deserialize(m, _msg, _msg.GetType());
        // The new level, the total recharge, the activity recharge and the circle recharge all
        // overwrite the cached player values; the old level is used only for comparison.
        int _oldLv = _msg.oldLv;
        int _currLv = _msg.newLv;
        int _rmb = _msg.recharge;
        int _activity = _msg.activityRecharge;
        int _circle = _msg.circleRecharge;
        GameManager.uInfo.vipLv = _currLv;
        // CheckVipLV takes the new level first and the old level second.
        GameManager.instrance.cityOpen.CheckVipLV(_currLv,_oldLv);
        GameManager.uInfo.recharge = _rmb;
        GameManager.uInfo.activityRecharge = _activity;
        GameManager.uInfo.activityRecycleRecharge = _circle;
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<View>().InitPage();
            // The level-up event and the attribute update run only when the level rose while the
            // recharge panel is showing, so a rise seen on any other screen skips both.
            if (_currLv > _oldLv)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_VipUp), _oldLv, _currLv);
                GameManager.instrance.SetUpVipPlayerAttribute(_currLv, _oldLv);
            }
        }
        if (null != HallView.instance)
        {
            HallView.instance.RefreshVipLv();
        }
        _msg = null;
        m = null;
        GameManager.instrance.WaitServier(false);
        // StopWaitBuy is raised with false after the waiting state is released, whatever screen is
        // showing.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
    }

    /// <summary>
    /// Each Get*Info helper copies wire fields into a new client object and keeps no reference to
    /// the message.
    /// </summary>
    private DiamondStoreInfo GetDiamondStoreInfo(DiamondStoreMsg msg)
    {
        return new DiamondStoreInfo
        {
            sellType = msg.sellType,
            sellPrice = msg.sellPrice,
            contactId = msg.contactId
        };
    }
    /// <summary>
    /// Carries buyLimit and maxBuyLimit; OnReceiveStoreBuyItem decrements buyLimit on the cached
    /// copy after a successful purchase.
    /// </summary>
    private GoldStoreInfo GetGoldStoreInfo(GoldStoreMsg msg)
    {
        return new GoldStoreInfo()
        {
            sellType = msg.sellType,
            sellPrice = msg.sellPrice,
            contactId = msg.contactId,
            buyLimit = msg.buyLimit,
            reputationNeed = msg.reputationNeed,
            maxBuyLimit = msg.maxBuyLimit
        };
    }
	private BenefitStoreInfo GetBenefitStoreInfo(DiscountStoreMsg msg)
	{
		return new BenefitStoreInfo(){
			sellType = msg.sellType,
			sellPrice = msg.sellPrice,
			contactId = msg.contactId,
			index = msg.index,
			endTime = msg.endTime 
		};
	}
    /// <summary>
    /// canBuy starts as true on every entry, and OnReceiveSurpriseBuy sets it to false once that
    /// slot is bought.
    /// </summary>
    private SurpriseStoreInfo GetSurpriseStoreinfo(DiscountStoreMsg msg)
    {
        return new SurpriseStoreInfo()
        {
            sellType = msg.sellType,
            sellPrice = msg.sellPrice,
            contactId = msg.contactId,
            index = msg.index,
            endTime = msg.endTime,
            canBuy = true
        };
    }
    private NormalLotteryInfo GetNormalLotteryInfo(NormalLotteryMsg msg)
    {
        return new NormalLotteryInfo()
        {
            goldPrice = msg.goldPrice,
            diamondPrice = msg.diamondPrice,
            goldFree = msg.goldFree,
            diamondFree = msg.diamondFree
        };
    }
    /// <summary>
    /// Only the two prices are copied; OnReceiveTenLottery uses this to replace the cached ten-draw
    /// prices.
    /// </summary>
    private TenLotteryInfo GetTenLotteryInfo(TenLotteryMsg msg)
    {
        return new TenLotteryInfo()
        {
            goldPrice = msg.goldPrice,
            diamondPrice = msg.diamondPrice
        };
    }
    /// <summary>
    /// Maps a recharge option with its id, diamond amount, needRMB and extra diamonds, used when
    /// the snapshot fills purchaseInfoList.
    /// </summary>
    private PurchaseInfo GetPurchaseInfo(PurchaseMsg msg)
    {
        return new PurchaseInfo()
        {
            id = msg.id,
            numberOfDiamond = msg.numberOfDiamond,
            needRMB = msg.needRMB,
            extraDiamond = msg.extraDiamond,
        };
    }
}
