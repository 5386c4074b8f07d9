/*
 * Drives the login screen. Awake picks every web endpoint from the network type, finds the UI
 * children and subscribes the two notice handlers that OnDestroy later removes. A login request
 * goes through UnpackServiceInfo: the first call downloads the server list into serviceConfig, and
 * the download then logs in by itself. Later calls post the login form directly or hand off to the
 * SDK. Each web call is a coroutine bracketed by StartTimeCount and EndTimeCount, so they share
 * one isLoading flag and one five-second watchdog. Up to five saved accounts live in PlayerPrefs,
 * and the most recent one is always kept in the highest slot.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

public class Loginmanager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake with no check for an earlier instance, so the last Loginmanager to wake is the
    /// one Instance returns.
    /// </summary>
    private static Loginmanager instance = null;
    public static Loginmanager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The four panel fields below are reassigned from named children at the end of Awake, so
    /// inspector values only matter until then.
    /// </summary>
    public GameObject loginUI;
    public GameObject registerUI;
    public GameObject enterGameUI;
    public GameObject SelectServiceUI;
    public UILabel banHaoNum;
    /// <summary>
    /// Filled from a successful login response in LoginToWeb. SendSelectSiteToWeb reads userName
    /// from it when the SDK is open.
    /// </summary>
    public LoginSendInfo loginSendInfo = new LoginSendInfo();
    /// <summary>
    /// The last login form that was built, kept so DelaySendLoginToWeb can post it again without
    /// rebuilding it.
    /// </summary>
    private WWWForm loginInfo;
    /// <summary>
    /// Set only when a server list download starts. The desktop path of UnpackServiceInfo measures
    /// its 1.5 second throttle from this moment.
    /// </summary>
    private float lastLoginTime;
    //延迟发送请求
    [HideInInspector]
    public bool isReadyEnter;
    /// <summary>
    /// Run once and cleared after the next server list download succeeds, which lets a caller queue
    /// work until serviceConfig is filled.
    /// </summary>
    public System.Action waitAction;
    /// <summary>
    /// -1 means no server has been chosen yet. SetServiceIndex treats -1 as permission to adopt any
    /// valid index, even while isReloadService is set.
    /// </summary>
    private int serviceIndex = -1;
    [HideInInspector]
    public bool isLoaded;
    [HideInInspector]
    public bool isLoading;

    /// <summary>
    /// Set only through SetCurrentUser and read back through GetCurrentUser. currUserSite ends up
    /// in the user field of the returned AccountInfo.
    /// </summary>
    private string currUserName;
    private string currPassword;
    private string currUserSite = string.Empty;

    /// <summary>
    /// All endpoint strings stay empty until Awake's switch fills them. The randomNet and default
    /// cases leave them empty.
    /// </summary>
    public string xmlUrl = string.Empty;
    private string registerUrl = string.Empty;
    [HideInInspector]
    public string loginUrl = string.Empty;
    private string bindUrl = string.Empty;
    private string selectSiteUrl = string.Empty;
    private string systemNoticeUrlOri = string.Empty;
    private string systemMaintenanceUrl = string.Empty;
    /// <summary>
    /// This initializer survives for the network types whose case in Awake does not assign
    /// touristUrl.
    /// </summary>
    [HideInInspector]
    public string touristUrl = "http://203.0.113.2/user/getTourist";

    /// <summary>
    /// maxRequestTime is how long RequestTimeCount waits before it declares a request timed out.
    /// loginTime is the minimum gap the desktop login path demands after lastLoginTime.
    /// </summary>
    private float maxRequestTime = 5f; //最大发送请求时间 5秒
    private float loginTime = 1.5f; //发送请求时间1.5秒

    private GameObject m_noticePanel;
    private GameObject m_tipPanel;
    private UIScrollView m_noticeScrollView;
    private UILabel m_noticeDespLab;
    private UILabel m_maintenanceDespLab;
    private UILabel m_maintenanceTitleLab;
    private UILabel m_tipLab;

    /// <summary>
    /// Keyed by each template's id. It is cleared and rebuilt on every successful download, and an
    /// empty dictionary is treated as having no server list.
    /// </summary>
    public Dictionary<int, T_sevice_list_Template> serviceConfig = new Dictionary<int, T_sevice_list_Template>();
    /// <summary>
    /// Holds the saved-account total read from the accountNum preference. It is reused as scratch
    /// by SaveUserInfo and CotainResort.
    /// </summary>
    private int count;
    private RegisterPanel regPanel;

    [HideInInspector]
    public LoginPanel loginpanel;
    [HideInInspector]
    public bool isReloadService;
    private UILabel m_versionNum;

    /// <summary>
    /// Selects type 1 instead of 0 in every login form this class builds.
    /// </summary>
    public bool isTravellerLogin = false;
    private UITexture m_TitleText;
    /// <summary>
    /// Added to login forms whenever it is not string.Empty. GetMAC fills it on Android.
    /// </summary>
    public string mac;
    /// <summary>
    /// The credentials of the login in progress, set by SendLoginToWeb and read when the login form
    /// is built in UnpackServiceInfo or download.
    /// </summary>
    public string tempName;
    public string tempPassword;
    /// <summary>
    /// Scratch records that GetPref, GetLastInfo and GetCurrentUser fill and return. The resort
    /// helpers also read and write them.
    /// </summary>
    AccountInfo temp = new AccountInfo();
    AccountInfo temp1 = new AccountInfo();

    /// <summary>
    /// The switch must run first because every request coroutine reads these URL fields. It depends
    /// on GameManager.instrance already existing.
    /// </summary>
    void Awake()
    {
        switch (GameManager.instrance.neiNet)
        {
            case NetType.neiNet:
                xmlUrl = "http://203.0.113.2/user/serverList";
                registerUrl = "http://203.0.113.2/user/register";
                loginUrl = "http://203.0.113.2/user/login";
                bindUrl = "http://203.0.113.2/user/bind";
                selectSiteUrl = "http://203.0.113.2/user/selectSite";
                systemNoticeUrlOri = "http://203.0.113.2/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://203.0.113.2/user/getCloseNotice";
                GameManager.gameName = "魔兽归来";
                break;
            case NetType.msgl:
                xmlUrl = "http://gamehost.example/user/serverList";
                registerUrl = "http://gamehost.example/user/register";
                loginUrl = "http://gamehost.example/user/login";
                bindUrl = "http://gamehost.example/user/bind";
                selectSiteUrl = "http://gamehost.example/user/selectSite";
                systemNoticeUrlOri = "http://gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://gamehost.example/user/getCloseNotice";
                GameManager.gameName = "英雄归来";
                break;
            case NetType.msglOL:
                xmlUrl = "https://user.gamehost.example/user/serverList";
                registerUrl = "https://user.gamehost.example/user/register";
                loginUrl = "https://user.gamehost.example/user/login";
                bindUrl = "https://user.gamehost.example/user/bind";
                selectSiteUrl = "https://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "https://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "https://user.gamehost.example/user/getCloseNotice";
                touristUrl = "https://user.gamehost.example/user/getTourist";
                break;
            case NetType.msglSDK:
                xmlUrl = "http://user.gamehost.example/user/serverList";
                registerUrl = "http://user.gamehost.example/user/register";
                loginUrl = "http://user.gamehost.example/user/sdkLogin";
                bindUrl = "http://user.gamehost.example/user/bind";
                selectSiteUrl = "http://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example/user/getCloseNotice";
                touristUrl = "https://user.gamehost.example/user/getTourist";
                break;
            case NetType.msgl_185_SDK:
                xmlUrl = "http://185.gamehost.example:82/user/serverList";
                registerUrl = "http://185.gamehost.example:82/user/register";
                loginUrl = "http://185.gamehost.example:82/user/sdkLogin";
                bindUrl = "http://185.gamehost.example:82/user/bind";
                selectSiteUrl = "http://185.gamehost.example:82/user/selectSite";
                systemNoticeUrlOri = "http://185.gamehost.example:82/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://185.gamehost.example:82/user/getCloseNotice";
                touristUrl = "http://185.gamehost.example:82/user/getTourist";
                GameManager.gameName = "魔兽归来";
                break;
            case NetType.msgl_calsalia:
                xmlUrl = "http://user.twpublisher.example/user/serverList";
                registerUrl = "http://user.twpublisher.example/user/register";
                loginUrl = "http://user.twpublisher.example/user/login";
                bindUrl = "http://user.twpublisher.example/user/bind";
                selectSiteUrl = "http://user.twpublisher.example/user/selectSite";
                systemNoticeUrlOri = "http://user.twpublisher.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.twpublisher.example/user/getCloseNotice";
                touristUrl = "http://user.twpublisher.example/user/getTourist";
                GameManager.gameName = "永不為奴";
                break;
            case NetType.szjl_jaltelin:
                xmlUrl = "http://203.0.113.157/user/serverList";
                registerUrl = "http://203.0.113.157/user/register";
                loginUrl = "http://203.0.113.157/user/login";
                bindUrl = "http://203.0.113.157/user/bind";
                selectSiteUrl = "http://203.0.113.157/user/selectSite";
                systemNoticeUrlOri = "http://203.0.113.157/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://203.0.113.157/user/getCloseNotice";
                touristUrl = "http://203.0.113.157/user/getTourist";
                GameManager.gameName = "氏族降临";
                break;
            case NetType.haodong_jaltelin:
                xmlUrl = "http://partner.gamehost.example:82/user/serverList";
                registerUrl = "http://partner.gamehost.example:82/user/register";
                loginUrl = "http://partner.gamehost.example:82/user/sdkLogin";
                bindUrl = "http://partner.gamehost.example:82/user/bind";
                selectSiteUrl = "http://partner.gamehost.example:82/user/selectSite";
                systemNoticeUrlOri = "http://partner.gamehost.example:82/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://partner.gamehost.example:82/user/getCloseNotice";
                touristUrl = "http://partner.gamehost.example:82/user/getTourist";
                GameManager.gameName = "冰封皇座";
                break;
            case NetType.songshu_jaltelin:
                xmlUrl = "http://partner.gamehost.example:82/user/serverList";
                registerUrl = "http://partner.gamehost.example:82/user/register";
                loginUrl = "http://partner.gamehost.example:82/user/sdkLogin";
                bindUrl = "http://partner.gamehost.example:82/user/bind";
                selectSiteUrl = "http://partner.gamehost.example:82/user/selectSite";
                systemNoticeUrlOri = "http://partner.gamehost.example:82/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://partner.gamehost.example:82/user/getCloseNotice";
                touristUrl = "http://partner.gamehost.example:82/user/getTourist";
                GameManager.gameName = "部族之光";
                break;
            case NetType.aisi_jaltelin:
                xmlUrl = "https://partner.gamehost.example/user/serverList";
                registerUrl = "https://partner.gamehost.example/user/register";
                loginUrl = "https://partner.gamehost.example/user/sdkLogin";
                bindUrl = "https://partner.gamehost.example/user/bind";
                selectSiteUrl = "https://partner.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "https://partner.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "https://partner.gamehost.example/user/getCloseNotice";
                touristUrl = "https://partner.gamehost.example/user/getTourist";
                GameManager.gameName = "部族之光";
                break;
            case NetType.songshuios:
                xmlUrl = "https://partner.gamehost.example/user/serverList";
                registerUrl = "https://partner.gamehost.example/user/register";
                loginUrl = "https://partner.gamehost.example/user/sdkLogin";
                bindUrl = "https://partner.gamehost.example/user/bind";
                selectSiteUrl = "https://partner.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "https://partner.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "https://partner.gamehost.example/user/getCloseNotice";
                touristUrl = "https://partner.gamehost.example/user/getTourist";
                GameManager.gameName = "部族之光";
                break;
            case NetType.yxgl_zyy:
                xmlUrl = "http://user.gamehost.example/user/serverList";
                registerUrl = "http://user.gamehost.example/user/register";
                loginUrl = "http://user.gamehost.example/user/login";
                bindUrl = "http://user.gamehost.example/user/bind";
                selectSiteUrl = "http://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example/user/getCloseNotice";
                GameManager.gameName = "英雄归来";
                break;
            case NetType.sy39_android:
                xmlUrl = "http://user.gamehost.example/user/serverList";
                registerUrl = "http://user.gamehost.example/user/register";
                loginUrl = "http://user.gamehost.example/user/sdkLogin";
                bindUrl = "http://user.gamehost.example/user/bind";
                selectSiteUrl = "http://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example/user/getCloseNotice";
                GameManager.gameName = "魔兽归来";
                break;

            case NetType.quick:
                xmlUrl = "http://user.gamehost.example:80/user/serverList";
                registerUrl = "http://user.gamehost.example:80/user/register";
                loginUrl = "http://user.gamehost.example:80/user/sdkLogin";
                bindUrl = "http://user.gamehost.example:80/user/bind";
                selectSiteUrl = "http://user.gamehost.example:80/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example:80/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example:80/user/getCloseNotice";
                GameManager.gameName = "英雄归来";
                break;
            case NetType.hanfeng:
                xmlUrl = "https://user.gamehost.example/user/serverList";
                registerUrl = "https://user.gamehost.example/user/register";
                loginUrl = "https://user.gamehost.example/user/sdkLogin";
                bindUrl = "https://user.gamehost.example/user/bind";
                selectSiteUrl = "https://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "https://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "https://user.gamehost.example/user/getCloseNotice";
                GameManager.gameName = "英雄归来";
                break;
            case NetType.yijie:
                xmlUrl = "http://user.gamehost.example:80/user/serverList";
                registerUrl = "http://user.gamehost.example:80/user/register";
                loginUrl = "http://user.gamehost.example:80/user/sdkLogin";
                bindUrl = "http://user.gamehost.example:80/user/bind";
                selectSiteUrl = "http://user.gamehost.example:80/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example:80/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example:80/user/getCloseNotice";
                GameManager.gameName = "魔兽归来";
                break;
            case NetType.wzry:
                xmlUrl = "http://user.gamehost.example/user/serverList";
                registerUrl = "http://user.gamehost.example/user/register";
                loginUrl = "http://user.gamehost.example/user/sdkLogin";
                bindUrl = "http://user.gamehost.example/user/bind";
                selectSiteUrl = "http://user.gamehost.example/user/selectSite";
                systemNoticeUrlOri = "http://user.gamehost.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.gamehost.example/user/getCloseNotice";
                GameManager.gameName = "王座荣耀";
                break;
            case NetType.tanwan:
                xmlUrl = "http://user.hkpublisher.example/user/serverList";
                registerUrl = "http://user.hkpublisher.example/user/register";
                loginUrl = "http://user.hkpublisher.example/user/sdkLogin";
                bindUrl = "http://user.hkpublisher.example/user/bind";
                selectSiteUrl = "http://user.hkpublisher.example/user/selectSite";
                systemNoticeUrlOri = "http://user.hkpublisher.example/user/systemNotice?channel={0}&anySdkId={1}";
                systemMaintenanceUrl = "http://user.hkpublisher.example/user/getCloseNotice";
                GameManager.gameName = "暴風英雄";
                break;
            case NetType.randomNet:
                break;
            default:
                break;
        }
        // instance is assigned only after the URLs are set, so anything reading Instance from this
        // point sees a configured object.
        instance = this;
        m_versionNum = transform.FindChild("Anchor_ButtomR/Version").GetComponent<UILabel>();
        loginpanel = transform.FindChild("LoginPanel").GetComponent<LoginPanel>();
        loginInfo = new WWWForm();
        GameManager.instrance.PrefetchSocket(true);
        GameManager.instrance.testIPUI = transform.parent;
        regPanel = registerUI.GetComponent<RegisterPanel>();

        //系统公告当前对象
        m_noticePanel = transform.FindChild("SystemNotice").gameObject;
        // BagFlyText is the panel that ShowTip animates. Its Text child label receives the tip
        // string.
        m_tipPanel = transform.FindChild("BagFlyText").gameObject;
        m_noticeScrollView = m_noticePanel.transform.FindChild("DespPanel").GetComponent<UIScrollView>();
        m_noticeDespLab = m_noticeScrollView.transform.FindChild("Desp").GetComponent<UILabel>();
        m_maintenanceDespLab = m_noticePanel.transform.FindChild("GameUpdateDesp").GetComponent<UILabel>();
        m_maintenanceTitleLab = m_maintenanceDespLab.transform.FindChild("Title").GetComponent<UILabel>();
        m_tipLab = m_tipPanel.transform.FindChild("Text").GetComponent<UILabel>();
        m_TitleText = this.transform.FindChild("Title").GetComponent<UITexture>();
        // The title texture is passed by ref so the channel-specific logo choice can replace it.
        GameManager.instrance.ChoosePlatformLogo(GameManager.instrance.channelNumber, ref m_TitleText);
        // The notice panel starts hidden. It is shown only by the two notice handlers, and both of
        // its buttons only hide it again.
        m_noticePanel.SetActive(false);
        UIEventListener.Get(m_noticePanel.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseNotice;
        UIEventListener.Get(m_noticePanel.transform.FindChild("Button").gameObject).onClick = DoCloseNotice;
        // These subscriptions are matched by the RemoveEventHandle calls in OnDestroy.
        // GetNoticeFromWeb and GetMaintenanceFromWeb raise the events that reach them.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginNoticeTip), DoShowSystemNotice);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginMaintenanceTip), DoShowMaintenanceNotice);
        GameManager.gameNoticeShow = false;
        // The visible version text is a localized prefix looked up by id, followed by the ready
        // version string.
        m_versionNum.text = XMLManager.GetContentDSTplt(6157) + HUDFPSGUI.instance.strReadyVersion;
        loginUI = this.transform.FindChild("LoginPanel").gameObject;
        registerUI = this.transform.FindChild("UI_RegisterPanel").gameObject;
        enterGameUI = this.transform.FindChild("EnterPanel").gameObject;
        SelectServiceUI = this.transform.FindChild("SelectServicePanel").gameObject;

        // The banHaoNum label is visible only for the five channel types listed here and hidden
        // for every other channel.
        if (GameManager.instrance.channelNumber == ChannelType.songshu_jaltelin || GameManager.instrance.channelNumber == ChannelType.songshuios_jaltelin || GameManager.instrance.channelNumber == ChannelType.aisi || GameManager.instrance.channelNumber == ChannelType.haodong_jaltelin || GameManager.instrance.channelNumber == ChannelType.jaltelin_ios)
        {
            banHaoNum.gameObject.SetActive(true);
        }
        else
        {
            banHaoNum.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides all four panels and then shows only the requested one. The hide step tolerates missing
    /// objects but the show step does not, and a LoginUI value with no case leaves every panel
    /// hidden.
    /// </summary>
    public void SwitchUI(LoginUI ui)
    {
        if (loginUI)
        {
            loginUI.SetActive(false);
        }
        if (registerUI)
        {
            registerUI.SetActive(false);
        }
        if (enterGameUI)
        {
            enterGameUI.SetActive(false);
        }
        if (SelectServiceUI)
        {
            SelectServiceUI.SetActive(false);
        }
        switch (ui)
        {
            case LoginUI.Login:
                loginUI.SetActive(true);
                break;
            case LoginUI.Register:
                registerUI.SetActive(true);
                break;
            case LoginUI.EnterGame:
                enterGameUI.SetActive(true);
                break;
            case LoginUI.SelectService:
                SelectServiceUI.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Saved accounts use keys mUserName and mPassWord with the slot number appended, plus a count
    /// under accountNum. Slot count-1 is the most recent, and at most five slots are used. For
    /// example, with accountNum 3 a new user is written to slot 2... no: a new user is written to
    /// slot 3 and accountNum becomes 4.
    /// </summary>
    public void SaveUserInfo(string userName, string tPassword)
    {

        count = PlayerPrefs.GetInt("accountNum");
        // A name that is already saved is moved rather than duplicated, so the count never grows
        // for a returning user.
        for (int i = 0; i < count; i++)
        {
            if (PlayerPrefs.GetString("mUserName" + i) == userName)
            {
                CotainResort(i, userName, tPassword);
                return;
            }
        }
        // Below five accounts the new entry is appended at index count and the count is bumped. At
        // five, Resort writes it into slot 4 instead and the count stays at 5.
        if (count < 5)
        {
            if (userName == null || tPassword == null)
            {
                Debug.LogError("info error");
            }
            PlayerPrefs.SetString("mUserName" + count, userName);
            PlayerPrefs.SetString("mPassWord" + count, tPassword);
            PlayerPrefs.SetInt("accountNum", ++count);
        }
        else
        {
            Resort(userName, tPassword);
        }
    }

    /// <summary>
    /// Falls back to the first entry the dictionary enumerates when the stored index is missing,
    /// and remembers that key. With an empty serviceConfig it returns the type's default value and
    /// leaves serviceIndex unchanged.
    /// </summary>
    public T_sevice_list_Template GetServiceInfo()
    {
        if (!serviceConfig.ContainsKey(serviceIndex))
        {
            foreach (KeyValuePair<int, T_sevice_list_Template> item in serviceConfig)
            {
                serviceIndex = item.Key;
                return item.Value;
            }
            return default(T_sevice_list_Template);
        }
        return serviceConfig[serviceIndex];
    }

    /// <summary>
    /// A valid tIndex is adopted only when nothing is selected yet or isReloadService is false. For
    /// example, with serviceIndex 3, isReloadService true and tIndex 5 present, the selection stays
    /// 3. An unknown tIndex makes the last enumerated key the selection instead.
    /// </summary>
    public void SetServiceIndex(int tIndex)
    {
        if (serviceConfig.ContainsKey(tIndex))
        {
            if (serviceIndex == -1 || !isReloadService)
            {
                serviceIndex = tIndex;
            }
        }
        else
        {
            foreach (KeyValuePair<int, T_sevice_list_Template> item in serviceConfig)
            {
                serviceIndex = item.Key;
            }
        }

        //如果所有服务器都被移除，则不保存
        if (!serviceConfig.ContainsKey(serviceIndex))
        {
            return;
        }
        // The chosen server's address and port are persisted as strings under serviceIP and
        // servicePort.
        PlayerPrefs.SetString("serviceIP", serviceConfig[serviceIndex].site_ip);
        PlayerPrefs.SetString("servicePort", serviceConfig[serviceIndex].site_port.ToString());
    }

    /// <summary>
    /// Moves an already saved account toward slot count-1. If it already sits in the last slot
    /// there is nothing to do. Otherwise the given credentials go into the last slot, and the loop
    /// walks from count-2 down to index, writing into each slot the record carried from the slot
    /// above. It stops after writing slot index.
    /// </summary>
    private void CotainResort(int index, string tCurrUser, string tCurrPass)
    {
        count = PlayerPrefs.GetInt("accountNum");
        if (index == count - 1)
        {
            return;
        }

        temp = GetPref(count - 1);
        SetPref(count - 1, new AccountInfo() { userName = tCurrUser, password = tCurrPass });
        for (int i = count - 2; i >= 0; i--)
        {
            if (i != index)
            {
                temp1 = GetPref(i);
                SetPref(i, temp);
                temp = temp1;
            }
            else
            {
                SetPref(i, temp);
                return;
            }
        }
    }

    /// <summary>
    /// Used when all five slots are full. The new credentials go into slot 4, and each lower slot
    /// from 3 down to 0 receives the record read from the slot above it, so slot 0's earlier
    /// contents are not written anywhere.
    /// </summary>
    private void Resort(string tUsername, string tPassword)
    {
        AccountInfo tempTop = GetPref(4);

        temp1.userName = tUsername;
        temp1.password = tPassword;
        SetPref(4, temp1);
        for (int i = 3; i >= 0; i--)
        {
            temp = GetPref(i);
            SetPref(i, tempTop);
            tempTop = temp;
        }
    }

    /// <summary>
    /// Writes a record back under the same key scheme that SaveUserInfo uses.
    /// </summary>
    private void SetPref(int index, AccountInfo tAInfo)
    {
        PlayerPrefs.SetString("mUserName" + index, tAInfo.userName);
        PlayerPrefs.SetString("mPassWord" + index, tAInfo.password);
    }

    /// <summary>
    /// Fills the shared temp field from the preferences and returns that field, rather than
    /// creating a new AccountInfo.
    /// </summary>
    private AccountInfo GetPref(int index)
    {
        temp.userName = PlayerPrefs.GetString("mUserName" + index);
        temp.password = PlayerPrefs.GetString("mPassWord" + index);
        return temp;
    }

    public AccountInfo GetLastInfo()
    {
        // Reads slot accountNum-1, the most recent save. With no saved accounts this builds keys
        // ending in -1, which SaveUserInfo never writes.
        int count = PlayerPrefs.GetInt("accountNum") - 1;
        temp.userName = PlayerPrefs.GetString("mUserName" + count);
        temp.password = PlayerPrefs.GetString("mPassWord" + count);
        return temp;
    }

    public AccountInfo GetCurrentUser()
    {
        temp.userName = currUserName;
        temp.password = currPassword;
        temp.user = currUserSite;
        return temp;
    }

    public void SetCurrentUser(string uName, string tPassword, string tSite = "")
    {
        currUserName = uName;
        currPassword = tPassword;
        currUserSite = tSite;
    }

    public void ShowTravelInfo(string userName)
    {
        regPanel.ShowTravelName(userName);
        regPanel.SetTravellerRegister();
    }

    public void ResetTravellFlag(bool isLogin)
    {
        // Stored as 1 or -1. GetTravellFlag is true only for 1, so an unset key, which
        // PlayerPrefs.GetInt reads as 0, also counts as false.
        PlayerPrefs.SetInt("travel", isLogin ? 1 : -1);
    }

    public bool GetTravellFlag()
    {
        return PlayerPrefs.GetInt("travel") == 1 ? true : false;
    }

    /// <summary>
    /// With no network it only shows a message. While a request is in flight it shows a busy tip.
    /// Before the server list is loaded it starts download, which then logs in by itself. Once the
    /// list is loaded it logs in directly.
    /// </summary>
    public void UnpackServiceInfo()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6158));
            return;
        }

        if (!isLoading)
        {
            if (!isLoaded)
            {
                lastLoginTime = Time.realtimeSinceStartup;
                StartCoroutine(download());
            }
            else
            {
                // On Android and iOS with the SDK open, only the ios and calsalia channels post
                // the form here. Other channels ask the SDK to run its own login through the
                // loginUnity message.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    if (NewSDKManager.Instance.m_IsOpenSDK)
                    {
                        if (GameManager.instrance.channelNumber == ChannelType.ios || GameManager.instrance.channelNumber == ChannelType.calsalia)
                        {
                            WWWForm l_loginInfo = new WWWForm();
                            // The form carries username, password only when it is non-null, type 1
                            // for a traveller or 0 otherwise, and mac unless it equals
                            // string.Empty. It is also saved into loginInfo for later resends.
                            l_loginInfo.AddField("username", tempName);
                            if (tempPassword != null)
                            {
                                l_loginInfo.AddField("password", tempPassword);
                            }
                            loginInfo = l_loginInfo;

                            if (isTravellerLogin)
                            {
                                l_loginInfo.AddField("type", 1);
                            }
                            else
                            {
                                l_loginInfo.AddField("type", 0);
                            }
                            if (string.Empty != mac)
                            {
                                l_loginInfo.AddField("mac", mac);
                            }
                            StartCoroutine(LoginToWeb(l_loginInfo));
                        }
                        else
                        {
                            NewSDKManager.Instance.SendMsg("loginUnity");
                        }
                    }
                    else
                    {
                        WWWForm l_loginInfo = new WWWForm();
                        l_loginInfo.AddField("username", tempName);
                        if (tempPassword != null)
                        {
                            l_loginInfo.AddField("password", tempPassword);
                        }
                        loginInfo = l_loginInfo;

                        if (isTravellerLogin)
                        {
                            l_loginInfo.AddField("type", 1);
                        }
                        else
                        {
                            l_loginInfo.AddField("type", 0);
                        }
                        if (string.Empty != mac)
                        {
                            l_loginInfo.AddField("mac", mac);
                        }
                        StartCoroutine(LoginToWeb(l_loginInfo));
                    }

                }
                else if (Time.realtimeSinceStartup - lastLoginTime >= loginTime)
                {
                    //避免恶意连续请求，限制1.5秒内只能发送一次请求
                    WWWForm l_loginInfo = new WWWForm();
                    // Off mobile, a call arriving less than loginTime after lastLoginTime is
                    // dropped without any message. For example, with lastLoginTime 10.0, a call at
                    // 11.0 is ignored and a call at 11.6 is sent.
                    l_loginInfo.AddField("username", tempName);
                    if (tempPassword != null)
                    {
                        l_loginInfo.AddField("password", tempPassword);
                    }
                    loginInfo = l_loginInfo;

                    if (isTravellerLogin)
                    {
                        l_loginInfo.AddField("type", 1);
                    }
                    else
                    {
                        l_loginInfo.AddField("type", 0);
                    }
                    if (string.Empty != mac)
                    {
                        l_loginInfo.AddField("mac", mac);
                    }
                    StartCoroutine(LoginToWeb(l_loginInfo));
                }
            }
        }
        else
        {
            ShowTip(XMLManager.GetContentDSTplt(6159));
        }
    }

    public void SendRegisterToWeb(WWWForm formInfo)
    {
        StartCoroutine(RegisterToWeb(formInfo));
    }

    IEnumerator RegisterToWeb(WWWForm formInfo)
    {
        // Starting the watchdog sets isLoading, which blocks UnpackServiceInfo until EndTimeCount
        // runs after the response.
        StartTimeCount();
        WWW mSend = new WWW(registerUrl, formInfo);
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("register downloading: " + mSend.error);
        }
        else
        {
            Debug.Log("register success");
            JsonData jd = JsonMapper.ToObject(mSend.text);
            // The integer result from the response is passed through unchanged to whatever handles
            // Action_RegisterTip.
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RegisterTip), int.Parse(jd["result"].ToString()));
        }
    }

    void DelaySendLoginToWeb()
    {
        // Resends whatever form was last stored in loginInfo. It is meant to be queued through
        // waitAction.
        StartCoroutine(LoginToWeb(loginInfo));
    }

    //传入UI登录账号密码传入
    public void SendLoginToWeb(string userName, string password)
    {
        // Stores the typed credentials where UnpackServiceInfo and download read them, then runs
        // the shared login path.
        tempName = userName;
        tempPassword = password;
        UnpackServiceInfo();
    }

    public void Send185LoginToWeb(WWWForm formInfo)
    {
        // Posts a caller-built form straight to loginUrl, bypassing the isLoading check and the
        // throttle in UnpackServiceInfo.
        StartCoroutine(LoginToWeb(formInfo));
    }

    IEnumerator LoginToWeb(WWWForm formInfo)
    {
        // The first yield waits one frame before the request is created, so a repeated login
        // attempt in the same frame does not go out at once.
        Debug.Log("向服务器发登陆请求");
        //重复登陆尽量避开这次请求
        yield return null;

        WWW mSend = new WWW(loginUrl, formInfo);
        StartTimeCount();
        yield return mSend;
        // A transport error shows a generic failure tip. A server-side failure is reported through
        // Action_LoginTip with its code and ends the coroutine before any state changes.
        EndTimeCount();
        if (mSend.error != null)
        {
            print("login: " + mSend.error);
            ShowTip(XMLManager.GetContentDSTplt(6160));
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" null ");
            }
            int result = int.Parse(jd["result"].ToString());
            if (result != 1)
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginTip), result);
                yield break;
            }

            //设置最新服务器索引
            string lastSite = string.Empty;
            // A nonzero lastloginsite selects that server. Otherwise the last key enumerated from
            // serviceConfig is used, or 1 when serviceConfig is empty. In every case the choice
            // still passes through SetServiceIndex's rules.
            if (jd.Keys.Contains("lastloginsite"))
            {
                lastSite = jd["lastloginsite"].ToString();
            }

            if (lastSite != string.Empty && lastSite != "0")
            {
                SetServiceIndex(int.Parse(jd["lastloginsite"].ToString()));
            }
            else
            {
                int lastIndex = 1;
                foreach (KeyValuePair<int, T_sevice_list_Template> item in serviceConfig)
                {
                    lastIndex = item.Key;
                }
                SetServiceIndex(lastIndex);
            }

            // user is read unconditionally. password, time, sign and username are copied only when
            // present, so values from an earlier login stay in loginSendInfo when a later response
            // omits them.
            loginSendInfo.user = jd["user"].ToString();
            if (jd.Keys.Contains("password"))
            {
                loginSendInfo.password = jd["password"].ToString();
            }
            if (jd.Keys.Contains("time"))
            {
                loginSendInfo.time = jd["time"].ToString();
            }
            if (jd.Keys.Contains("sign"))
            {
                loginSendInfo.sign = jd["sign"].ToString();
            }
            if (jd.Keys.Contains("username"))
            {
                loginSendInfo.userName = jd["username"].ToString();
            }
            // loginSites is rebuilt on every successful login. A value of "3,7" becomes the
            // entries "3" and "7", and an empty value still yields one empty entry, as
            // string.Split does.
            loginSendInfo.loginSites = new List<string>();
            if (jd.Keys.Contains("loginSites"))
            {
                string[] ss = jd["loginSites"].ToString().Split(',');
                for (int i = 0; i < ss.Length; i++)
                {
                    loginSendInfo.loginSites.Add(ss[i]);
                }
            }

            // Success is announced only when a server list exists. With no servers the
            // noServerList flag is set and the update-version prompt is shown instead.
            if (serviceConfig.Count > 0)
            {
                GameManager.noServerList = false;
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginTip), result);
            }
            else
            {
                GameManager.noServerList = true;
                GameObject tip = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                tip.GetComponent<TwoButtonTip>().ShowUpdateVersion();
            }
        }
    }

    /// <summary>
    /// The bind form sends the old name, the new name and the password. The server's result code is
    /// reported through Action_BindTip.
    /// </summary>
    public void SendBindToWeb(string oldName, string newName, string password)
    {
        WWWForm l_info = new WWWForm();
        l_info.AddField("oldname", oldName);
        l_info.AddField("newname", newName);
        l_info.AddField("password", password);
        StartCoroutine(BindToWeb(l_info));
    }

    IEnumerator BindToWeb(WWWForm formInfo)
    {
        WWW mSend = new WWW(bindUrl, formInfo);
        StartTimeCount();
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("bind: " + mSend.error);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" null ");
            }
            NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BindTip), int.Parse(jd["result"].ToString()));
        }
    }

    public void SendSelectSiteToWeb(int siteId)
    {
        WWWForm l_info = new WWWForm();
        // With the SDK open, the account name comes from the last login response. Otherwise it
        // comes from SetCurrentUser.
        if (NewSDKManager.Instance.m_IsOpenSDK)
        {
            l_info.AddField("username", loginSendInfo.userName);
        }
        else
        {
            l_info.AddField("username", GetCurrentUser().userName);
        }

        l_info.AddField("site", siteId);
        StartCoroutine(SelectSiteToWeb(l_info));
    }

    IEnumerator SelectSiteToWeb(WWWForm formInfo)
    {
        WWW mSend = new WWW(selectSiteUrl, formInfo);
        StartTimeCount();
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("selectSite: " + mSend.error);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" null ");
            }
            // Only a result of 1 counts as success. Either outcome is only logged and raises no
            // event.
            int result = int.Parse(jd["result"].ToString());
            if (result == 1)
            {
                Debug.Log("slect site success");
            }
            else
            {
                Debug.Log("username is not exist");
            }
        }
    }

    /// <summary>
    /// Posts the channel number and client version, then rebuilds serviceConfig from the returned
    /// server list text. On success it logs in with the stored credentials. On failure isLoaded
    /// stays false, so the next UnpackServiceInfo call downloads again.
    /// </summary>
    IEnumerator download()
    {
        loginpanel.ShowTip(XMLManager.GetContentDSTplt(6161));
        MyTextAsset m_textAsset = new MyTextAsset();
        WWWForm wForm = new WWWForm();
        wForm.AddField("channel", (int)GameManager.instrance.channelNumber);
        wForm.AddField("version", HUDFPSGUI.instance.strVersions);

        WWW www = new WWW(xmlUrl, wForm);
        StartTimeCount();
        yield return www;
        EndTimeCount();

        if (www.error != null)
        {
            Debug.LogError("加载资源异常信息：" + www.error);
            ShowTip(XMLManager.GetContentDSTplt(6162));
            yield return null;
        }
        else
        {
            string bundle = www.text;
            m_textAsset.name = "t_sevice_list.xml";
            m_textAsset.text = bundle;
            // Both the local dictionary and the shared data set are emptied first so removed
            // servers disappear. Dictionary.Add throws if two templates share an id.
            serviceConfig.Clear();
            XMLManager.servicListDS.ClearDic();
            XMLManager.servicListDS.Load(m_textAsset.text);
            foreach (T_sevice_list_Template tt in XMLManager.servicListDS.DataSet.Values)
            {
                serviceConfig.Add(tt.id, tt);
            }
            // The shared data set is cleared again after copying, so serviceConfig holds the only
            // copy of the list.
            XMLManager.servicListDS.ClearDic();
            Debug.Log("最新服务器配置加载完成");
            // Pending work runs once, right after the list is filled and before the login starts.
            if (waitAction != null)
            {
                waitAction();
                waitAction = null;
                Debug.Log("延迟发送请求...");
            }
            // isLoaded is set before the login request, so later UnpackServiceInfo calls take the
            // direct-login path.
            isLoaded = true;
            isLoading = false;

            //准备登陆
            WWWForm formInfo = new WWWForm();
            formInfo.AddField("username", tempName);
            if (tempPassword != null)
            {
                formInfo.AddField("password", tempPassword);
            }

            if (isTravellerLogin)
            {
                formInfo.AddField("type", 1);
            }
            else
            {
                formInfo.AddField("type", 0);
            }
            if (string.Empty != mac)
            {
                formInfo.AddField("mac", mac);
            }
            loginInfo = formInfo;

            Debug.Log("isLoaded = " + isLoaded);
            if (isLoaded)
            {
                Debug.Log("m_IsOpenSDK = " + NewSDKManager.Instance.m_IsOpenSDK);
                // With the SDK open, the SDK login is requested only when servers exist. An empty
                // list shows the same update-version prompt that LoginToWeb uses.
                if (NewSDKManager.Instance.m_IsOpenSDK)
                {
                    Debug.Log("serviceConfig.Count" + serviceConfig.Count);
                    if (serviceConfig.Count > 0)
                    {
                        NewSDKManager.Instance.SendMsg("loginUnity");
                    }
                    else
                    {
                        Debug.Log("--------log222---------------");
                        GameManager.noServerList = true;
                        GameObject tip = PoolManager.instrance.GetResource("UI_TipTwoBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
                        tip.GetComponent<TwoButtonTip>().ShowUpdateVersion();
                    }
                }
                else
                {
                    StartCoroutine(LoginToWeb(formInfo));
                }
            }
            else
            {
                waitAction = DelaySendLoginToWeb;
            }
        }
    }

    public void SendNoticeToWeb()
    {
        StartCoroutine(GetNoticeFromWeb());
    }

    IEnumerator GetNoticeFromWeb()
    {
        // The channel number and instance id fill the {0} and {1} placeholders of the notice URL,
        // and the request is sent as a plain GET.
        string systemNoticeUrl = string.Format(systemNoticeUrlOri, ((int)GameManager.instrance.channelNumber).ToString(), GameManager.instrance.instanceId);
        WWW mSend = new WWW(systemNoticeUrl);
        Debug.LogError(GameManager.instrance.channelNumber + " " + GameManager.instrance.instanceId);
        StartTimeCount();
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("get system notice: " + mSend.error);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" null ");
            }
            // A response without content counts as having no notice. Otherwise the text reaches
            // DoShowSystemNotice through the event subscribed in Awake.
            if (jd.Keys.Contains("content"))
            {
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginNoticeTip), jd["content"].ToString());
            }
            else
            {
                Debug.Log("没有公告");
            }
        }
    }

    public void SendNoticeMaintenanceToWeb(int siteId)
    {
        StartCoroutine(GetMaintenanceFromWeb(siteId));
    }

    /// <summary>
    /// Posts the channel and site id. A ret of 0 raises the maintenance event with title and
    /// content, each left at its default when the key is absent. Any other ret only shows a short
    /// message.
    /// </summary>
    IEnumerator GetMaintenanceFromWeb(int siteId)
    {
        WWWForm wForm = new WWWForm();
        wForm.AddField("channel", (int)GameManager.instrance.channelNumber);
        wForm.AddField("siteId", siteId);
        WWW mSend = new WWW(systemMaintenanceUrl, wForm);
        StartTimeCount();
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("get system notice: " + mSend.error);
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" null ");
            }
            MaintenanceTip mTip = new MaintenanceTip();
            mTip.result = int.Parse(jd["ret"].ToString());
            if (mTip.result == 0)
            {
                if (jd.Keys.Contains("title"))
                {
                    mTip.title = jd["title"].ToString();
                }
                if (jd.Keys.Contains("content"))
                {
                    mTip.content = jd["content"].ToString();
                }
                NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginMaintenanceTip), mTip.title, mTip.content);
            }
            else
            {
                GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1282));
            }
        }
    }

    //开始请求计时
    public void StartTimeCount()
    {
        // The coroutine is started by name so that EndTimeCount can stop it by the same name.
        // Every web request in this class calls this pair, so they all share isLoading.
        isLoading = true;
        StartCoroutine("RequestTimeCount");
    }

    public void EndTimeCount()
    {
        isLoading = false;
        StopCoroutine("RequestTimeCount");
    }

    /// <summary>
    /// Waits maxRequestTime seconds of Time.time, checking once per frame. If it is not stopped
    /// first, it clears isLoading and shows the timeout tip, which unblocks UnpackServiceInfo even
    /// though the request itself is still pending.
    /// </summary>
    IEnumerator RequestTimeCount()
    {
        float nowTime = Time.time;
        while (Time.time - nowTime < maxRequestTime)
        {
            yield return new WaitForEndOfFrame();
        }
        isLoading = false;

        ShowTip(XMLManager.GetContentDSTplt(6163));
        Debug.LogWarning("line to Web time over");
    }

    public void ShowTip(string content)
    {
        // The panel is moved back to its origin and its animation restarted, so repeated tips
        // replay from the start.
        m_tipPanel.transform.localPosition = Vector3.zero;
        m_tipPanel.GetComponent<Animation>().Play();
        m_tipPanel.SetActive(true);
        m_tipLab.text = content;
    }

    private void DoCloseNotice(GameObject obj)
    {
        m_noticePanel.SetActive(false);
    }

    //显示系统公告
    private void DoShowSystemNotice(params object[] args)
    {
        // args[0] must be a string. Literal backslash-n sequences from the server become real line
        // breaks, and the maintenance label is hidden so only the notice text shows.
        string tDesp = (string)args[0];
        if (!string.IsNullOrEmpty(tDesp))
        {
            tDesp = tDesp.Replace("\\n", "\n");
            m_noticeDespLab.enabled = true;
            m_maintenanceDespLab.gameObject.SetActive(false);
            m_noticeDespLab.text = tDesp;
            m_noticePanel.SetActive(true);
            // The scroll view is reset after the panel is activated, so a long notice opens at its
            // top.
            m_noticeScrollView.ResetPosition();
        }
    }
    //获取设备MAC地址   Android
    public void GetMAC()
    {
        // Reads the address through a Java class, so this works only in an Android player. The
        // result goes into the mac field used by the login forms.
        AndroidJavaObject jo = new AndroidJavaObject("com.garbenix.msgl.AndroidState");
        Debug.Log("android call  GetMACAddress ");
        mac = jo.Call<string>("GetMACAddress");
        Debug.Log("=====GetMAC mac: " + mac);
    }

    //显示系统维护公告
    private void DoShowMaintenanceNotice(params object[] args)
    {
        // Expects the title and the content as the first two arguments, in that order. An empty
        // content leaves the panel untouched even when a title is given.
        string tTitle = (string)args[0];
        string tDesp = (string)args[1];
        if (!string.IsNullOrEmpty(tDesp))
        {
            tDesp = tDesp.Replace("\\n", "\n");
            m_noticeDespLab.enabled = false;
            m_maintenanceDespLab.gameObject.SetActive(true);
            m_maintenanceTitleLab.text = tTitle;
            m_maintenanceDespLab.text = tDesp;
            m_noticePanel.SetActive(true);
        }
    }

    void OnDestroy()
    {
        // These removals must match the handlers added in Awake, so that events raised after this
        // object is destroyed do not reach it.
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginNoticeTip), DoShowSystemNotice);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginMaintenanceTip), DoShowMaintenanceNotice);
    }

    void Update()
    {
        // Polled every frame. The error flag is cleared after one message, so each network error
        // shows a single message, chosen by whether the device currently has any connection.
        if (NetMgr.GetInstance().isError)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6164));
                NetMgr.GetInstance().isError = false;
            }
            else
            {
                GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6165));
                NetMgr.GetInstance().isError = false;
            }
        }
    }
}
