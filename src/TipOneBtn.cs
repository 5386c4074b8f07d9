/*
 * Drives a one-button dialog shown when the server connection is lost. Each time it is enabled, it
 * picks the button's action from global flags: go back to login, exit by opening an update URL, or
 * reconnect. A reconnect reads the saved server address and asks the network layer to connect with
 * SendConnect as the callback. SendConnect sends a login request and raises pveConnect, and Update
 * finishes the reconnect on its next frame. After repeated attempts with no callback,
 * needToBackLogin is set, so the next enable offers the back-to-login action.
 */
using UnityEngine;
using System.Collections;

public class TipOneBtn : MonoBehaviour
{
    /// <summary>
    /// Set by SendConnect, consumed once by Update and cleared on every enable.
    /// </summary>
    private bool pveConnect = false;
    private UILabel Title;
    private UILabel m_btnLable;
    void Awake()
    {
        Title = transform.FindChild("Panel/Title").GetComponent<UILabel>();
        m_btnLable = transform.FindChild("Panel/Btn/label").GetComponent<UILabel>();

        // In a real-time battle, the player's control is blocked here; SendConnect turns it back
        // on.
        if (GameManager.instrance.TypeRealTimeBattle())
            BattleManager.instrance.canController = false;
    }

    void OnEnable()
    {
        pveConnect = false;
        if (GameManager.instrance.TypeRealTimeBattle())
            BattleManager.instrance.canController = false;
        // Handlers are assigned with =, so each enable replaces the handler an earlier enable set.
        if (!GameManager.needToBackLogin)
        {
            if (GameManager.noServerList)
            {
                UIEventListener.Get(transform.FindChild("Panel/Btn").gameObject).onClick = DoExit;
                m_btnLable.text = XMLManager.GetContentDSTplt(206);
                Title.text = XMLManager.GetContentDSTplt(6243);
            }
            else
            {
                UIEventListener.Get(transform.FindChild("Panel/Btn").gameObject).onClick = DoConnectAgain;
                Title.text = XMLManager.GetContentDSTplt(1244);
            }
        }
        else
        {
            UIEventListener.Get(transform.FindChild("Panel/Btn").gameObject).onClick = DoBackToLogin;
            Title.text = XMLManager.GetContentDSTplt(1245);
        }
    }

    void Update()
    {
        // Nothing is finished while a return to login is pending.
        if (GameManager.needToBackLogin) return;

        if (pveConnect)
        {
            pveConnect = false;
            GameManager.instrance.ReconectTimeCount(false);
            GameManager.instrance.WaitServier(false);
            // Only these fight types get the battle's connect check, and only when the battle is
            // past Init and no settlement UI exists yet.
            if (GameManager.enter_fight_state == FightType.WorldLevel ||
                GameManager.enter_fight_state == FightType.Mine || GameManager.enter_fight_state == FightType.Copter || GameManager.enter_fight_state == FightType.PVP)
            {
                if (null != BattleManager.instrance && BattleManager.instrance.state != BattleState.Init && null == BattleControl.instrance.m_uiSettlement)
                {
                    BattleManager.instrance.DoConnectCheckOver();
                }
            }
        }
    }

    void DoBackToLogin(GameObject go)
    {
        // The pending flag is cleared before the state check, so it is reset even when the game is
        // already at Login.
        GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);
        GameManager.needToBackLogin = false;
        if (GameManager.instrance.state == GameState.Login)
        {
            return;
        }
        Debugger.Log("返回登录","#00ff00");
        
        PoolManager.instrance.RecycleResource(gameObject);
        if(null != GameManager.instrance.m_waitObj)
        {
            PoolManager.instrance.RecycleResource(GameManager.instrance.m_waitObj, true);
            GameManager.instrance.m_waitObj = null;
        }
        GameManager.instrance.quitType = 0;
        GameManager.instrance.againLogin = true;
        // Both states are set to Hall before the jump to the Loading scene, and ResetData runs
        // after the jump request.
        GameManager.instrance.lastState = GameState.Hall;
        GameManager.instrance.state = GameState.Hall;
        GameManager.instrance.JumpScene(GameState.Loading);
        GameManager.instrance.ResetData();
        TalkingDataManager.instance.Close();
    }

    void DoExit(GameObject go)
    {
        StartCoroutine(GetUrlXml());
    }

    void DoConnectAgain(GameObject go)
    {
        GameManager.instrance.HideTip(ref GameManager.HeartBeatTip);
        // The first five attempts only raise the counter. The next one sets needToBackLogin but
        // still tries to connect. SendConnect, the connect callback, resets the counter to 0.
        if (GameManager.instrance.m_connectCount < 5)
        {
            GameManager.instrance.m_connectCount++;
        }
        else
        {
            GameManager.needToBackLogin = true;
        }
        GetService();
    }


    //获取服务器信息(IP和端口号)
    void GetService()
    {
        // The port string from PlayerPrefs must parse as an int.
        string IP = PlayerPrefs.GetString("serviceIP");
        string Port = PlayerPrefs.GetString("servicePort");
        GameManager.instrance.WaitServier(true);
        Net.instrance.SetIP(IP, int.Parse(Port), SendConnect);
        GameManager.instrance.ReconectTimeCount(true);
    }

    //再次发消息登录
    void SendConnect()
    {
        Debug.Log("SendConnect");
        GameManager.instrance.loginType = 2;
        // Requests login for the current player, resets the heartbeat counter and flags pveConnect
        // so that Update stops the wait display and the reconnect timer.
        TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
        GameManager.HeartBeatNum = 0;
        pveConnect = true;
        if (GameManager.instrance.TypeRealTimeBattle())
        {
            BattleManager.instrance.canController = true;
            // During arena playback, isShowBack is left unchanged.
            if(!GameManager.arenaData.isPlayBack)
                BattleManager.instrance.isShowBack = true;
        }
        GameManager.instrance.m_connectCount = 0;
    }

    void SetConnectNet()
    {
        Debug.Log("重连一次");
        // Runs the same reconnect path as a button click, with no sender object.
        DoConnectAgain(null);
    }

    IEnumerator GetUrlXml()
    {
        T_base_update updateXml = new T_base_update();
        string updateUrl = string.Empty;
        string xmlPath = "xml\\";
        // Uses the update table at the GetUrl mode-2 path when that file exists, otherwise loads
        // it from the GetUrl mode-1 address.
        string realPath = XMLManager.GetUrl(xmlPath + "T_base_update", 2);
        if (System.IO.File.Exists(realPath))
        {
            using (WWW www = new WWW(realPath))
            {
                yield return www;
                yield return www;
                if (www.error != null)
                {
                    Debugger.LogError("加载资源异常信息：" + www.error);
                }
                else
                {
                    updateXml.Load(www.text);
                }
            }
        }
        else
        {
            using (WWW www = new WWW(XMLManager.GetUrl("xml/T_base_update", 1)))
            {
                yield return www;
                yield return www;
                if (www.error != null)
                {
                    Debugger.LogError("加载资源异常信息：" + www.error);
                }
                else
                {
                    updateXml.Load(www.text);
                }
            }
        }

        // Reads the app's package name through an Android Java class and picks the first table
        // entry whose key appears in it. With no match, the URL that is opened stays empty.
        AndroidJavaObject jc = new AndroidJavaObject("com.garbenix.msgl.AndroidState");
        string ss = jc.Call<string>("GetPackageName");
        foreach (var item in updateXml.DataSet)
        {
            if(ss.Contains(item.Key))
            {
                updateUrl = item.Value.url;
                break;
            }
        }

        Application.OpenURL(updateUrl);
    }
}  
