/*
 * Binds one recharge product row and turns a click on it into a purchase request. Init fills the
 * labels from the charge info and records the diamond amount, where zero marks a month-card
 * product. A click then either opens the month-card confirmation panel of the current
 * RechargeView, which calls SurePay back, or calls SurePay directly. SurePay builds a local order
 * id, guards against repeat clicks through the shared static lastClickTime and raises the buy-wait
 * event. It then hands the order to the SDK call chosen by the current channel, or on non-mobile
 * platforms sends the charge request over TCP.
 */
using UnityEngine;
using LitJson;
using System;


public class RechargeItem : MonoBehaviour {
    private string m_id;
    private UILabel m_name;
    private UILabel m_price;
    private UILabel m_desc;
    private UILabel m_FirstPrice;
    private GameObject m_buyBtn;
    private UISprite m_Texture;
    private GameObject m_firstFlag;
    /// <summary>
    /// Diamonds granted by the product. Zero is the marker DoPayMoney uses to route the purchase
    /// through the month-card confirmation.
    /// </summary>
    private int m_RecordDiamond;
    private AppleChargeInfo chargeInfo;
    /// <summary>
    /// Because the field is static, the two-second window is shared by every item on screen rather
    /// than kept per row.
    /// </summary>
    public static float lastClickTime; // 记录上一次点击时间（防止2次点击过快造成2次订单）
	// Use this for initialization
    void Awake() {
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_price = transform.FindChild("Price").GetComponent<UILabel>();
        m_desc = transform.FindChild("Desc").GetComponent<UILabel>();
        m_Texture = transform.FindChild("Icon").GetComponent<UISprite>();
        m_firstFlag = transform.FindChild("OneTip").gameObject;
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = DoPayMoney;
    }
    //初始化
    public void Init(AppleChargeInfo info, int index, bool isFirstCharge)
    {
        chargeInfo = info;
        m_id = info.productId;
        m_Texture.spriteName = info.productPic;
        m_name.text = info.name;
        m_RecordDiamond = info.diamond;
        if (m_RecordDiamond == 0)//初始化月卡
        {
            m_firstFlag.SetActive(false);
            // Month cards never show the first-charge flag, and they use price prefix template
            // 6113 instead of 6114.
            m_price.text = XMLManager.GetContentDSTplt(6113) + info.price.ToString();
            // Example: diamond 0 with id 1200 gives 1200 % 100 == 0, the month-card case, so the
            // remaining month days are appended. Id 1299 gives 99 and appends the remaining
            // super-card days instead. An id ending in other digits shows only the price.
            if (GameManager.uInfo.overplusDay > 0 && info.id%100 == 0)//判断月卡剩余天数并显示
            {
                string tip = string.Format(XMLManager.GetContentDSTplt(1164), GameManager.uInfo.overplusDay);
                // The bracketed hex code is NGUI colour markup, so the remaining-days text is
                // tinted inside the same label.
                m_price.text += " " + "[FC6C2F]" + tip;
            }
            else if (GameManager.uInfo.seasonDay > 0 && info.id%100 == 99) { 
                //超级月卡
                string tip = string.Format(XMLManager.GetContentDSTplt(1164), GameManager.uInfo.seasonDay);
                m_price.text += " " + "[FC6C2F]" + tip;
            }
        }
        else
        {
            m_price.text = XMLManager.GetContentDSTplt(6114) + info.price.ToString();
            // The first-charge flag is shown only when isFirstCharge is false.
            m_firstFlag.SetActive(!isFirstCharge);
        }
        m_desc.text = info.productDes;
        //月卡和超级月卡不显示一元购
        if (info.name == "月卡" || info.name == "超級月卡")
        {
            m_firstFlag.SetActive(false);
        }
    }
    //点击购买按钮
    private void DoPayMoney(GameObject obj)
    {
        // A zero isOpenCharge blocks every purchase with a floating message, before any click
        // timing is checked.
        if(GameManager.uInfo.isOpenCharge == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1186));
            return;
        }
        if (m_RecordDiamond == 0)
        {
            // This check only reads lastClickTime. The time is stamped later inside SurePay, so
            // opening the confirmation panel does not itself restart the window.
            if (Time.time - lastClickTime < 2f)
                return;
            // The panel stores SurePay and runs it once when its confirm button is pressed.
            // chargeInfo.id selects month or super month-card content there.
            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().OpenMonthCardPanel(SurePay, chargeInfo.id);
        }
        else
            SurePay();    
    }
    private void SurePay()
    {
        // The order id joins four parts with no separators: the channel, the player id, the
        // current local time as a FileTime tick count, and a random number from 0 to 999. It is
        // used only by the RechargeRequest reports and one channel's SDK message.
        string cid1 = GameManager.instrance.channelNumber.ToString();  //cid
        string id1 = GameManager.uInfo.playerId.ToString();  //id
        DateTime now1 = DateTime.Now; //time
        long date1 = now1.ToFileTime();
        string time1 = date1.ToString();
        int random1 = UnityEngine.Random.Range(0, 1000);
        string orderId = cid1 + id1 + time1 + random1.ToString();  //根据4个参数生成订单号              

        string productName = m_name.text;  //获取物品名

        double totalPrice = chargeInfo.price;   //获取物品价格
        string currencyType = "CNY";   //货币单位
        double virtualCurrencyAmount = chargeInfo.diamond;//虚拟货币

        // paymentType, currencyType, totalPrice and virtualCurrencyAmount feed only the
        // RechargeRequest reports further down.
        string paymentType = "1";
        // For these three channels with web pay switched on, the store page opens in the browser
        // and the method returns before the click guard. In that case lastClickTime is not updated
        // and only the false wait state is raised.
        if (GameManager.instrance.channelNumber == ChannelType.sy39 || GameManager.instrance.channelNumber == ChannelType.sy39_rsyz || GameManager.instrance.channelNumber == ChannelType.sy39_zzklz)
        {
            if (GameManager.uInfo.isWebPay == 1)
            {
                Application.OpenURL("http://wap.pay.example/msglpay/login/");
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
                return;
            }
        }
        // lock购买按键（防止2次点击过快造成2次订单）
        if (Time.time - lastClickTime < 2f)
        {
            // Example: a confirmed purchase at Time.time 10.0 sets lastClickTime to 10.0. Another
            // at 11.5 gives 1.5 < 2 and is dropped here, while one at 12.0 goes ahead.
            return;
        }
        // 记录上一次点击时间
        lastClickTime = Time.time;

        // Raises the buy-wait event with true before dispatching. Branches below that finish here
        // raise it again with false, but only while the recharge panel is the current UI state;
        // channels that skip that call leave it raised.
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), true);
        Debugger.Log("发送请求购买" + m_name.text + "礼包的协议", "#00ff0f");
        // Only Android and iOS players go through the channel SDKs; every other platform takes the
        // final else branch.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string amount = chargeInfo.price.ToString();
            string serverId = GameManager.uInfo.siteId.ToString();

            string userId = GameManager.uInfo.playerId.ToString();
            string roleCreatetime = GameManager.uInfo.createTime.ToString();
            string productId = chargeInfo.productId;
            string product_name = chargeInfo.name;
            string product_desc = chargeInfo.productDes;
            // The price is also stored on GameManager.payMoney before any SDK call is made.
            GameManager.payMoney = chargeInfo.price;

            // At most one branch of this else-if chain runs. Channels that match none of them
            // still reach the separate checks and the RechargeRequest report further down.
            if (GameManager.instrance.channelNumber == ChannelType.sy185 || GameManager.instrance.channelNumber == ChannelType.syios185)
            {
                string userAccount = NewSDKManager.Instance.userAccount;
                string playerName = GameManager.uInfo.name;//玩家名字

                NewSDKManager.Instance.payForProduct(userAccount, serverId, amount, playerName, userId, productId,"android",userId, roleCreatetime);

                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.wzry_android || GameManager.instrance.channelNumber == ChannelType.wzry_ios)
            {
                // Seconds since the Unix epoch in UTC, rounded to a whole number by
                // Convert.ToInt64. The result is appended to the channel and player id to form the
                // pas string.
                TimeSpan cha = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
                long t = Convert.ToInt64(cha.TotalSeconds);//获取Unix时间戳                     
                string pas = GameManager.instrance.channelNumber.ToString() + GameManager.uInfo.playerId.ToString() + t;
                string extStr = string.Empty;
                extStr = "android";
                // extStr becomes android, role creation time and player id joined by hash signs,
                // with the platform part fixed to android.
                extStr += "#" + roleCreatetime + '#' + userId;
                NewSDKManager.Instance.payForProduct(GameManager.uInfo.name, NewSDKManager.Instance.userAccount, GameManager.instrance.selectSiteName, serverId, product_name, productId, pas, amount, extStr);

            }
            else if (GameManager.instrance.channelNumber == ChannelType.qgame_blry || GameManager.instrance.channelNumber == ChannelType.qgame_lmjq)
            {
                // Channels in this branch make no SDK call here; they only clear the wait state.
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.douyu/*斗鱼的*/)
            {
                NewSDKManager.Instance.payForProduct(amount,
                    serverId,
                    userId,
                    roleCreatetime,
                    productId);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.damai)
            {
                NewSDKManager.Instance.payForProduct(amount,
                    serverId,
                    userId,
                    roleCreatetime,
                    productId,
                    product_name,
                    product_desc);

            }
            else if (GameManager.instrance.channelNumber == ChannelType.pyw)
            {
                Debug.LogWarning("pyw  " + amount + "    " + serverId + "   " + userId + "   " + roleCreatetime + "   " + chargeInfo.id.ToString() + "   " + product_name + "   product_id " + productId);
                // cpExtend names the platform: android on Android, otherwise ios, since only the
                // two mobile platforms reach this point.
                string cpExtend = "ios";
                if (Application.platform == RuntimePlatform.Android)
                    cpExtend = "android";//平台
                // For this channel the charge id is passed in the order-id position, and the
                // product id comes after the platform string.
                NewSDKManager.Instance.payForProduct(amount, serverId, userId, roleCreatetime, /*cpOrderId*/chargeInfo.id.ToString(), product_name,cpExtend/*平台*/,productId);

                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }

            }
            else if (GameManager.instrance.channelNumber == ChannelType.aisi || GameManager.instrance.channelNumber == ChannelType.songshu_jaltelin)//艾思
            {
                NewSDKManager.Instance.payForProduct(amount,
                      serverId,
                      userId,
                      roleCreatetime,
                      productId,
                      product_name,
                      product_desc,
                      GameManager.uInfo.level.ToString(),
                      GameManager.uInfo.name,
                      GameManager.instrance.selectSiteName,
                      GameManager.uInfo.vipLv.ToString()
                      );

                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.prinelio_jaltelin)
            {
                string cpExtend = "ios";
                if (Application.platform == RuntimePlatform.Android)
                    cpExtend = "android";//平台
                NewSDKManager.Instance.payForProduct(amount,
                   serverId,
                   userId,
                   roleCreatetime,
                   /*cpOrderId*/chargeInfo.productId.ToString(), product_name, cpExtend/*平台*/, productId, product_desc,NewSDKManager.Instance.yinhuChannelId);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.new185)
            {
                // This channel takes a single argument that encodePayParams builds from product,
                // price, site and player fields.
                NewSDKManager.Instance.payForProduct(NewSDKManager.Instance.encodePayParams(chargeInfo.productId, product_name,
                    product_desc, amount, "1", GameManager.uInfo.diamond.ToString(), GameManager.instrance.selectSiteId.ToString(), GameManager.instrance.selectSiteName,
                    userId, GameManager.uInfo.name, GameManager.uInfo.level.ToString(), "http://pay.example:82/user/sy185AndroidPay", GameManager.uInfo.vipLv.ToString(), roleCreatetime
                    ));
            }
            else if (GameManager.instrance.channelNumber == ChannelType.android)//龙部落
            {
                // The channel number is sent as an int after the order fields.
                NewSDKManager.Instance.SendMsg("PaySubmit", amount,
                       serverId,
                       userId,
                       roleCreatetime,
                       productId ,(int)GameManager.instrance.channelNumber);
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
            {
                // Site, player and role-creation time are packed into a JSON object with LitJson
                // and sent as the last SendMsg argument.
                JsonData json = new JsonData();
                json["site_id"] = GameManager.uInfo.siteId;
                json["user_id"] = GameManager.uInfo.playerId;
                json["role_create"] = GameManager.uInfo.createTime;
                string jsondata = json.ToJson();
                Debug.LogWarning("Json:=== " + jsondata);
                NewSDKManager.Instance.SendMsg("Pay", product_name, productId, amount, "魔兽归来(安卓)", serverId, GameManager.uInfo.level.ToString(),jsondata);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.bradenex_dddlb || GameManager.instrance.channelNumber == ChannelType.bradenex_msjsgl || GameManager.instrance.channelNumber == ChannelType.bradenex_msyz
                || GameManager.instrance.channelNumber == ChannelType.bradenex_tqzm || GameManager.instrance.channelNumber == ChannelType.bradenex_yhzj || GameManager.instrance.channelNumber == ChannelType.bradenex_zfzzr || GameManager.instrance.channelNumber == ChannelType.bradenex_slgl
                || GameManager.instrance.channelNumber == ChannelType.bradenex_chnsd || GameManager.instrance.channelNumber == ChannelType.bradenex_yyzg ||GameManager.instrance.channelNumber == ChannelType.bradenex_sgzn || GameManager.instrance.channelNumber == ChannelType.bradenex_wzxms || GameManager.instrance.channelNumber == ChannelType.bradenex_ttzj)
            {
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.songshuios_jaltelin)
            {
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }
            else if (GameManager.instrance.channelNumber == ChannelType.tanwan)
            {
                JsonData json = new JsonData();
                json["ext"] = "com.obvitec.bfyx";
                string ext = "com.obvitec.bfyx";
                // The price is cast to float for this call, and the locally built orderId is sent
                // as the order reference.
                NewSDKManager.Instance.SendMsg("twRecharge", (float)chargeInfo.price, productId, GameManager.uInfo.playerId.ToString(), GameManager.uInfo.name, serverId, orderId, ext);
                if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                {
                    NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                }
            }

            // This is a plain if rather than another else-if, so it and the quick and yijie checks
            // below are evaluated for every mobile channel after the chain above.
            if (GameManager.instrance.channelNumber == ChannelType.huanwen)//欢文
            {
                NewSDKManager.Instance.payForProduct(amount,
                    serverId,
                    userId,
                    roleCreatetime,
                    productId);
            }

            if (GameManager.instrance.channelNumber == ChannelType.quick)//quick sdk
            {
                // With ZyyTd zero, the quick order goes through QuiChargeData with a second amount
                // of ten times the price; for example, price 6 gives 60. Otherwise it is sent as a
                // PaySubmit message and the wait state is cleared.
                if (GameManager.instrance.ZyyTd == 0)
                {
                    NewSDKManager.Instance.QuiChargeData(productId, product_name, chargeInfo.price, chargeInfo.price * 10, 0, "个", string.Empty);
                }
                else
                {
                    NewSDKManager.Instance.SendMsg("PaySubmit", amount,
                    serverId,
                    userId,
                    roleCreatetime,
                    productId, "quick");
                    if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                    {
                        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
                    }
                }
               
            }
            else if (GameManager.instrance.channelNumber == ChannelType.yijie)//益杰SDK
            {
                // Uses the same argument shape as the quick QuiChargeData call, including the
                // price multiplied by ten.
                YiJieSDK.instance.ChargeData(productId, product_name, chargeInfo.price, chargeInfo.price * 10, 0, "个", string.Empty);
            }
            // Every mobile channel except yijie sends the RechargeRequest report here.
            if (GameManager.instrance.channelNumber != ChannelType.yijie)
            {
                TalkingDataManager.instance.RechargeRequest(orderId, productName, totalPrice, currencyType, virtualCurrencyAmount, paymentType);
            }
        }
        else
        {
            // On non-mobile platforms the wait state is cleared at once and the product id is sent
            // to the server over TCP.
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_StopWaitBuy), false);
            TcpSend.RequestPlayerCharge(m_id);
            TalkingDataManager.instance.RechargeRequest(orderId, productName, totalPrice, currencyType, virtualCurrencyAmount, paymentType);
        }
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            TcpSend.RequestPlayerCharge(m_id);
        }
    }
}
