/*
 * Reports game analytics through the TalkingData game SDK classes for a Unity game. On Awake it
 * picks an app id and a channel id from the distribution channel in GameManager, then publishes
 * itself as the static instance and starts the SDK session. Other code then calls its public
 * methods through instance to report the player account, level, charges, virtual currency rewards,
 * item purchase and use, battles and custom events. Each reporting method returns at once while
 * IsOpen is false. The account built by TraceAcouunt and the order id kept by RechargeRequest
 * carry state between calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;


/// <summary>
/// Awake reads GameManager.instrance without a null check, so that object must already be set when
/// this component wakes, or Awake throws before instance is assigned.
/// </summary>
public class TalkingDataManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so each component that wakes overwrites it and the last one to wake is
    /// the one other code reaches.
    /// </summary>
    public static TalkingDataManager instance;
    /// <summary>
    /// Handed to TalkingDataGA.OnStart by Login. Awake's switch always overwrites this initial
    /// value, and SetYijieChangeID can overwrite it again, but a new value reaches the SDK only if
    /// Login runs after the change.
    /// </summary>
    string appId = "YOUR_TALKINGDATA_APP_ID_IOS";
    /// <summary>
    /// Second argument of OnStart. Only the channels named in Awake's second switch replace this
    /// initial value; every other channel starts the session with it.
    /// </summary>
    string channeId = "garbenix2";
    /// <summary>
    /// Replaced by TraceAcouunt with the object returned from TDGAAccount.SetAccount; until then
    /// SetLevel works on this default-constructed object.
    /// </summary>
    public TDGAAccount account = new TDGAAccount();
    /// <summary>
    /// Applied only inside TraceAcouunt, so a change must be made before that call to take effect.
    /// </summary>
    public AccountType mAccountType = AccountType.TYPE1;
    /// <summary>
    /// Master switch read at the top of every SDK-facing method. Clearing it stops later reports
    /// but does not end a session already started; Close also returns early while it is false.
    /// </summary>
    public bool IsOpen = true;
    /// <summary>
    /// Holds the order id of the most recent RechargeRequest for the argument-free RechargeSuccess;
    /// it stays null until the first request.
    /// </summary>
    string mOrderId;

    /// <summary>
    /// Runs two independent switches over the same channelNumber, the first for appId and the
    /// second for channeId, and only then calls Login, so OnStart always receives the final pair.
    /// </summary>
    private void Awake()
    {
        // Stacked case labels let several channels share one app id; any channel without a label
        // falls to the default id.
        switch (GameManager.instrance.channelNumber)
        {
            case ChannelType.ios:
                appId = "YOUR_TALKINGDATA_APP_ID_IOS";
                break;
            case ChannelType.damai:
                appId = "YOUR_TALKINGDATA_APP_ID_DAMAI";
                break;
            case ChannelType.sy39:
            case ChannelType.sy39_android:
                appId = "YOUR_TALKINGDATA_APP_ID_SY39";
                break;
            case ChannelType.sy185:
                appId = "YOUR_TALKINGDATA_APP_ID_SY185";
                break;
            case ChannelType.douyu:
                appId = "YOUR_TALKINGDATA_APP_ID_DOUYU";
                break;
            case ChannelType.pyw:
                appId = "YOUR_TALKINGDATA_APP_ID_PYW";
                break;
            case ChannelType.qgame_blry:
            case ChannelType.qgame_lmjq:
                appId = "YOUR_TALKINGDATA_APP_ID_QGAME";
                break;
            case ChannelType.new185:
            case ChannelType.syios185:
                appId = "YOUR_TALKINGDATA_APP_ID_SY185";
                break;
            case ChannelType.huanwen:
                appId = "YOUR_TALKINGDATA_APP_ID_HUANWEN";
                break;
            case ChannelType.aisi:
                appId = "YOUR_TALKINGDATA_APP_ID_AISI";
                break;
            case ChannelType.haodong_yinhu:
                appId="YOUR_TALKINGDATA_APP_ID_HAODONG";
                break;
            case ChannelType.songshu_yinhu:
                appId = "YOUR_TALKINGDATA_APP_ID_SONGSHU";
                break;
            case ChannelType.android:
                appId = "YOUR_TALKINGDATA_APP_ID_ANDROID";
                break;
            case ChannelType.hanfeng_msyz:
            case ChannelType.hanfeng_yhzj:
            case ChannelType.hanfeng_msjsgl:
            case ChannelType.hanfeng_zfzzr:
            case ChannelType.hanfeng_tqzm:
            case ChannelType.hanfeng_dddlb:
            case ChannelType.hanfeng_slgl:
            case ChannelType.hanfeng_chnsd:
            case ChannelType.hanfeng_yyzg:
            case ChannelType.hanfeng_sgzn:
            case ChannelType.hanfeng_wzxms:
            case ChannelType.hanfeng_ttzj:
                appId = "YOUR_TALKINGDATA_APP_ID_HANFENG";
                break;
            case ChannelType.songshuios_yinhu:
                appId = "YOUR_TALKINGDATA_APP_ID_SONGSHU";
                break;
            case ChannelType.tanwan:
                appId = "YOUR_TALKINGDATA_APP_ID_TANWAN";
                break;
            case ChannelType.quick:
                // The quick channel is split further: when ZyyTd is quick the SDK's numeric
                // sub-channel picks the id, otherwise the ZyyTd value itself picks it.
                if (GameManager.instrance.ZyyTd == ZyyType.quick)
                {
                    Debug.Log(quicksdk.QuickSDK.getInstance().channelType());

                    // Sub-channel numbers are matched exactly; for example a value of 381 selects
                    // the QUICK_381 id, while 259 or any number without its own case selects the
                    // quick default.
                    switch (quicksdk.QuickSDK.getInstance().channelType())
                    {
                        case 381:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_381";
                            break;
                        case 427:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_427";
                            break;
                        case 400:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_400";
                            break;

                        case 420:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_420";
                            break;
                        case 446:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_446";
                            break;


                        case 159:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_159";
                            break;
                        case 147:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_147";
                            break;
                        case 90:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_90";
                            break;

                        case 52:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_52";
                            break;
                        case 102:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_102";
                            break;
                        case 137:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_137";
                            break;
                        case 125:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_125";
                            break;
                        case 19:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_19";
                            break;
                        case 306:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_306";
                            break;
                        case 313:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_313";
                            break;
                        case 64:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_64";
                            break;

                        case 95:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_95";
                            break;
                        case 146:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_146";
                            break;
                        case 167:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_167";
                            break;
                        case 333:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_333";
                            break;
                        case 231:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_231";
                            break;
                        case 199:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_199";
                            break;
                        case 389:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_389";
                            break;
                        case 390:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_390";
                            break;
                        case 401:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_401";
                            break;
                        case 413:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_413";
                            break;
                       
                        case 132:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_132";
                            break;
                        case 118:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_118";
                            break;
                        case 340:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_340";
                            break;
                       
                        case 269:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_269";
                            break;

                        case 259:
                        default:
                            appId = "YOUR_TALKINGDATA_APP_ID_QUICK_DEFAULT";
                            break;
                    }
                }
                else
                {
                    // Reached only for the quick channel when ZyyTd is not quick; ZyyTd values
                    // without a case get the general default id.
                    switch (GameManager.instrance.ZyyTd)
                    {
                        case ZyyType.zyyTd:
                            appId = "YOUR_TALKINGDATA_APP_ID_ZYYTD";
                            break;
                        case ZyyType.taptap:
                            appId = "YOUR_TALKINGDATA_APP_ID_TAPTAP";
                            break;
                        case ZyyType.sdgh:
                            appId = "YOUR_TALKINGDATA_APP_ID_SDGH";
                            break;
                        default:
                            appId = "YOUR_TALKINGDATA_APP_ID_DEFAULT";
                            break;
                    }
                }
                break;
            default:
                appId = "YOUR_TALKINGDATA_APP_ID_DEFAULT";
                break;
        }

        // Set after the app id is chosen but before Login, so anything reached during Login that
        // reads instance already sees this object.
        instance = this;

        // No default case here: channels not listed keep channeId's initializer value.
        switch (GameManager.instrance.channelNumber)
        {
            case ChannelType.hanfeng_dddlb:
                channeId = "大地的裂变";
                break;
            case ChannelType.hanfeng_msyz:
                channeId = "魔兽远征";
                break;
            case ChannelType.hanfeng_msjsgl:
                channeId = "魔兽：剑圣归来";
                break;
            case ChannelType.hanfeng_tqzm:
                channeId = "天谴之门";
                break;
            case ChannelType.hanfeng_yhzj:
                channeId = "永恒之境";
                break;
            case ChannelType.hanfeng_zfzzr:
                channeId = "逐风者之刃";
                break;
            case ChannelType.songshuios_yinhu:
                channeId = "IOS_部族之光";
                break;
            case ChannelType.hanfeng_slgl:
                channeId = "死灵归来";
                break;
            case ChannelType.hanfeng_chnsd:
                channeId = "重回诺森德";
                break;
            case ChannelType.hanfeng_yyzg:
                channeId = "永夜之歌";
                break;
            case ChannelType.hanfeng_sgzn:
                channeId = "萨格之怒";
                break;
            case ChannelType.hanfeng_wzxms:
                channeId = "王者X魔兽";
                break;
            case ChannelType.hanfeng_ttzj:
                channeId = "泰坦战纪";
                break;

        }
        // Starts the SDK session as the last step of Awake; if IsOpen was turned off before Awake,
        // no session is started here.
        Login();
    }

    /// <summary>
    /// Chooses appId from the channel id reported by YiJieSDK; a channel id without its own case
    /// gets the YiJie default. It only updates the field and calls nothing on the SDK, so Login has
    /// to run again for the new id to be used. YiJieSDK.instance and its user must already exist
    /// when this is called.
    /// </summary>
    public void SetYijieChangeID()
    {
        Debug.Log(YiJieSDK.instance.user.getChannelId());
        switch (YiJieSDK.instance.user.getChannelId()) {
            case "ADCA5830A9E3B0FE":
                appId = "YOUR_TALKINGDATA_APP_ID_YIJIE_ADCA";
                break;
            default:
                appId = "YOUR_TALKINGDATA_APP_ID_YIJIE_DEFAULT";
                break;
        }
    }

	public void Update () {
	
	}

	
	//初始化SDK，在地图加载阶段调用。设置游戏渠道与TD登陆帐号(此步此帐号作为游戏登陆的功能帐号使用)
	public void Login()
	{
        // Every public reporting method repeats this guard, so IsOpen is checked at call time
        // rather than once at startup.
        if (!IsOpen)
        {
            return;
        }
        // Opens the SDK session with the app id and channel id that Awake (or SetYijieChangeID)
        // left in the fields.
        TalkingDataGA.OnStart(appId,channeId);
	}
    //关闭SDK，关闭app时调用，主角删除时。
    public void Close()
    {
        if (!IsOpen)
        {
            return;
        }
        // Ends the session that Login started.
        TalkingDataGA.OnEnd();
    }
    //跟踪帐号，登陆游戏成功时调用
    public void TraceAcouunt(String playerID,String siteID, String playerName, int lv)
	{
        if (!IsOpen)
        {
            return;
        }
        // Replaces the stored account with the one the SDK returns for playerID, then sets server,
        // name, type and level on it; later SetLevel calls act on this object.
        account = TDGAAccount.SetAccount(playerID);
        account.SetGameServer(siteID);
        account.SetAccountName(playerName);
        account.SetAccountType(mAccountType);
        account.SetLevel(lv);
	}
    //设置玩家等级
	public void SetLevel(int lv)
	{
        if (!IsOpen)
        {
            return;
        }
        // Before any TraceAcouunt call this updates the default account created in the field
        // initializer.
        account.SetLevel(lv);
        Debug.LogWarning("SetLevel" + lv);
	}
    //充值请求  TD将统计这个请求
    //orderId-唯一订单号             iapId购买物品id     currencyAmount货币总额        currencyType-货币类型
    //virtualCurrencyAmount-玩家的虚拟币总额       paymentType付款类型
    public void RechargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
        if (!IsOpen)
        {
            return;
        }
        // Only the latest order is remembered: after requests for orders A and then B, a call to
        // RechargeSuccess() with no argument reports B.
        mOrderId = orderId;
        Debug.LogWarning("充值成功Order " + orderId);
        TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }
    //充值成功 backOrder指定的订单号
    public void RechargeSuccess(string backOrder)
    {
        if (!IsOpen)
        {
            return;
        }
        Debug.LogWarning("充值成功Order " + backOrder);
        // Reports the given order directly; mOrderId is neither read nor cleared here.
        TDGAVirtualCurrency.OnChargeSuccess(backOrder);

    }
    //充值成功
    public void RechargeSuccess()
    {
        if (!IsOpen)
        {
            return;
        }
        Debug.Log("充值成功Order " + mOrderId);
        // Reports whatever RechargeRequest stored last; called before any request it passes null.
        TDGAVirtualCurrency.OnChargeSuccess(mOrderId);
    }
    //充值失败
    public void RechargeFail(string backOrder, string resson)
    {
        if (!IsOpen)
        {
            return;
        }
        // Writes the failed order to the log; no TDGAVirtualCurrency call is made here.
        Debug.Log("充值 失败 Order " + backOrder);

    }
    //充值失败
    public void RechargeFail(string resson)
    {
        if (!IsOpen)
        {
            return;
        }
        Debug.Log("充值 失败 Order " + resson);
        if (resson == null || resson == string.Empty)
        {
            resson = "fail no reason";
        }

    }
    //赠送 virtualCurrencyAmount赠送的数量   reason赠送原因
    public void Presented(double virtualCurrencyAmount, AddDiamondType reason)
    {
        if (!IsOpen)
        {
            return;
        }
        // GetDiamondReason returns an empty string for types it does not map, and then nothing is
        // reported; for example DIAMOND_SIGN maps to a reason text and is sent as a reward.
        string dReason = GetDiamondReason(reason);
        if (dReason != string.Empty)
        {

            // Any mapped type is sent through OnReward with the given amount, whichever of the
            // mapped reasons it is.
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, dReason);
        }
    }

	//消费跟踪
	public void Consume(string item,int itemNumber,double priceInVirtualCurrency)
	{
        if (!IsOpen)
        {
            return;
        }
        // Records that itemNumber units of item were bought at priceInVirtualCurrency.
        TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
        Debug.Log("消费跟踪 item " + item);
	}

    public void Use(string item, int itemNumber, int itemId)
    {
        if (!IsOpen)
        {
            return;
        }
        // Records that itemNumber units of item were used; only the name and count are passed to
        // the SDK.
        TDGAItem.OnUse(item,itemNumber);
        Debug.Log("消费跟踪 item " + item);
    }

    public void BeginBattle(InstanceType missionType, int missionId)
    {
        if (!IsOpen)
        {
            return;
        }
        // A PVE mission whose id ends in 11 is reported as hard PVE: 1011 % 100 is 11, so it
        // becomes instance_hardPve, while 1012 stays instance_pve. In C# a negative id such as -11
        // gives -11 % 100 = -11, so it is not relabeled.
        if (missionType == InstanceType.instance_pve && (missionId % 100) == 11)
        {
            missionType = InstanceType.instance_hardPve;
        }

        // The name is the enum name, four underscores and the id, for example
        // instance_hardPve____1011. BeginBattle, CompletedBattle and FailedBattle build it the
        // same way, so one mission is reported under one name in all three calls.
        string missionName = missionType.ToString()+"____"+missionId.ToString();
        TDGAMission.OnBegin(missionName);
        Debug.LogWarning("BeginBattle" + missionType + "    " + missionId);
    }

    public void CompletedBattle(InstanceType missionType, int missionId)
    {
        if (!IsOpen)
        {
            return;
        }
        if (missionType == InstanceType.instance_pve && (missionId % 100) == 11)
        {
            missionType = InstanceType.instance_hardPve;
        }
        string missionName = missionType.ToString()+"____"+missionId.ToString();
        TDGAMission.OnCompleted(missionName);
        Debug.LogWarning("CompletedBattle" + missionName);
    }

    /// <summary>
    /// When no cause is given, the default failure text is reported.
    /// </summary>
    public void FailedBattle(InstanceType missionType, int missionId, string cause = "挑战失败")
    {
        if (!IsOpen)
        {
            return;
        }
        if (missionType == InstanceType.instance_pve && (missionId % 100) == 11)
        {
            missionType = InstanceType.instance_hardPve;
        }
        string missionName = missionType.ToString()+"____"+missionId.ToString();
        TDGAMission.OnFailed(missionName, cause);
    }

    /// <summary>
    /// Each des entry is a "key#value" string. "level#5" becomes key "level" with value "5", and
    /// pieces after a second '#' are dropped. An entry without '#' makes parms[1] throw
    /// IndexOutOfRangeException, and a repeated key makes Dictionary.Add throw ArgumentException.
    /// </summary>
    public void CustomEvent(string eventId, params string[] des)
    {
        if (!IsOpen)
        {
            return;
        }
        Dictionary<string, object> desDict = new Dictionary<string, object>();

        // Created only when at least one entry is passed, and the loop runs only in that case, so
        // the Add on it never meets null.
        Dictionary<string, string> desDictString = null;
        
        if (des.Length > 0)
        {
            desDictString = new Dictionary<string, string>();
        }

        for (int i = 0; i < des.Length; i++)
        {
            string[] parms = des[i].Split('#');
            desDict.Add(parms[0], parms[1]);
            desDictString.Add(parms[0], parms[1]);
           
        }

        // With no des entries the event is sent with an empty dictionary.
        TalkingDataGA.OnEvent(eventId, desDict);

        Debug.LogWarning("  logEvent " + eventId);
    }



    /// <summary>
    /// Builds a 64-character string in which each character is drawn from the 36 digits and
    /// uppercase letters. random.Next(36) returns 0 through 35, so every index into combination is
    /// valid.
    /// </summary>
    public string GetOrderId()
    {
        const string combination = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        System.Random random = new System.Random();
        char[] rchars = new char[64];
        for (int i = 0; i < 64; i++)
        {
            rchars[i] = combination[random.Next(combination.Length)];

        }        
        // Logs the generated code.
        Debug.Log(new string(rchars)); //输出生成的随机码
        return

            new string(rchars);
    }

    /// <summary>
    /// Maps an AddDiamondType to a fixed reason text for the SDK. Types that have no case here
    /// leave the result as the empty string, which Presented treats as "do not report".
    /// </summary>
    string GetDiamondReason(AddDiamondType reason)
    {
        string dReason = string.Empty;
        switch (reason)
        {
            case AddDiamondType.DIAMOND_COPTER:
                dReason="闯关奖励";
                break;
            case AddDiamondType.DIAMOND_RECRUIT:
                dReason="招募奖励";
                break;
            case AddDiamondType.DIAMOND_RANDOM_ITEM_GIFT:
                dReason="随机礼包奖励";
                break;
            case AddDiamondType.DIAMOND_SIGN:
                dReason="签到奖励";
                break;
            case AddDiamondType.DIAMOND_USE_ITEM:
                dReason="使用道具奖励";
                break;
            case AddDiamondType.DIAMOND_MAIL:
                dReason="邮件奖励";
                break;
            case AddDiamondType.DIAMOND_FREE_ACTIVITY:
                dReason="体力活动领取奖励";
                break;
            case AddDiamondType.DIAMOND_TASK:
                dReason="任务奖励";
                break;
            case AddDiamondType.DIAMOND_VIP_GIFT:
                dReason="VIP礼包奖励";
                break;
            case AddDiamondType.DIAMOND_NOVICE_PROCESS:
                dReason="新手引导奖励";
                break;
            case AddDiamondType.DIAMOND_WORLD_TREE:
                dReason="世界之树奖励";
                break;
            case AddDiamondType.DIAMOND_GOLD_MINE:
                dReason="金矿争夺奖励";
                break;
            case AddDiamondType.DIAMOND_SEVEN_ACTIVITY:
                dReason="开服七天狂欢奖励";
                break;
            case AddDiamondType.DIAMOND_REBATE_ACTIVITY:
                dReason="聚宝盆奖励";
                break;
            case AddDiamondType.DIAMOND_ACTIVITY_FUN_REWARD:
                dReason="成长计划奖励";
                break;
            case AddDiamondType.DIAMOND_REDEEM_CODE:
                dReason="兑换码奖励";
                break;
            case AddDiamondType.DIAMOND_ONLINE_REWARD:
                dReason="在线奖励";
                break;
            case AddDiamondType.DIAMOND_GMD:
                dReason="GM";
                break;
            case AddDiamondType.DIAMOND_ONE_LOTTERY_DRAW:
                dReason="单抽钻石抽奖";
                break;
            case AddDiamondType.DIAMOND_TEN_LOTTERY_DRAW:
                dReason="十连抽钻石抽奖";
                break;
            case AddDiamondType.DIAMOND_SHOPPING:
                dReason="商城购买";
                break;
            case AddDiamondType.DIAMOND_AREAN_BUY_COUNT:
                dReason="竞技场购买次数";
                break;
            case AddDiamondType.DIAMOND_ARMY_PRACTICE:
                dReason="小兵训练加速";
                break;
            case AddDiamondType.DIAMOND_AREAN_REFURBISH:
                dReason="竞技场刷新";
                break;
            case AddDiamondType.DIAMOND_CHALLENGE_COUNT:
                dReason="挑战次数";
                break;
            case AddDiamondType.DIAMOND_CHARGE:
                dReason="玩家充值";
                break;
            case AddDiamondType.DIAMOND_BUY_ENERGY:
                dReason="购买体力";
                break;
            case AddDiamondType.DIAMOND_BUY_SWEEP_COUNT:
                dReason="购买扫荡次数";
                break;
            case AddDiamondType.DIAMOND_EXCHANGE_MONEY:
                dReason="钻石兑换金币";
                break;
            case AddDiamondType.DIAMOND_UPDATE_NAME:
                dReason="改名";
                break;
            case AddDiamondType.DIAMOND_BUY_SKILLPOINT:
                dReason="购买技能点";
                break;
            case AddDiamondType.DIAMOND_ARENA_MATCH_ADD_BET:
                dReason="竞技场争霸赛加注";
                break;
            case AddDiamondType.DIAMOND_ACTIVITY_SAVE_BUY:
                dReason="神秘商店购买商品";
                break;
            case AddDiamondType.DIAMOND_ACTIVITY_SAVE_MANUAL:
                dReason="神秘商店刷新";
                break;
            case AddDiamondType.DIAMOND_ACTIVITY_FUN_BUY:
                dReason="购买成长计划";
                break;
            case AddDiamondType.DIAMOND_SPEAKER:
                dReason="小喇叭扣费";
                break;
            case AddDiamondType.DIAMOND_WORLD_TREE_BLESS:
                dReason="世界之树祝福";
                break;
            case AddDiamondType.DIAMOND_EXCHANGE_CHAOS:
                dReason="钻石购买原始混沌";
                break;
            case AddDiamondType.DIAMOND_EXCHANGE_ESSENCE:
                dReason="钻石购买神器精华";
                break;
            case AddDiamondType.DIAMOND_TASK_EXCHANGE:
                dReason="兑换任务";
                break;
        }
        // The result is either one of the fixed texts above or string.Empty, never null.
        return dReason;
    }
}
