/*
 * Drives the login screen. Awake picks the PC or mobile panel and subscribes to the login-result
 * notifications. OnEnable rebuilds the account dropdown from up to five saved accounts in
 * PlayerPrefs (keys "mUserName{i}" and "mPassWord{i}") and selects the newest one. When nothing is
 * saved on an android, ios or huanwen channel, a delayed call asks the web service for the last
 * user seen on this device's MAC address. Logins go through Loginmanager by typed credentials, by
 * SDK, or as a tourist whose ID is fetched once and cached. Result codes arriving through
 * NotifyManager either enter the game or show a one-second tip.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;
public class LoginPanel : MonoBehaviour
{

    public Loginmanager loginManager;
    public GameObject PCLoginPanel;
    public GameObject androidLoginPanel;

    public UILabel userName;
    public UILabel passWord;
    public UILabel tips;

    public GameObject registerBtn;
    public GameObject loginBtn;
    public GameObject androidLoginBtn;
    public GameObject traverllerBtn;
    public GameObject backCollider;
    public GameObject popBtn;
    public GameObject waitPanel;
    public UIPopupList uiPop;

    /// <summary>
    /// Count of saved accounts, read from PlayerPrefs "accountNum" and capped at 5 by InitUserName.
    /// </summary>
    private int accountNum;
    private int result;
    /// <summary>
    /// Masked copy of the password that is shown in the label, one asterisk per character.
    /// </summary>
    private string processed = string.Empty;
    private string asterisk = "*";
    private string lastLoginUserUrl = string.Empty;

    void Awake()
    {
        GameManager.instrance.state = GameState.Login;
        GameManager.instrance.lastState = GameManager.instrance.state;

        waitPanel = androidLoginPanel.transform.FindChild("UI_Wait").gameObject;
        waitPanel.SetActive(false);

        GameManager.instrance.lastState = GameState.Login;
        GameManager.needToBackLogin = false;
        GameManager.instrance.againLogin = false;
        UIEventListener.Get(backCollider).onClick = ClickBackGround;
        UIEventListener.Get(registerBtn).onClick = ClickRegister;
        UIEventListener.Get(loginBtn).onClick = ClickLogin;
        UIEventListener.Get(androidLoginBtn).onClick = ClickLogin;
        UIEventListener.Get(traverllerBtn).onClick = ClickTraveller;
        UIEventListener.Get(popBtn).onClick = ClickBtn;
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginResult), TravellerLoginResult);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginTip), LoginTip);
        XMLReady.instance.CloseCam();

        // With the SDK on, mobile platforms get the SDK panel with the tourist button hidden, and
        // every other platform gets the PC panel.
        if (NewSDKManager.Instance.m_IsOpenSDK)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                androidLoginPanel.SetActive(true);
                PCLoginPanel.SetActive(false);

                traverllerBtn.SetActive(false);
            }
            else
            {
                androidLoginPanel.SetActive(false);
                PCLoginPanel.SetActive(true);
            }

            // Checked after the platform test, so the huanwen channel always ends on the PC panel,
            // even on mobile.
            if (GameManager.instrance.channelNumber == ChannelType.huanwen)
            {
                androidLoginPanel.SetActive(false);
                PCLoginPanel.SetActive(true);
            }
        }
        else
        {
            androidLoginPanel.SetActive(false);
            PCLoginPanel.SetActive(true);
        }
    }

    void OnEnable()
    {
        // Shows a pending message from another login once, then clears both the text and the flag
        // so it isn't repeated on the next enable.
        if (GameManager.instrance.m_otherLogin)
        {
            GuideManager.instance.CreateFlyText(GameManager.instrance.m_otherString);
            GameManager.instrance.m_otherString = string.Empty;
            GameManager.instrance.m_otherLogin = false;
        }
        tips.gameObject.SetActive(false);
        InitUserName();
    }

    void Start()
    {
        uiPop.enabled = false;
        // With no saved name, both inputs and the password label are cleared so that no stale text
        // remains.
        if (string.IsNullOrEmpty(userName.text))
        {
            userName.GetComponent<UIInput>().value = null;
            passWord.GetComponent<UIInput>().value = null;
            passWord.text = null;
        }
        // The short delay lets OnEnable's InitUserName fill userName first, because the MAC lookup
        // is used only when no account is saved.
        Invoke("CheckLastLoginUser", 0.1f);
    }

    void Close()
    {
        uiPop.enabled = false;
    }


    /// <summary>
    /// Request the last user login according to mac.
    /// </summary>
    public void GetLastLoginUser()
    {
        Debug.Log("=====GetLastLoginUser mac: "+loginManager.mac);
        // Without a MAC address there is nothing to look up.
        if (string.Empty == loginManager.mac)
        {
            return;
        }
        // Builds the endpoint from the login URL's base. For example, "base/user/login" becomes
        // "base&login", splits to "base", and yields "base/user/lastLoginUser".
        string[] data = loginManager.loginUrl.Replace("/user/", "&").Split('&');
        if (data.Length < 1)
        {
            return;
        }
        lastLoginUserUrl = data[0] + "/user/lastLoginUser";
        Debug.Log("=====GetLastLoginUser lastLoginUserUrl: "+lastLoginUserUrl);
        WWWForm form = new WWWForm();
        form.AddField("mac", loginManager.mac);
        StartCoroutine(LastLoginUserToWeb(form));
    }

    /// <summary>
    /// Communicate with the server, to get the last account information by mac address.
    /// </summary>
    /// <returns></returns>
    IEnumerator LastLoginUserToWeb(WWWForm formInfo)
    {
        WWW www = new WWW(lastLoginUserUrl, formInfo);
        yield return www;

        if (null != www.error)
        {
            Debug.Log("=====LastLoginUserToWeb www.error: " + www.error);
        }
        else
        {
            Debug.Log("=====LastLoginUserToWeb userName.text: " + userName.text);
            // Applies the reply only if no user name has appeared while the request was running,
            // so a name the player already sees is never overwritten.
            if (null == userName.text || string.Empty == userName.text)
            {
                JsonData jd = JsonMapper.ToObject(www.text);
                if (jd == null)
                {
                    Debug.Log("=====LastLoginUserToWeb get null");
                }

                // The reply is expected to be JSON with an integer "ret"; 0 means a user was
                // found.
                int result = int.Parse(jd["ret"].ToString());
                if (0 == result)
                {
                    Debug.Log("=====LastLoginUserToWeb result == 0");
                    if (jd.Keys.Contains("username"))
                    {
                        userName.text = jd["username"].ToString();
                        userName.GetComponent<UIInput>().value = userName.text;
                        uiPop.AddItem(userName.text);
                        uiPop.value = userName.text;
                    }

                    if (jd.Keys.Contains("password"))
                    {
                        PasswordEne(jd["password"].ToString());
                        // Saving the fetched credentials makes them a stored account for later
                        // launches.
                        loginManager.SaveUserInfo(userName.text, jd["password"].ToString());
                    }
                }
            }
        }
    }


    private void CheckLastLoginUser()
    {
        accountNum = PlayerPrefs.GetInt("accountNum");
        // Fetching the MAC here ensures GetLastLoginUser has a value to send.
        loginManager.GetMAC();
        Debug.Log("=====CheckLastLoginUser accountNum: " + accountNum);
        // The remote lookup runs only when this device has no saved accounts and the channel is
        // android, ios or huanwen.
        if (0 == accountNum)
        {
            ChannelType channel = GameManager.instrance.channelNumber;
            if (ChannelType.android == channel || 
                ChannelType.ios == channel ||
                ChannelType.huanwen == channel)
            {
                GetLastLoginUser();
            }
        }
    }

    private void InitUserName()
    {
        loginManager.GetMAC();
        accountNum = PlayerPrefs.GetInt("accountNum");
        // Caps the stored count. For example, 7 becomes 5 and is written back, so only
        // "mUserName0" to "mUserName4" are listed.
        if (accountNum > 5)
        {
            accountNum = 5;
            PlayerPrefs.SetInt("accountNum", 5);
        }
        uiPop.Clear();
        for (int i = 0; i < accountNum; i++)
        {
            uiPop.AddItem(PlayerPrefs.GetString("mUserName" + i));
        }

        // Selects the newest account, whose index is count − 1 (4 when five are saved).
        SelectUserName(accountNum - 1);

        

    }

    private void SelectUserName(int index)
    {
        // With no accounts, the index would be −1, so every field is cleared instead.
        if (accountNum > 0)
        {
            userName.text = PlayerPrefs.GetString("mUserName" + index.ToString());
            userName.GetComponent<UIInput>().value = userName.text;
            PasswordEne(PlayerPrefs.GetString("mPassWord" + index.ToString()));
            uiPop.value = userName.text;
        }
        else
        {
            userName.text = null;
            passWord.text = null;
            userName.GetComponent<UIInput>().value = null;
            passWord.GetComponent<UIInput>().value = null;
        }
    }
    void ClickBtn(GameObject obj)
    {
        uiPop.enabled = true;
        uiPop.Show();
    }
    public void ClickLogin(GameObject obj)
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GuideManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6166));
        }

        if (NewSDKManager.Instance.m_IsOpenSDK)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The SDK login path ignores the typed fields; it resets the loaded flag and
                // starts from the service info.
                Loginmanager.Instance.isLoaded = false;
                Loginmanager.Instance.UnpackServiceInfo();
            }
            else
            {
                Loginmanager.Instance.SetCurrentUser(userName.text, passWord.GetComponent<UIInput>().value, string.Empty);
                // The real password comes from the UIInput value, because the label only holds
                // asterisks.
                loginManager.SendLoginToWeb(userName.text, passWord.GetComponent<UIInput>().value);
            }
        }
        else
        {
            Loginmanager.Instance.SetCurrentUser(userName.text, passWord.GetComponent<UIInput>().value, string.Empty);
            loginManager.SendLoginToWeb(userName.text, passWord.GetComponent<UIInput>().value);
        }
    }

    /// <summary>
    /// 打开等待界面
    /// </summary>
    public void OpenWait()
    {
        waitPanel.SetActive(true);

        // Cancelling first keeps a single close timer, so the wait panel closes 14 seconds after
        // the latest OpenWait at the latest.
        CancelInvoke("CloseWait");
        Invoke("CloseWait", 14);
    }

    void CloseWait()
    {
        if (waitPanel != null)
        {
            waitPanel.SetActive(false);
        }
    }

    public void LateClose()
    {
        CancelInvoke("CloseWait");
        // Replaces any pending 14-second close with a one-second one.
        Invoke("CloseWait", 1);
    }

    void ClickRegister(GameObject obj)
    {
        loginManager.SwitchUI(LoginUI.Register);
    }

    void ClickTraveller(GameObject obj)
    {
        string id = PlayerPrefs.GetString("touristID");
        // A tourist ID already stored in PlayerPrefs is reused; only the first tourist login
        // fetches a new one.
        if (string.IsNullOrEmpty(id) == false && id!=string.Empty)
        {
            Loginmanager.Instance.tempName = id;
            Loginmanager.Instance.tempPassword = PlayerPrefs.GetString("touristPass");
            Loginmanager.Instance.SetCurrentUser(id, Loginmanager.Instance.tempPassword, string.Empty);
            Loginmanager.Instance.isTravellerLogin = true;
            Loginmanager.Instance.UnpackServiceInfo();
        }
        else
        {
            StartCoroutine("GetTravellerId");
        }
    }

    IEnumerator GetTravellerId()
    {
        StartTimeCount();
        WWW mSend = new WWW(Loginmanager.Instance.touristUrl);
        yield return mSend;
        EndTimeCount();
        if (mSend.error != null)
        {
            print("touristUrl : " + mSend.error);
        }
        else
        {
            Debug.Log("get tourist success");
            JsonData jd = JsonMapper.ToObject(mSend.text);
            if (jd == null)
            {
                Debug.LogWarning(" tourist null ");
            }
            Loginmanager.Instance.tempName = jd["touristID"].ToString();
            // The ID and password are persisted so that later tourist logins take the cached
            // branch in ClickTraveller.
            PlayerPrefs.SetString("touristID", jd["touristID"].ToString());
            Loginmanager.Instance.tempPassword = jd["password"].ToString();
            PlayerPrefs.SetString("touristPass", jd["password"].ToString());
            Loginmanager.Instance.SetCurrentUser(jd["touristID"].ToString(), jd["password"].ToString(), string.Empty);
            // The tourist flag is set before UnpackServiceInfo starts the connection.
            Loginmanager.Instance.isTravellerLogin = true;
            Loginmanager.Instance.UnpackServiceInfo();
        }
    }

    void LoginTip(params object[] args)
    {
        // The code is parsed from its text form, so both a string and a boxed number are accepted.
        result = int.Parse(args[0].ToString());
        if (result == 1)
        {
            AccountInfo info = Loginmanager.Instance.GetCurrentUser();
            // Code 1 is success. Accounts with a password are saved before entering the game;
            // without a password, the traveller flag is reset instead. Codes other than 1 to 4 do
            // nothing.
            if (info.password != null)
            {
                Loginmanager.Instance.SaveUserInfo(info.userName, info.password);
                loginManager.SwitchUI(LoginUI.EnterGame);
            }
            else
            {
                loginManager.ResetTravellFlag(true);
                loginManager.SwitchUI(LoginUI.EnterGame);
            }
        }
        else if (result == 2)
        {
            ShowTip(XMLManager.GetContentDSTplt(6167));
        }
        else if (result == 3)
        {
            ShowTip(XMLManager.GetContentDSTplt(6168));
        }
        else if (result == 4)
        {
            ShowTip(XMLManager.GetContentDSTplt(6169));
        }
    }




    void TravellerLoginResult(params object[] args)
    {
        // Notifications are ignored while the panel is hidden.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // A direct unboxing cast, unlike LoginTip: args[0] must be a boxed int, or the cast
        // throws.
        result = (int)args[0];
        if (result == 5)
        {
            // Code 5 switches loginType to 1 and requests the player login by the stored playerId.
            GameManager.instrance.loginType = 1;
            TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
            loginManager.ResetTravellFlag(true);
        }
        else if (result == 1)
        {
            // Code 1 saves the typed name and the real password from the input, and records them
            // as the current user.
            loginManager.SaveUserInfo(userName.text, passWord.GetComponent<UIInput>().value);
            loginManager.SetCurrentUser(userName.text, passWord.GetComponent<UIInput>().value, string.Empty);
        }
        else if (result == 2)
        {
            ShowTip(XMLManager.GetContentDSTplt(6171));
        }
        else if (result == 6)
        {
            ShowTip(XMLManager.GetContentDSTplt(6172));
        }
        else if (result == 7)
        {
            ShowTip(XMLManager.GetContentDSTplt(6173));
        }
        else if (result == 8)
        {
            ShowTip(XMLManager.GetContentDSTplt(6174));
        }
    }

    void ClickBackGround(GameObject obj)
    {
        uiPop.Close();
        uiPop.enabled = false;
    }

    public void UserChange()
    {
        // The dropdown was built from keys 0 to n−1 in order, so an item's position is its
        // PlayerPrefs index. A name not in the list gives −1 and reads "mPassWord-1".
        int index = uiPop.items.FindIndex(p => p == userName.text);
        PasswordEne(PlayerPrefs.GetString("mPassWord" + index.ToString()));
    }

    void PasswordEne(string ccc)
    {
        // The real password is kept in the input value for login, while the label shows only a
        // mask. For example, "abc12" is displayed as "*****".
        passWord.GetComponent<UIInput>().value = ccc;

        processed = string.Empty;
        for (int i = 0, imax = ccc.Length; i < imax; i++)
        {
            processed += asterisk;
        }
        passWord.text = processed;
    }


    public void ShowTip(string str)
    {
        // Cancelling the pending close keeps the newest tip visible for a full second.
        CancelInvoke("CloseTip");
        if (tips != null)
        {
            tips.gameObject.SetActive(true);
            tips.text = str;
        }
        Invoke("CloseTip", 1);
    }

    void CloseTip()
    {
        if (tips != null)
            tips.gameObject.SetActive(false);
    }

    public void StartTimeCount() { }

    public void EndTimeCount() { }
}
