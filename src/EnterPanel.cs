/*
 * Drives the login panel that shows the selected server and offers change-server and enter
 * buttons. OnEnable reads the selected server and records enterTime. After 60 seconds the server
 * list is treated as stale and is unpacked again through loginmanager before entering or switching
 * servers. Entering goes through ReEnterGame, which either asks for a maintenance notice or sets
 * the server address. Network callbacks and one-off requests only raise the isLink and isSetIp
 * flags. Update then acts on each flag once and clears it, sending the site choice and filling
 * loginSendInfo before the login request. OnDisable clears both flags.
 */
using System;
using UnityEngine;

public class EnterPanel : MonoBehaviour
{
    public Loginmanager loginmanager;
    public UILabel serviceName;
    public GameObject changeBtn;
    public GameObject EnterBtn;

    private UISprite m_newIcon;
    private bool isLink = false;
    private bool isSetIp = false;

    private T_sevice_list_Template sc;

    /// <summary>
    /// This flag is never reset, so the notice request is sent only once per component lifetime,
    /// even though OnEnable runs on every show.
    /// </summary>
    bool hasShowedNotice = false;

    /// <summary>
    /// Time the panel was last enabled or the list was last reloaded; more than 60 seconds later
    /// the server info is refreshed before use.
    /// </summary>
    float enterTime;


    /// <summary>
    /// Starting at -6 lets the first click pass the 6-second throttle, because any
    /// realtimeSinceStartup minus -6 is at least 6.
    /// </summary>
    private float lastClickTime = -6f;

    /// <summary>
    /// init
    /// </summary>
    void Awake()
    {
        m_newIcon = transform.FindChild("Label/New").GetComponent<UISprite>();
    }

    /// <summary>
    /// Add press listener
    /// </summary>
    void Start()
    {
        UIEventListener.Get(changeBtn).onClick = SelectService;
        UIEventListener.Get(EnterBtn).onClick = EnterGame;
    }

    /// <summary>
    /// Load service
    /// </summary>
    void OnEnable()
    {
        LoadServiceInfo();
        enterTime = Time.realtimeSinceStartup;
    }

    void OnDisable()
    {
        // Clearing the flags stops Update from acting on a request made before the panel was
        // hidden.
        isLink = false;
        isSetIp = false;
    }

    /// <summary>
    /// Load service info
    /// </summary>
    void LoadServiceInfo()
    {
        sc = Loginmanager.Instance.GetServiceInfo();
        serviceName.text = sc.site_name;
        GameManager.instrance.PrefetchSocket(false);
        m_newIcon.enabled = false;
        // The icon is shown only when the server type is 1 and is hidden for every other type.
        if (sc.type == 1)
        {
            m_newIcon.enabled = true;
        }
        GetSystemNotice();
    }

    /// <summary>
    /// GetSystemNotice
    /// </summary>
    private void GetSystemNotice()
    {
        // Only raises isLink; Update sends the notice request on the next frame.
        if (!hasShowedNotice)
        {
            isLink = true;
            hasShowedNotice = true;
        }
    }

    private void GetMiantenanceNotice()
    {
        loginmanager.SendNoticeMaintenanceToWeb(sc.site_id);
    }

    /// <summary>
    /// Enter game
    /// </summary>
    private void EnterGame(GameObject obj)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6145));
            return;
        }
        // Clicks less than 6 seconds after the last accepted one are dropped silently, and
        // lastClickTime is not updated for them.
        if (Time.realtimeSinceStartup - lastClickTime < 6)
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        loginmanager.isReadyEnter = true;
        // When the list is stale, ReEnterGame is left as loginmanager's waitAction and the info is
        // unpacked again, so it runs against the refreshed entry; otherwise it runs at once.
        if (Time.realtimeSinceStartup - enterTime > 60)
        {
            loginmanager.waitAction = ReEnterGame;
            loginmanager.isLoading = false;
            loginmanager.isLoaded = false;
            loginmanager.UnpackServiceInfo();
        }
        else
        {
            ReEnterGame();
        }
    }

    /// <summary>
    /// Select service.
    /// </summary>
    /// <param name="obj"></param>
    private void SelectService(GameObject obj)
    {
        // There are three cases. If the list is stale and no reload is running, a reload starts.
        // If no reload is running, the server list opens directly. If a reload is in progress,
        // only a tip is shown.
        if (Time.realtimeSinceStartup - enterTime > 60 && !loginmanager.isReloadService)
        {
            loginmanager.isReloadService = true;
            // An existing waitAction is kept, so one already set by EnterGame is not replaced by
            // this server-list callback.
            if (null == loginmanager.waitAction)
            {
                loginmanager.waitAction = delegate()
                {
                    loginmanager.ShowTip(XMLManager.GetContentDSTplt(6146));
                    loginmanager.isReloadService = false;
                    Loginmanager.Instance.SwitchUI(LoginUI.SelectService);
                };
            }
            loginmanager.ShowTip(XMLManager.GetContentDSTplt(6147));
            loginmanager.isLoading = false;
            loginmanager.isLoaded = false;
            loginmanager.UnpackServiceInfo();
            enterTime = Time.realtimeSinceStartup;
            // AutoReset clears isReloadService after 3 seconds, so another click can go through
            // even if the reload callback has not run yet.
            Invoke("AutoReset", 3);
        }
        else if (!loginmanager.isReloadService)
        {
            Loginmanager.Instance.SwitchUI(LoginUI.SelectService);
        }
        else if (loginmanager.isReloadService)
        {
            loginmanager.ShowTip(XMLManager.GetContentDSTplt(6148));
        }
    }

    private void AutoReset()
    {
        if (loginmanager.isReloadService)
        {
            loginmanager.isReloadService = false;
        }
    }

    /// <summary>
    /// ReEnter game
    /// </summary>
    public void ReEnterGame()
    {
        // Reads the selected server again because the list may have been reloaded since OnEnable.
        sc = Loginmanager.Instance.GetServiceInfo();
        GameManager.ServerId = sc.id;
        // For this type no address is set, so isSetIp stays false and Update sends no login.
        if (sc.type == 3)//维护中
        {
            GetMiantenanceNotice();
        }
        else
        {
            PlayerPrefs.SetString("currsiteid", sc.site_id.ToString());
            // The callback only sets a flag; the follow-up work runs in Update, on the main loop.
            Net.instrance.SetIP(sc.site_ip, sc.site_port, delegate()//如果网络层设置ip成功则调用这个方法
            {
                isSetIp = true;
            });
        }
    }

    private void Update()
    {
        if (isLink)
        {
            loginmanager.SendNoticeToWeb();
            isLink = false;
        }

        // Runs once for each successful SetIP and then clears the flag, so the site upload and
        // login request are not repeated every frame.
        if (isSetIp)
        {
            //服务器信息上传
            loginmanager.SendSelectSiteToWeb(sc.id);
            //游戏记录该服
            PlayerPrefs.SetString("serviceName", sc.site_name);
            //注册处理
            loginmanager.loginSendInfo.phone = SystemInfo.deviceModel;
            string[] operationSplit = SystemInfo.operatingSystem.Split('/');
            // Keeps the text before the first '/' of the OS string, or the whole string if it has
            // no '/'.
            loginmanager.loginSendInfo.os = (operationSplit.Length > 0) ? operationSplit[0] : "unknow";
            loginmanager.loginSendInfo.site = sc.site_id.ToString();

            // Every state other than carrier data, including no connection at all, is reported as
            // "WIFI".
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                loginmanager.loginSendInfo.netType = "3G/4G";
            else
                loginmanager.loginSendInfo.netType = "WIFI";
            GameManager.instrance.selectSiteId = sc.site_id;
            GameManager.instrance.selectSiteName = sc.site_name;

            // The login request is sent only while no player id is known (0); the other steps in
            // this block run regardless.
            if (GameManager.uInfo.playerId == 0)
            {
                TcpSend.RequestLogin(loginmanager.loginSendInfo);
            }
            isSetIp = false;
            TalkingDataManager.instance.CustomEvent("点击进入游戏次数", "ClickEnterGame#"+GameManager.instrance.instanceId);
        }
    }
}
