/*
 * Guest entry screen. Awake shows a prefix text followed by the first five characters of the
 * device identifier and "...". Login uses the device identifier as the user name with a null
 * password. The other buttons switch login views, and register also passes the device identifier
 * on.
 */
using UnityEngine;

public class TravelPanel : MonoBehaviour
{
    public Loginmanager loginManager;
    //账号登录
    public GameObject accountLoginBtn;
    //登录
    public GameObject loginBtn;
    //注册
    public GameObject registerBtn;
    //用户名
    public UILabel userName;


    void Awake()
    {
        UIEventListener.Get((accountLoginBtn)).onClick = ClickAccountLogin;
        UIEventListener.Get((loginBtn)).onClick = ClickLogin;
        UIEventListener.Get((registerBtn)).onClick = ClickRegister;
        userName.text = XMLManager.GetContentDSTplt(6182) + SystemInfo.deviceUniqueIdentifier.Substring(0, 5) + "...";
    }
    void ClickLogin(GameObject obj)
    {
        loginManager.SetCurrentUser(SystemInfo.deviceUniqueIdentifier, null, string.Empty);
        loginManager.SendLoginToWeb(SystemInfo.deviceUniqueIdentifier, null);
    }

    void ClickAccountLogin(GameObject obj)
    {
        loginManager.SwitchUI(LoginUI.Login);
    }

    void ClickRegister(GameObject obj)
    {
        loginManager.SwitchUI(LoginUI.Register);
        loginManager.ShowTravelInfo(SystemInfo.deviceUniqueIdentifier);
    }
    void RegisterResult(params object[] args)
	{ 	
		// While the panel is inactive, results are ignored.
		if(!this.gameObject.activeSelf)
			return;
		int result = (int)args[0];

		// Only code 5 acts: it sets login type 1, requests a TCP player login and stores travel =
		// 1 in PlayerPrefs.
		if(result == 5)
		{
			GameManager.instrance.loginType = 1;
			
			TcpSend.RequestPlayerLogin(GameManager.uInfo.playerId);
			
			PlayerPrefs.SetInt("travel", 1);
		}
	}
}
