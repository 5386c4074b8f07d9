/*
 * Connects the game to several channel SDKs for login, payment, role reporting and exit.
 * GameManager.instrance.channelNumber picks the route for each outbound call: the QuickSDK API,
 * YiJieSDK.instance, or a method call by name on the current Unity Android activity. Inbound
 * string entry points (OnGetMessage, the loginSuccess* methods, OnPayMessage, ExitResult) parse
 * each channel's payload into a WWWForm and pass it to Loginmanager.Instance.Send185LoginToWeb.
 * Awake sets the static Instance and registers the component as the QuickSDK listener, so it must
 * run before anything goes through Instance. Quick uid, token and quickIsLogin carry over between
 * listener callbacks and QuiLogin, and order ids and receipts go to game servers through WWW
 * coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using quicksdk;
using MiniJSON;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Reflection;

//20151228新添加的SDK

public class NewSDKManager : quicksdk.QuickSDKListener
{

    /// <summary>
    /// 选择服务器。
    /// </summary>
    public const string TYPE_SELECT_SERVER = "1";
    /// <summary>
    /// 创建角色。
    /// </summary>
    public const string TYPE_CREATE_ROLE = "2";
    /// <summary>
    /// 进入游戏。
    /// </summary>
    public const string TYPE_ENTER_GAME = "3";
    /// <summary>
    /// 角色升级。
    /// </summary>
    public const string TYPE_LEVEL_UP = "4";
    /// <summary>
    /// 退出游戏 
    /// </summary>
    public const string TYPE_EXIT_GAME = "5";



    /// <summary>
    /// Assigned in Awake, so it is null until then. If more than one component wakes, it points at
    /// the last one. Most entry points read shared fields through it rather than through this.
    /// </summary>
    public static NewSDKManager Instance;
    public object Handler;
    /// <summary>
    /// 是否开启SDK接口
    /// </summary>
    public bool m_IsOpenSDK;
    /// <summary>
    /// Holds public methods whose names begin with an underscore, keyed by name, and is filled once
    /// in Awake. Two overloads that share such a name would make Dictionary.Add throw during Awake.
    /// </summary>
    private Dictionary<string, MethodInfo> mIOSMethodDic;

    /// <summary>
    /// Written only by OnIOSBunderIdReturn, so it stays null until that method is invoked.
    /// </summary>
    public string IOSBunderId;
    /// <summary>
    /// Filled by getAndroidBunderId on an Android player only; on every other platform it stays
    /// null.
    /// </summary>
    public string AndroidBunderId;
    /// <summary>
    /// Updated only by the sy185, wzry and aisi login branches and the TalkingData-free paths
    /// below; other channels leave the previous account in place.
    /// </summary>
    public string userAccount;
    /// <summary>
    /// Holds the payload saved by OnDelayGetLogin. DelayGetMessage replays it, and the
    /// haodong_yinhu branch of OnGetMessage falls back to it when given an empty message.
    /// </summary>
    private string delayLoginMsg = string.Empty;
    /// <summary>
    /// Holds the last uid from a QuickSDK login or account switch. QuiLogin resends it, and QuiPay
    /// embeds it in the order extras.
    /// </summary>
    private string Quick_uid = string.Empty;
    /// <summary>
    /// Token paired with Quick_uid; replaced at the same moments and resent by QuiLogin after an
    /// account switch.
    /// </summary>
    private string Quick_token = string.Empty;
    /// <summary>
    /// When true, the next QuiLogin opens the QuickSDK login UI. onSwitchAccountSuccess sets it
    /// false so the stored uid and token are reused instead, and onLogoutSuccess sets it true
    /// again.
    /// </summary>
    private bool quickIsLogin = true;
    /// <summary>
    /// Holds the normalised HDChannelId from the last haodong_yinhu login. It is replaced on every
    /// such login, even with an empty value.
    /// </summary>
    [HideInInspector]
    public string yinhuChannelId;
    public delegate void Callback(string sprite);
    /// <summary>
    /// Receives the string passed to GetIpString; while it is null, that string is only logged and
    /// then dropped.
    /// </summary>
    public Callback getIpAaction;

    /// <summary>
    /// Holds the XML children of the latest sy39 login; loginSuccess replaces the list and sends
    /// element 0 as code.
    /// </summary>
    public List<string> sdk39BackValue = new List<string>();

    /// <summary>
    /// Replaced by loginSuccessAnQuSdk; elements 0 and 1 are sent as uid and vkey.
    /// </summary>
    public List<string> anQuSdkBackValue = new List<string>();
    /// <summary>
    /// Replaced by loginSuccessHanFengSdk, which needs at least four elements, taken in order as
    /// channel, userId, sid and version.
    /// </summary>
    public List<string> hanfengSdkBackValue = new List<string>();
    /// <summary>
    /// Replaced by loginSuccessSongShuSdk; elements 0 and 1 are sent as token and userName.
    /// </summary>
    public List<string> songShuSdkBackValue = new List<string>();

    /// <summary>
    /// The singleton is set first so that later steps, and any callback arriving afterwards, can
    /// use Instance. Awake then reads the package identifiers, indexes underscore methods and
    /// registers the QuickSDK listener.
    /// </summary>
    protected void Awake()
    {
        Instance = this;
        getIOSBunderId();
        getAndroidBunderId();
        mIOSMethodDic = new Dictionary<string, MethodInfo>();
        // GetMethods with no flags returns public methods only, inherited ones included, so
        // private members never enter the table.
        MethodInfo[] methodInfoArray = GetType().GetMethods();
        for (int i = 0; i < methodInfoArray.Length; i++)
        {
            if (methodInfoArray[i].Name.Substring(0, 1) == "_")
            {
                mIOSMethodDic.Add(methodInfoArray[i].Name, methodInfoArray[i]);
            }
        }
        // Registers Instance as the listener, so every QuickSDK callback comes back to this
        // component and the Quick login fields it keeps.
        QuickSDK.getInstance().setListener(Instance);
    }

    /// <summary>
    /// 统计数据上传接口
    /// </summary>
    public void UpLoadData(params object[] args)
    {
        // The call is forwarded only on an Android or iOS player, only while m_IsOpenSDK is set,
        // and only for the damai channel. Every other case returns without doing anything.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!Instance.m_IsOpenSDK) //没开接口直接返回
                return;
            if (GameManager.instrance.channelNumber == ChannelType.damai)
            {
                SendMsg("upLoadData", args);
            }
        }
    }
    #region IOS打包平台
    /// <summary>
    /// 得到ios的包名
    /// </summary>
    public void getIOSBunderId()
    {
    }

    /// <summary>
    /// 获得ios的包名回来
    /// </summary>
    public void OnIOSBunderIdReturn(string id)
    {
        IOSBunderId = id;
        Debug.Log("get  packname == " + IOSBunderId);
    }


    #endregion

    #region 安卓打包平台
    public void getAndroidBunderId()
    {
        // AndroidJavaObject works only in an Android player, so other platforms return here and
        // leave AndroidBunderId unchanged.
        if (Application.platform != RuntimePlatform.Android)
            return;
        // Builds the named Java object and asks it for the package name. If the class or method is
        // missing, this throws inside Awake, which then stops before the method table and the
        // QuickSDK listener are set up.
        AndroidJavaObject obj = new AndroidJavaObject("com.garbenix.msgl.AndroidState");
        AndroidBunderId = obj.Call<string>("GetPackageName");
        Debug.Log("get  packname == " + AndroidBunderId);
    }
    #endregion

    /// <summary>
    /// 充钱接口
    /// </summary>
    public void payForProduct(params object[] args)
    {
        // Goes through SendMsg. On the quick channel with ZyyTd None, and on yijie, only
        // loginUnity is acted on, so this message is dropped. Any other channel needs a buyUnity
        // method on the activity.
        SendMsg("buyUnity", args);
    }

    public void sendExtraData(params object[] args)
    {
        // Same routing as payForProduct, with sendExtraData as the method name on the activity.
        SendMsg("sendExtraData", args);
    }




    /// <summary>
    /// 向安卓提交数据
    /// </summary>
    public void SubmitRoleData()
    {
        // Nothing is sent while the SDK bridge is off, and only the haodong_yinhu channel submits
        // data.
        if (!m_IsOpenSDK)    //没开接口直接返回
            return;
        if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)
        {
            // Every value is turned into a string so the Java side receives plain string
            // arguments.
            string roleID = GameManager.uInfo.uuID.ToString();//角色id  
            string roleName = GameManager.uInfo.name.ToString();//角色名  
            string roleLv = GameManager.uInfo.level.ToString();//角色等级  
            string roleCreateTime = GameManager.uInfo.createTime.ToString();//角色创建时间
            string serverid = GameManager.uInfo.siteId.ToString();//服务器id
            string serverName = PlayerPrefs.GetString("serviceName");//服务器名
            // A siteId of 0 makes the server id fall back to the value saved in PlayerPrefs under
            // currsiteid. The server name always comes from PlayerPrefs.
            if (GameManager.uInfo.siteId == 0)
                serverid = PlayerPrefs.GetString("currsiteid");
            Debug.LogWarning("try submitLoginAnySDKRole" + roleID + "   " + roleName + "   " + roleLv + "   " + serverid + "   " + serverName + "   " + roleCreateTime);
            // The Java SubmitData method receives the arguments in this order: id, name, level,
            // create time, server id, server name.
            SubmitToAndroid(roleID, roleName, roleLv, roleCreateTime, serverid, serverName);
        }



    }


    /// <summary>
    /// Calls SubmitData on the current Unity activity. Unlike SendMsg, it has no try/catch and no
    /// platform check, so a Java-side failure reaches the caller.
    /// </summary>
    void SubmitToAndroid(params object[] args)
    {
        // The using blocks release both Java references as soon as the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                Debug.Log("android call submitRoleData");
                jo.Call("SubmitData", args);
            }
        }
    }


    /// <summary>
    /// 得到外网ip方法
    /// </summary>
    public void GetIpString(string msg)
    {
        Debug.Log("得到IP 地址的返回" + msg);
        // If no handler is set, the address is logged and then lost.
        if (getIpAaction != null)
        {
            getIpAaction(msg);
        }
        else
        {
            Debug.Log("getIpAaction null");
        }
    }

    #region 和android交互

    public void ExitResult(string msg)
    {
        // Int32.Parse throws on non-numeric text, and nothing here catches it.
        int ret = System.Int32.Parse(msg);
        Debug.Log("返回ExitResult：" + msg);
        // 0 shows the game's own exit prompt, and 1 closes TalkingData and quits at once. Any
        // other code is only logged.
        switch (ret)
        {
            case 0:
                Debug.Log("自己弹出退出界面");
                GameManager.instrance.ShowGameTip();
                break;
            case 1:
                Debug.Log("自己不要弹出退出界面");
                TalkingDataManager.instance.Close();
                Application.Quit();
                break;
        }
    }

    /// <summary>
    /// 向SDK发送消息
    /// </summary>
    /// <param name="msg"></param>
    public void SendMsg(string msg, params object[] args)
    {
        // Builds a preview for the log only. For example, args ("x", 5) give [x,5,] and no args
        // give []; the string is never parsed.
        string date = "[";
        for (int i = 0; i < args.Length; i++)
        {
            date += args[i] + ",";
        }
        date += "]";
        Debug.LogWarning("传到SDK" + msg + ":::" + date);
        try
        {
            // The channel picks the route. Quick with ZyyTd None and yijie act only on loginUnity
            // and drop every other message. All other channels, including quick with a non-None
            // ZyyTd, call the method named msg on the Android activity.
            if (GameManager.instrance.channelNumber == ChannelType.quick && GameManager.instrance.ZyyTd == ZyyType.None)
            {
                print("newsdkManager line 285");
                if (msg.Equals("loginUnity"))
                {
                    print("newsdkManager line 287");
                    // QuiLogin either opens the QuickSDK login or resends the stored uid and
                    // token, depending on quickIsLogin.
                    QuiLogin();
                }
            }

            // 逸杰SDK特殊处理
            else if (GameManager.instrance.channelNumber == ChannelType.yijie)
            {
                if (msg.Equals("loginUnity"))
                {
                    print("newsdkManager line 287");
                    YiJieSDK.instance.YiLogin();
                }
            }

            else
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        Debug.LogError("android call " + msg);
                        // msg is the Java method name and args are its parameters. A missing
                        // method or a mismatched parameter list raises an exception, which the
                        // catch below logs.
                        jo.Call(msg, args);
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // Every failure is logged and swallowed here, including a Java call made off Android,
            // so callers never see an error.
            Debug.LogError("调用sdk方法错误" + ex.Message + ":::" + ex.StackTrace);
        }
    }


    /// <summary>
    /// 得到sdk登录返回的重写调用
    /// </summary>
    /// <param name="msg"></param>
    public void OnGetMessage(string msg)
    {
        Debug.Log("得到sdk的返回" + msg);
        try
        {
            // Each channel fills one form, and that form is sent at the end. A channel with no
            // branch below sends an empty form.
            WWWForm formInfo = new WWWForm();
            // The sy185 payload is a JSON object whose body field is itself a JSON string, and
            // token and userid are read from that inner object. A missing key yields an empty
            // string. A body that does not decode to an object leaves json1 null, and the
            // exception is caught below, so nothing is sent.
            if (GameManager.instrance.channelNumber == ChannelType.sy185 || GameManager.instrance.channelNumber == ChannelType.syios185)
            {
                formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                string body = json.ContainsKey("body") ? json["body"].ToString() : string.Empty;
                Dictionary<string, object> json1 = Json.Decode(body) as Dictionary<string, object>;
                string token = json1.ContainsKey("token") ? json1["token"].ToString() : string.Empty;
                string username = json1.ContainsKey("userid") ? json1["userid"].ToString() : string.Empty;
                formInfo.AddField("username", username);
                formInfo.AddField("code", token);
                Instance.userAccount = username;
            }
            else if (GameManager.instrance.channelNumber == ChannelType.wzry_android || GameManager.instrance.channelNumber == ChannelType.wzry_ios)
            {
                Debug.Log("王座荣耀");
                formInfo.AddField("sdk_type", "jingxun");
                // The XML children are read by position: element 0 is the account and element 1 is
                // the token. Fewer than two elements throws and skips the send.
                List<string> xmlSDK = MyTool.GetXmlChildToString(msg);
                userAccount = xmlSDK[0];
                string token = xmlSDK[1];
                formInfo.AddField("account", userAccount);
                formInfo.AddField("token", token);
                // Gives the current Unix time in seconds. Convert.ToInt64 rounds to the nearest
                // second rather than truncating, so 12.6 s becomes 13.
                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                long l = Convert.ToInt64(ts.TotalSeconds);
                formInfo.AddField("time", l.ToString());
                formInfo.AddField("platform", "android");
            }
            else if (GameManager.instrance.channelNumber == ChannelType.new185)
            {
                formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                // These keys are indexed without ContainsKey, so a missing userID or token throws
                // and no form is sent. The aisi, yinhu_ios and songshu_yinhu branches read their
                // keys the same way.
                string account = json["userID"].ToString();
                string token = json["token"].ToString();
                formInfo.AddField("userID", account);
                formInfo.AddField("token", token);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.douyu)
            {
                formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
                Debug.Log("逗鱼平台");
                // Uses the same two-element XML shape as wzry, but the values are sent as uin and
                // code.
                List<string> xmlSDK = MyTool.GetXmlChildToString(msg);
                string uid = xmlSDK[0];
                string key = xmlSDK[1];
                formInfo.AddField("uin", uid);
                formInfo.AddField("code", key);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.damai)
            {
                formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
                Debug.Log("畅游平台");
                // Uses the same two-element XML as douyu, but the first value is sent as username
                // instead of uin.
                List<string> xmlSDK = MyTool.GetXmlChildToString(msg);
                string uid = xmlSDK[0];
                string key = xmlSDK[1];
                formInfo.AddField("username", uid);
                formInfo.AddField("code", key);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.pyw)
            {
                formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
                Debug.Log("朋友玩平台");
                List<string> xmlSDK = MyTool.GetXmlChildToString(msg);
                string uid = xmlSDK[0];
                string key = xmlSDK[1];
                formInfo.AddField("uin", uid);
                formInfo.AddField("code", key);
                // appid depends on the running platform, not on the channel value.
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                    formInfo.AddField("appid", "PYW_IOS_APP_ID");
                else
                    formInfo.AddField("appid", "PYW_ANDROID_APP_ID");
            }
            else if (GameManager.instrance.channelNumber == ChannelType.aisi)
            {
                // Like sy185 and wzry, this branch copies the user name into userAccount. Its
                // sdk_type yinhu is shared with yinhu_ios.
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                string token = json["token"].ToString();
                string username = json["username"].ToString();
                Instance.userAccount = username;
                formInfo.AddField("token", token);
                formInfo.AddField("userName", username);
                Debug.Log("银狐SDK");
                formInfo.AddField("sdk_type", "yinhu");
            }
            else if (GameManager.instrance.channelNumber == ChannelType.yinhu_ios)
            {
                // Identical to the aisi branch except that userAccount is left unchanged.
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                string token = json["token"].ToString();
                string username = json["username"].ToString();
                formInfo.AddField("token", token);
                formInfo.AddField("userName", username);
                Debug.Log("银狐SDK");
                formInfo.AddField("sdk_type", "yinhu");
            }
            else if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)
            {
                // An empty message falls back to delayLoginMsg, so the payload saved by
                // OnDelayGetLogin can be replayed by passing an empty string.
                if (msg == null || msg == string.Empty)
                {
                    msg = delayLoginMsg;
                }
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                string token = string.Empty;
                string username = string.Empty;
                string yinhuChanId = string.Empty;
                // All three keys are optional here; a missing one is sent as an empty string.
                if (json.ContainsKey("access_token"))
                {
                    token = json["access_token"].ToString();
                }
                if (json.ContainsKey("username"))
                {
                    username = json["username"].ToString();
                }
                if (json.ContainsKey("HDChannelId"))
                {
                    yinhuChanId = json["HDChannelId"].ToString();
                    // Splitting and rejoining removes underscores, so a_b_c becomes abc. Without
                    // HDChannelId, sdk_type is sent empty.
                    string[] yinChanIds = yinhuChanId.Split('_');
                    yinhuChanId = string.Empty;
                    for (int i = 0; i < yinChanIds.Length; i++)
                    {
                        yinhuChanId += yinChanIds[i];
                    }
                }
                yinhuChannelId = yinhuChanId;
                formInfo.AddField("token", token);
                formInfo.AddField("userName", username);
                Debug.Log("银狐SDK");
                formInfo.AddField("sdk_type", yinhuChanId);
            }
            else if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
            {
                Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
                string token = json["token"].ToString();
                string username = json["username"].ToString();
                formInfo.AddField("token", token);
                formInfo.AddField("userName", username);
                Debug.Log("松鼠SDK");
                formInfo.AddField("sdk_type", "songshu");
            }
            // Skipped only when a parsing step above throws.
            Loginmanager.Instance.Send185LoginToWeb(formInfo);
        }
        catch (Exception e)
        {
            // The raw message is logged with the exception. Nothing retries, and the login screen
            // gets no notice from this method.
            Debug.Log("返回异常\n" + e + "::::" + msg);
        }
    }

    /// <summary>
    /// SDK厂家支付的时候用到的方法
    /// </summary>
    /// <returns>The game data.</returns>
    /// <param name="dataType">数据类型</param>
    /// <param name="roleID">角色id</param>
    /// <param name="roleName">角色名称</param>
    /// <param name="roleLevel">角色等级</param>
    /// <param name="serverID">区服id</param>
    /// <param name="serverName">区服名称</param>
    /// <param name="moneyNum">账户余额</param>
    /// <param name="roleCreateTime">创建角色时间</param>
    /// <param name="roleLevelUpTime">角色等级变化时间</param>
    public string encodeGameData(string dataType, string roleID, string roleName, string roleLevel,
        string serverID, string serverName, string moneyNum, string roleCreateTime, string roleLevelUpTime)
    {
        // Builds a flat JSON object keyed by the parameter names. Every value stays a string, so a
        // roleLevel of "5" serialises as "roleLevel":"5".
        JsonData json = new JsonData();
        json["dataType"] = dataType;
        json["roleID"] = roleID;
        json["roleName"] = roleName;
        json["roleLevel"] = roleLevel;
        json["serverID"] = serverID;
        json["serverName"] = serverName;
        json["moneyNum"] = moneyNum;
        json["roleCreateTime"] = roleCreateTime;
        json["roleLevelUpTime"] = roleLevelUpTime;
        string jStr = json.ToJson();
        return jStr;
    }

    /// <summary>
    /// SDK支付时提交额外参数的字符串
    /// </summary>
    /// <returns>The pay params.</returns>
    public string encodePayParams(string productId, string productName, string productDesc, string price,
        string buyNum, string coinNum, string serverId, string serverName, string roleId, string roleName,
        string roleLevel, string payNotifyUrl, string vip, string extension)
    {
        // Produces the same kind of flat, string-valued JSON as encodeGameData.
        JsonData json = new JsonData();

        json["productId"] = productId;
        json["productName"] = productName;
        json["productDesc"] = productDesc;
        json["price"] = price;
        json["buyNum"] = buyNum;
        json["coinNum"] = coinNum;
        json["serverId"] = serverId;
        json["serverName"] = serverName;
        json["roleId"] = roleId;
        json["roleName"] = roleName;
        json["roleLevel"] = roleLevel;
        json["payNotifyUrl"] = payNotifyUrl;
        json["vip"] = vip;
        // 服务端详细用户大礼包信息合并到roleId
        json["extension"] = roleId + "#" + extension;
        string jStr = json.ToJson();
        return jStr;
    }

    /// <summary>
    /// 得到通过渠道支付调用的方法
    /// </summary>
    /// <param name="s">支付场景</param>
    public void CallonPayDataResult(string s)
    {
        // s is a comma-separated list of payment type codes. Codes 3 and 4 only write a log line,
        // and the pay view opens whatever the list holds.
        string[] ss = s.Split(',');
        for (int i = 0; i < ss.Length; i++)
        {
            if (ss[i].Equals("3"))
            {
                Debug.Log("微信支付列表");
            }

            if (ss[i].Equals("4"))
            {
                Debug.Log("支付宝支付列表");
            }
        }

        // Spawns UI_PayView under the GuideManager transform on the BlurTip layer and starts it
        // with GameManager.payMoney, so payMoney must be set before this runs.
        GameObject PayView = PoolManager.instrance.GetResource("UI_PayView", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
        PayView.GetComponent<PayView>().Init(GameManager.payMoney);
    }

    /// <summary>
    /// 有的sdk可能需要先请求渠道的id
    /// </summary>
    /// <param name="msg"></param>
    public void OnDelayGetLogin(string msg)
    {
        // The payload is stored now and replayed through OnGetMessage half a second later.
        delayLoginMsg = msg;
        // Invoke finds DelayGetMessage by its name, so renaming that method stops the replay
        // without any error. A second call inside the delay overwrites delayLoginMsg, and both
        // replays then send the newer payload.
        Invoke("DelayGetMessage", 0.5f);
    }

    private void DelayGetMessage()
    {
        OnGetMessage(delayLoginMsg);
    }

    /// <summary>
    /// ANDROID退出SDK后回调的方法
    /// </summary>
    /// <param name="msg"></param>
    public void OnSelectExit(string msg)
    {
    }


    /// <summary>
    /// 退出登录回调
    /// </summary>
    /// <param name="msg"></param>
    public void OnLogoutMessage(string msg)
    {
        // msg is never read, which is why the QuickSDK callbacks pass string.Empty. On the login
        // screen only the login flags and panel are reset; anywhere else the guide is torn down
        // and the game returns to Loading.
        Debugger.Log("返回登录", "#00ff00");

        if (GameManager.instrance.state == GameState.Login)
        {
            // 确保安卓退回登录清除登录标志
            Loginmanager.Instance.isLoaded = false;
            Loginmanager.Instance.isLoading = false;
            Loginmanager.Instance.isReadyEnter = false;
            Loginmanager.Instance.SwitchUI(LoginUI.Login);
            TalkingDataManager.instance.Close();

            // SY39游戏统计接口
            if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
            {
                // Goes through SendMsg's Android branch, so the activity must provide RecordExit;
                // any failure is only logged.
                Instance.SendMsg("RecordExit");
            }
        }
        else
        {
            // 解决回到登陆界面，主界面还存在的bug；
            if (GuideMovic.instance != null)
                GuideMovic.instance.ColseEvent();
            // The guide is switched off and its current step marked finished before its dialogue
            // and click mask close. Its index is set back to 1, so a later session starts the
            // guide from the beginning.
            GuideManager.instance.m_OpenGuide = false;
            GuideManager.instance.SetStepFinishState(true);
            GuideManager.instance.CloseDialgue();
            GuideManager.instance.CloseLastClick();
            GuideManager.instance.stepIndex = 1;
            // 结束

            GameManager.instrance.quitType = 0;
            // againLogin and lastState are set before JumpScene, so the Loading transition already
            // holds the relogin values.
            GameManager.instrance.againLogin = true;
            GameManager.instrance.lastState = GameState.Hall;
            GameManager.instrance.JumpScene(GameState.Loading);
            GameManager.instrance.ResetData();
            TalkingDataManager.instance.Close();

            // SY39游戏统计接口
            if (GameManager.instrance.channelNumber == ChannelType.sy39_android)
            {
                Instance.SendMsg("RecordExit");
            }
        }
    }

    /// <summary>
    /// ios充值返回的字符串
    /// </summary>
    private void ProvideReceipt(string msg)
    {
        Debug.Log("get app store receipt" + msg);

        // Expects a JSON object with jsonPurchaseInfo, signature and extend. A missing key throws,
        // nothing here catches it, and the receipt is not sent.
        Dictionary<string, object> json = Json.Decode(msg) as Dictionary<string, object>;
        string jsonPurchaseInfo = json["jsonPurchaseInfo"].ToString();
        string signature = json["signature"].ToString();
        string extend = json["extend"].ToString();

        sendChargeData(jsonPurchaseInfo, signature, extend);
    }

    /// <summary>
    /// 发送ios充值的字符串
    /// </summary>
    /// <param name="jsonPurchaseInfo"></param>
    /// <param name="signature"></param>
    /// <param name="extend"></param>
    public void sendChargeData(string jsonPurchaseInfo, string signature, string extend)
    {
        // The form fields copy the receipt keys one to one. The upload runs as a coroutine, so
        // this method returns at once.
        WWWForm wForm = new WWWForm();
        wForm.AddField("jsonPurchaseInfo", jsonPurchaseInfo);
        wForm.AddField("signature", signature);
        wForm.AddField("extend", extend);
        StartCoroutine(sendChargeDataWeb(wForm));
    }

    /// <summary>
    /// 把充值数据发送到服务器
    /// </summary>
    /// <param name="formInfo"></param>
    /// <returns></returns>
    private IEnumerator sendChargeDataWeb(WWWForm formInfo)
    {
        // The request starts when the WWW object is built, and the coroutine resumes after the
        // request finishes.
        WWW www = new WWW("http://pay.publisher.example/user/googlePay", formInfo);
        yield return www;
        // The outcome is only logged, and no state records it, so callers cannot tell whether the
        // receipt reached the server.
        if (www.error != null)
        {
            Debug.Log("加载资源异常信息：" + www.error);
            yield return null;
        }
        else
        {
            Debug.Log("连接成功");
        }
    }


    /// <summary>
    /// 返回充值的状态
    /// </summary>
    /// <param name="msg"></param>
    public void OnPayMessage(string msg)
    {
        // Int32.Parse throws on non-numeric input before anything else runs, and the recharge wait
        // state is then not cleared.
        int paySuccessCode = System.Int32.Parse(msg);
        Debug.Log("返回充值结果：" + msg);

        // 0 records the recharge with TalkingDataManager; 1 and any other code are only logged.
        switch (paySuccessCode)
        {
            case 0:
                Debug.Log("成功");
                TalkingDataManager.instance.RechargeSuccess();
                break;
            case 1:
                Debug.Log("失败");

                break;
            default:
                break;
        }

        // 充钱界面提示
        if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
            NotifyManager.RaiseEventHandle(FunctionAction.Action_StopWaitBuy.ToString(), false);

    }


    /// <summary>
    /// 应要雨的请求登录会掉方法
    /// </summary>
    /// <param name="info"></param>
    void loginSuccess(string info)
    {
        Debug.Log("get app loginSuccess receipt");
        Debug.LogWarning(info);
        WWWForm formInfo = new WWWForm();
        // Replaces sdk39BackValue with the parsed XML children. Only element 0 is sent, as code,
        // so an empty list throws before the send.
        Instance.sdk39BackValue = MyTool.GetXmlChildToString(info);//在xml中我转化成了数组

        formInfo.AddField("sdk_type", "sy39");

        formInfo.AddField("code", Instance.sdk39BackValue[0]);//在xml中我转化成了数组

        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }

    /// <summary>
    /// 常游戏的请求登录会掉方法
    /// </summary>
    /// <param name="info"></param>
    void loginSuccessAnQuSdk(string info)
    {
        Debug.Log("get app loginSuccess receipt  changyiyou登录回调");
        Debug.LogWarning(info);
        WWWForm formInfo = new WWWForm();
        Instance.anQuSdkBackValue = MyTool.GetXmlChildToString(info);//在xml中我转化成了数组

        formInfo.AddField("sdk_type", "qgame");

        // appid is added only for qgame_blry and qgame_lmjq; any other channel sends the form
        // without it.
        if (GameManager.instrance.channelNumber == ChannelType.qgame_blry)
            formInfo.AddField("appid", "QGAME_BLRY_APP_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.qgame_lmjq)
            formInfo.AddField("appid", "QGAME_LMJQ_APP_ID");

        formInfo.AddField("uid", Instance.anQuSdkBackValue[0]);//在xml中我转化成了数组

        formInfo.AddField("vkey", Instance.anQuSdkBackValue[1]);

        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }

    /// <summary>
    /// 汉封游戏的请求登录会掉方法
    /// </summary>
    /// <param name="info"></param>
    void loginSuccessHanFengSdk(string info)
    {
        Debug.Log("get app loginSuccess receipt  汉风登录回调");
        Debug.LogWarning(info);
        WWWForm formInfo = new WWWForm();
        Instance.hanfengSdkBackValue = MyTool.GetXmlChildToString(info);//在xml中我转化成了数组

        formInfo.AddField("sdk_type", "hanfeng");

        // Each hanfeng_* channel adds its own gameId, and a channel not listed here sends none.
        if (GameManager.instrance.channelNumber == ChannelType.hanfeng_msyz)
            formInfo.AddField("gameId", "HANFENG_MSYZ_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_tqzm)
            formInfo.AddField("gameId", "HANFENG_TQZM_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_yhzj)
            formInfo.AddField("gameId", "HANFENG_YHZJ_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_zfzzr)
            formInfo.AddField("gameId", "HANFENG_ZFZZR_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_msjsgl)
            formInfo.AddField("gameId", "HANFENG_MSJSGL_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_dddlb)
            formInfo.AddField("gameId", "HANFENG_DDDLB_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_slgl)
            formInfo.AddField("gameId", "HANFENG_SLGL_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_chnsd)
            formInfo.AddField("gameId", "HANFENG_CHNSD_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_yyzg)
            formInfo.AddField("gameId", "HANFENG_YYZG_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_sgzn)
            formInfo.AddField("gameId", "HANFENG_SGZN_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_wzxms)
            formInfo.AddField("gameId", "HANFENG_WZXMS_GAME_ID");
        else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_ttzj)
            formInfo.AddField("gameId", "HANFENG_TTZJ_GAME_ID");

        // Sends four positional values, so a payload with fewer than four XML children throws
        // before the form is sent.
        formInfo.AddField("channel", Instance.hanfengSdkBackValue[0]);//在xml中我转化成了数组

        formInfo.AddField("userId", Instance.hanfengSdkBackValue[1]);

        formInfo.AddField("sid", Instance.hanfengSdkBackValue[2]);

        formInfo.AddField("version", Instance.hanfengSdkBackValue[3]);

        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }

    /// <summary>
    /// 松鼠游戏的请求登录会掉方法
    /// </summary>
    /// <param name="info"></param>
    void loginSuccessSongShuSdk(string info)
    {
        Debug.Log("get app loginSuccess receipt  松鼠登录回调");
        Debug.LogWarning(info);
        WWWForm formInfo = new WWWForm();
        Instance.songShuSdkBackValue = MyTool.GetXmlChildToString(info);//在xml中我转化成了数组

        // Sends sdk_type songshuios, which differs from the songshu type that OnGetMessage uses
        // for songshu_yinhu.
        formInfo.AddField("sdk_type", "songshuios");

        formInfo.AddField("token", Instance.songShuSdkBackValue[0]);//在xml中我转化成了数组

        formInfo.AddField("userName", Instance.songShuSdkBackValue[1]);

        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }

    #endregion

    #region 贪玩
    /// <summary>
    /// 充值接口
    /// </summary>
    /// <param name="r_moneyNum">充值金额</param>
    /// <param name="r_productId">充值商品ID</param>
    /// <param name="r_playerId">角色ID</param>
    /// <param name="r_playerName">角色名称</param>
    /// <param name="r_serverId">区服ID</param>
    /// <param name="r_cpNum">CP订单号,CP生成的唯一订单ID</param>
    /// <param name="r_externedField">透传参数,CP透传参数，非必填</param>
    public void TanWanRecharge(float r_moneyNum, string r_productId, string r_playerId, string r_playerName,string r_serverId, string r_cpNum, string r_externedField)
    {
        JsonData jsonData = new JsonData();

        // float.ToString follows the current culture, so 6.5 may come out with a comma in some
        // locales.
        jsonData["moneyNum"] = r_moneyNum.ToString();
        jsonData["productId"] = r_productId;
        jsonData["playerId"] = r_playerId;
        jsonData["playerName"] = r_playerName;
        // This key keeps the r_ prefix, unlike the other keys in the object.
        jsonData["r_serverId"] = r_serverId;
        jsonData["cpNum"] = r_cpNum;
        jsonData["externedField"] = r_externedField;

        string jStr = jsonData.ToJson();

        // The whole order goes to the activity method twRecharge as one JSON string argument. It
        // follows SendMsg's routing, so quick (ZyyTd None) and yijie drop it.
        Instance.SendMsg("twRecharge", jStr);
    }

    /// <summary>
    /// 贪玩的请求登录会掉方法
    /// </summary>
    /// <param name="r_info"></param>
    public void loginSuccessTanWanSdk(string r_info)
    {
        Debug.LogError("get app loginSuccess receipt 贪玩登录回调");
        Debug.LogWarning(r_info);
        // JsonMapper throws on malformed JSON, and the indexers below throw on a missing appid,
        // uid or sessionid. Nothing here catches either.
        JsonData jsonData = JsonMapper.ToObject(r_info);

        WWWForm formInfo = new WWWForm();
        formInfo.AddField("sdk_type", "tanwan");
        formInfo.AddField("appid", jsonData["appid"].ToString());
        formInfo.AddField("uid", jsonData["uid"].ToString());
        formInfo.AddField("sessionid", jsonData["sessionid"].ToString());
        // packageName is a fixed literal and does not depend on AndroidBunderId.
        formInfo.AddField("packageName", "com.tplay.bfyx");
        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }

    /// <summary>
    /// 提交游戏数据
    /// </summary>
    public string TanWanEventSubmit(int r_dataType)
    {
        // The server name comes from Loginmanager's current service info; a null result throws
        // when site_name is read.
        T_sevice_list_Template tplt = Loginmanager.Instance.GetServiceInfo();
        JsonData jsonData = new JsonData();

        // dataType is serialised as a JSON number, so 3 gives "dataType":3, unlike the string
        // TYPE_* constants above.
        jsonData["dataType"] = r_dataType;
        jsonData["serverId"] = GameManager.uInfo.siteId.ToString();
        jsonData["serverName"] = tplt.site_name;
        jsonData["roleId"] = GameManager.uInfo.playerId.ToString();
        jsonData["roleName"] = GameManager.uInfo.name;
        jsonData["roleLevel"] = GameManager.uInfo.level.ToString();
        jsonData["moneyNum"] = GameManager.uInfo.gold;

        string jStr = jsonData.ToJson();
        return jStr;
    }
    #endregion

    /************************************/
    #region 官方SDK

    public override void onInitSuccess()
    {
        Debugger.Log("Quick 初始化成功", "#FFFF00");

    }
    public override void onInitFailed(quicksdk.ErrorMsg errMsg)
    {
        Debugger.Log("Quick 初始化失败", "#ff0000");

    }
    /// <summary>
    /// Stores the uid and token for QuiLogin and QuiPay, then logs in to the game server with
    /// sdk_type set to the channel enum's name.
    /// </summary>
    public override void onLoginSuccess(quicksdk.UserInfo userInfo)
    {
        Debugger.Log("Quick 登陆成功: " + userInfo.uid + "  " + userInfo.userName, "#FFFF00");
        print("!!!!! " + userInfo.uid);

        bool ipv6 = true;
        WWWForm formInfo = new WWWForm();
        formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
        Quick_uid = userInfo.uid;
        formInfo.AddField("uid", userInfo.uid);
        Quick_token = userInfo.token;
        formInfo.AddField("token", userInfo.token);
        Loginmanager.Instance.Send185LoginToWeb(formInfo);
    }
    public override void onLoginFailed(quicksdk.ErrorMsg errMsg)
    {
        Debugger.Log("Quick 登陆失败", "#ff0000");
    }
    /// <summary>
    /// An account switch sets quickIsLogin false and stores the new credentials. The next QuiLogin
    /// then posts them directly instead of reopening the SDK, after the same return-to-login path a
    /// logout takes.
    /// </summary>
    public override void onSwitchAccountSuccess(quicksdk.UserInfo userInfo)
    {
        Debugger.Log("Quick 切换账号", "#FFFF00");
        quickIsLogin = false;
        Quick_uid = userInfo.uid;
        Quick_token = userInfo.token;
        OnLogoutMessage(string.Empty);
    }
    public override void onLogoutSuccess()
    {
        Debugger.Log("Quick 注销成功", "#FFFF00");
        // Setting the flag back to true makes the next QuiLogin open the SDK login dialog again.
        quickIsLogin = true;
        OnLogoutMessage(string.Empty);
    }


    /// <summary>
    /// Pay results are only logged here; the recharge UI state is left alone by these callbacks.
    /// </summary>
    public override void onPaySuccess(quicksdk.PayResult payResult)
    {
        Debugger.Log("Quick 支付成功", "#FFFF00");
    }
    public override void onPayCancel(quicksdk.PayResult payResult)
    {
        Debugger.Log("Quick 支付取消", "#FFFF00");
    }
    public override void onPayFailed(quicksdk.PayResult payResult)
    {
        Debugger.Log("Quick 支付失败", "#ff0000");
    }



    public override void onExitSuccess()
    {
        Debugger.Log("Quick 退出成功", "#FFFF00");
        // Runs after QuickSDK reports a finished exit and then asks it to end the game with
        // exitGame.
        QuickSDK.getInstance().exitGame();
    }


    public override void onShareSuccess()
    {
        Debugger.Log("Quick 分享成功", "#FFFF00");
    }
    public override void onShareCancel()
    {
        Debugger.Log("Quick 取消分享", "#ff0000");
    }
    public override void onShareFiled(quicksdk.ErrorMsg errMsg)
    {
        Debugger.Log("Quick ShareFiled", "#FFFF00");
    }

    /// <summary>
    /// 官方sdk登录
    /// </summary>
    public void QuiLogin()
    {
        // quickIsLogin starts true, so the first call always opens the SDK login.
        if (quickIsLogin)
        {
            print("!!!!!  LOGIN:  ");
            QuickSDK.getInstance().login();
        }
        else
        {
            WWWForm formInfo = new WWWForm();
            formInfo.AddField("sdk_type", GameManager.instrance.channelNumber.ToString());
            formInfo.AddField("uid", Quick_uid);
            formInfo.AddField("token", Quick_token);
            Loginmanager.Instance.Send185LoginToWeb(formInfo);
        }
    }


    /// <summary>
    /// 上传角色数据。创建角色
    /// </summary>
    public void QuiCreatRole()
    {
        quicksdk.GameRoleInfo gameRoleInfo = new quicksdk.GameRoleInfo();
        // Adding string.Empty turns each number into the same text ToString would give; every
        // GameRoleInfo field is set as a string.
        gameRoleInfo.gameRoleBalance = GameManager.uInfo.diamond + string.Empty; //玩家游戏内的虚拟币余额
        gameRoleInfo.gameRoleID = GameManager.uInfo.playerId + string.Empty;        //角色的游戏内ID
        gameRoleInfo.gameRoleLevel = GameManager.uInfo.level + string.Empty;       //玩家角色等级
        gameRoleInfo.gameRoleName = GameManager.uInfo.name;        //玩家游戏内昵称
        gameRoleInfo.partyName = string.Empty;           //公会或者帮派名称
        gameRoleInfo.serverID = GameManager.uInfo.siteId + string.Empty;               //游戏所在的服务器ID, ID 必须为数值型字符串
        gameRoleInfo.serverName = GameManager.instrance.selectSiteName;      //接入渠道的与ID相对应的服务器名称
        gameRoleInfo.vipLevel = GameManager.uInfo.vipLv + string.Empty;             //角色vip等级
        gameRoleInfo.roleCreateTime = GameManager.uInfo.createTime.ToString();//创建时间
        gameRoleInfo.gameRoleGender = string.Empty;//性别
        gameRoleInfo.gameRolePower = GameManager.uInfo.fightCapacity.ToString();      //角色战力
        gameRoleInfo.partyId = string.Empty;             //工会ID
        gameRoleInfo.professionId = string.Empty;        //角色职业ID
        gameRoleInfo.profession = string.Empty;          //角色职业名
        gameRoleInfo.partyRoleId = string.Empty;         //工会角色ID
        gameRoleInfo.partyRoleName = string.Empty;       //工会角色名称
        gameRoleInfo.friendlist = string.Empty;   //好友列表
        QuickSDK.getInstance().createRole(gameRoleInfo);


    }
    /// <summary>
    /// 上传角色数据。进入游戏
    /// </summary>
    public void QuiEnterGame()
    {
        quicksdk.GameRoleInfo gameRoleInfo = new quicksdk.GameRoleInfo();
        gameRoleInfo.gameRoleBalance = GameManager.uInfo.diamond.ToString(); //玩家游戏内的虚拟币余额
        gameRoleInfo.gameRoleID = GameManager.uInfo.playerId.ToString();        //角色的游戏内ID
        gameRoleInfo.gameRoleLevel = GameManager.uInfo.level.ToString();       //玩家角色等级
        gameRoleInfo.gameRoleName = GameManager.uInfo.name;        //玩家游戏内昵称
        gameRoleInfo.partyName = string.Empty;           //公会或者帮派名称
        gameRoleInfo.serverID = GameManager.uInfo.siteId.ToString();               //游戏所在的服务器ID, ID 必须为数值型字符串
        gameRoleInfo.serverName = GameManager.instrance.selectSiteName;      //接入渠道的与ID相对应的服务器名称
        gameRoleInfo.vipLevel = GameManager.uInfo.vipLv.ToString();             //角色vip等级
        gameRoleInfo.roleCreateTime = GameManager.uInfo.createTime.ToString();//创建时间
        gameRoleInfo.gameRoleGender = string.Empty;//性别
        gameRoleInfo.gameRolePower = GameManager.uInfo.fightCapacity.ToString();      //角色战力
        gameRoleInfo.partyId = string.Empty;             //工会ID
        gameRoleInfo.professionId = string.Empty;        //角色职业ID
        gameRoleInfo.profession = string.Empty;          //角色职业名
        gameRoleInfo.partyRoleId = string.Empty;         //工会角色ID
        gameRoleInfo.partyRoleName = string.Empty;       //工会角色名称
        gameRoleInfo.friendlist = string.Empty;   //好友列表
        QuickSDK.getInstance().enterGame(gameRoleInfo);

    }
    /// <summary>
    /// 上传角色数据。角色升级
    /// </summary>
    /// <param name="level">等级</param>
    public void QuiUpdateRole(int level)
    {
        // The level comes from the argument, so the reported level is whatever the caller passes,
        // even if uInfo.level still holds the old value.
        quicksdk.GameRoleInfo gameRoleInfo = new quicksdk.GameRoleInfo();
        gameRoleInfo.gameRoleBalance = GameManager.uInfo.diamond.ToString(); //玩家游戏内的虚拟币余额
        gameRoleInfo.gameRoleID = GameManager.uInfo.playerId.ToString();  //角色的游戏内ID
        gameRoleInfo.gameRoleLevel = level.ToString();       //玩家角色等级
        gameRoleInfo.gameRoleName = GameManager.uInfo.name;        //玩家游戏内昵称
        gameRoleInfo.partyName = string.Empty;           //公会或者帮派名称
        gameRoleInfo.serverID = GameManager.uInfo.siteId.ToString() ;               //游戏所在的服务器ID, ID 必须为数值型字符串
        gameRoleInfo.serverName = GameManager.instrance.selectSiteName;      //接入渠道的与ID相对应的服务器名称
        gameRoleInfo.vipLevel = GameManager.uInfo.vipLv.ToString();             //角色vip等级
        gameRoleInfo.roleCreateTime = GameManager.uInfo.createTime.ToString();//创建时间
        gameRoleInfo.gameRoleGender = string.Empty;//性别
        gameRoleInfo.gameRolePower = GameManager.uInfo.fightCapacity.ToString();      //角色战力
        gameRoleInfo.partyId = string.Empty;             //工会ID
        gameRoleInfo.professionId = string.Empty;        //角色职业ID
        gameRoleInfo.profession = string.Empty;          //角色职业名
        gameRoleInfo.partyRoleId = string.Empty;         //工会角色ID
        gameRoleInfo.partyRoleName = string.Empty;       //工会角色名称
        gameRoleInfo.friendlist = string.Empty;   //好友列表
        QuickSDK.getInstance().updateRole(gameRoleInfo);
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="goodsID">goodID</param>
    /// <param name="goodsName">goodsName</param>
    /// <param name="amount">amount</param>
    /// <param name="count">count</param>
    /// <param name="cpOrderID">cpOrderID</param> 
    /// <param name="price">商品原价，单位：元，必填 华为/搜狗渠道支持,传入 0 不参与打零处理 暂支持 (华为/搜狗)/uc,快客户端支付，扩展参数：goods_info,goods_price</param>
    /// <param name="quantifier">商品计费单位，必填 华为/搜狗渠道支持 暂支持 华为/搜狗</param>
    /// <param name="goodsDesc">描述</param>
    public void QuiPay(string goodsID, string goodsName, double amount, int count, string cpOrderID,
        double price = 0, string quantifier = "个", string goodsDesc = "")
    {
        quicksdk.OrderInfo orderInfo = new quicksdk.OrderInfo();
        quicksdk.GameRoleInfo gameRoleInfo = new quicksdk.GameRoleInfo();

        orderInfo.goodsID = goodsID;        //商品的ID
        // For QuickSDK channel types 102 and 340, the caller's goodsName is replaced with template
        // text 747 from XMLManager.
        if (QuickSDK.getInstance().channelType() == 102 || QuickSDK.getInstance().channelType() == 340)
            goodsName = XMLManager.GetContentDSTplt(747);
        orderInfo.goodsName = goodsName;      //商品的名称
        orderInfo.amount = amount;        //支付的总金额
        orderInfo.count = count;         //购买商品的数量
        orderInfo.cpOrderID = cpOrderID;     //游戏厂商的订单号,必须保证唯一性
        // The extras carry fields server_id, uid and sdkUid as JSON; for example, siteId 3,
        // playerId 42 and uid u1 give 3, "42" and "u1". sdkUid is empty if no QuickSDK login has
        // succeeded.
        tempInfo tmp = new tempInfo(GameManager.uInfo.siteId, GameManager.uInfo.playerId.ToString(), Quick_uid);
        orderInfo.extrasParams = LitJson.JsonMapper.ToJson(tmp);
        orderInfo.price = price;        
        orderInfo.quantifier = quantifier;
        orderInfo.goodsDesc = goodsDesc;         //商品描述信息

        // Only the core role fields are set for payment; the rest keep GameRoleInfo's defaults.
        gameRoleInfo.gameRoleBalance = GameManager.uInfo.diamond.ToString(); //玩家游戏内的虚拟币余额
        gameRoleInfo.gameRoleID = GameManager.uInfo.playerId.ToString();   //角色的游戏内ID
        gameRoleInfo.gameRoleLevel = GameManager.uInfo.level.ToString();       //玩家角色等级
        gameRoleInfo.gameRoleName = GameManager.uInfo.name;        //玩家游戏内昵称
        gameRoleInfo.partyName = string.Empty;           //公会或者帮派名称
        gameRoleInfo.serverID = GameManager.uInfo.siteId.ToString();               //游戏所在的服务器ID, ID 必须为数值型字符串
        gameRoleInfo.serverName = GameManager.instrance.selectSiteName;      //接入渠道的与ID相对应的服务器名称
        gameRoleInfo.vipLevel = GameManager.uInfo.vipLv.ToString();             //角色vip等级
        gameRoleInfo.roleCreateTime = GameManager.uInfo.createTime.ToString();//角色创建时间

        QuickSDK.getInstance().pay(orderInfo, gameRoleInfo);
    }

    /// <summary>
    ///  登出 有些渠道SDK不支持退出方法，登出是为了让玩家返回到SDK的登录界面
    /// </summary>
    public void QuiLoginout()
    {
        // The result comes back through onLogoutSuccess, which resets quickIsLogin and returns to
        // the login flow.
        QuickSDK.getInstance().logout();
    }

    /// <summary>
    /// 退出.退出之前会有渠道SDK的退出确认的界面
    /// </summary>
    public void QuiExit()
    {
        // Only the quick channel with an SDK exit dialog hands exit to QuickSDK, which reports
        // completion in onExitSuccess. Every other case shows the game's own quit prompt.
        if (GameManager.instrance.channelNumber == ChannelType.quick && QuickSDK.getInstance().isChannelHasExitDialog())
        {
            QuickSDK.getInstance().exit();
        }
        else
        {
            GameManager.instrance.QuiteGameTip();
        }
    }

    /// <summary>
    ///  退出确认. 对应SDK的退出界面点确认调用的东西
    /// </summary>
    public void QuiExitConfirm()
    {
        // Calls exit every time, without the channel and dialog check that QuiExit makes.
        QuickSDK.getInstance().exit();
    }

    /// <summary>
    /// 获取订单号
    /// </summary>
    /// <param name="goodsID">goodID</param>
    /// <param name="goodsName">goodsName</param>
    /// <param name="amount">amount</param>
    /// <param name="count">count</param>
    /// <param name="price">商品原价，单位：元，必填 华为/搜狗渠道支持,传入 0 不参与打零处理 暂支持 (华为/搜狗)/uc,快客户端支付，扩展参数：goods_info,goods_price</param>
    /// <param name="quantifier">商品计费单位，必填 华为/搜狗渠道支持 暂支持 华为/搜狗</param>
    /// <param name="goodsDesc">描述</param>
    public void QuiChargeData(string goodsID, string goodsName, double amount, int count,
        double price = 0, string quantifier = "个", string goodsDesc = "")
    {
        // Starts a two-step flow: get an order id from the game server, then call QuiPay with it.
        // This method returns before either step completes.
        StartCoroutine(QuisendChargeDataWeb(goodsID, goodsName, amount, count, price, quantifier, goodsDesc));
    }

    /// <summary>
    /// 传值获取订单号
    /// </summary>
    /// <returns></returns>
    private IEnumerator QuisendChargeDataWeb(string goodsID, string goodsName, double amount, int count,
        double price = 0, string quantifier = "个", string goodsDesc = "")
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("user_id", GameManager.uInfo.playerId);
        wForm.AddField("serverid", GameManager.uInfo.siteId.ToString());
        wForm.AddField("amount", amount.ToString());
        wForm.AddField("product_id", goodsID);
        wForm.AddField("role_create", GameManager.uInfo.createTime.ToString());

        WWW www = new WWW("http://user.gameserver.example:80/user/quickOrderId", wForm);
        yield return www;

        if (www.error != null)
        {
            Debug.Log("加载资源异常信息：" + www.error);
            yield return null;
        }
        else
        {
            Debug.Log("Quick订单号获取: " + www.text);
            // The response body itself is the order id. A literal error or an empty body stops
            // before paying and leaves the recharge wait state uncleared.
            if (www.text == "error" || www.text == string.Empty)
            {
                
                yield break;
            }
            // The server's text becomes cpOrderID; price, quantifier and description pass through
            // unchanged.
            QuiPay(goodsID, goodsName, amount, count, www.text, price, quantifier, goodsDesc);


            // The wait state is cleared only after QuiPay returns, and only while the recharge
            // panel is showing.
            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                NotifyManager.RaiseEventHandle(FunctionAction.Action_StopWaitBuy.ToString(), false);
        }
    }

    /// <summary>
    /// 得到Post的Wtw
    /// </summary>
    /// <returns></returns>
    IEnumerator GetAiSiOrderId(WWWForm wForm, int paramPrice, string BillTitle)
    {
        // Posts the caller's form. A reply that is neither error nor empty clears the recharge
        // wait state while that panel is showing, and the reply text is only logged.
        WWW www = new WWW("http://yinhu.gameserver.example:82/user/yinhuIOSOrderId", wForm);
        yield return www;
        if (www.error != null)
        {
            Debug.Log("加载资源异常信息：" + www.error);
            yield return null;
        }
        else
        {
            Debug.Log("Quick订单号获取: " + www.text);
            if (www.text == "error" || www.text == string.Empty)
            {
                
                yield break;
            }

            if (null != UIManager.instance && UIManager.instance.uiState == UIState.UI_RechargePanel)
                NotifyManager.RaiseEventHandle(FunctionAction.Action_StopWaitBuy.ToString(), false);
        }
    }

    /// <summary>
    /// LitJson serialises this into QuiPay's extrasParams, with public field names as the JSON
    /// keys, so renaming a field changes what the server receives.
    /// </summary>
    public class tempInfo{
        public int server_id;
        public string uid;
        public string sdkUid;
        public tempInfo(int serverid ,string uid,string sdkUid){
            server_id = serverid;
            this.uid = uid;
            this.sdkUid = sdkUid;
        }
    }
    #endregion

}
