/*
 * Account registration form on the login screen. Start subscribes result handlers to NotifyManager
 * events and hooks the register and back buttons. ClickRegister checks the name length, the
 * password match and the password format in that order. It then either posts a web registration
 * or, in traveller mode set by SetTravellerRegister, binds the device identifier to the new
 * account. The result handlers turn numeric codes into text tips, or save the credentials through
 * loginManager. ShowTip shows each tip for one second, and a newer tip cuts off the older one.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class RegisterPanel : MonoBehaviour
{
    public Loginmanager loginManager;
    //用户名
    public UILabel userName;
    //密码1
    public UILabel password1;
    //密码2
    public UILabel password2;
    //提示
    public UILabel tip;
    //注册按钮
    public GameObject registerBtn;
	//返回按钮
	public GameObject backBtn;
	
	/// <summary>
	/// Set by SetTravellerRegister, which makes ClickRegister bind instead of register. Cleared by
	/// BackToLogin.
	/// </summary>
	private bool isTraveller;

    /// <summary>
    /// The password1 input: its value is the password that is sent and saved.
    /// </summary>
    private UIInput password;
    /// <summary>
    /// One or more ASCII letters or digits. Length is checked separately.
    /// </summary>
    string mStr = "^[A-Za-z0-9]+$";


    void Start()
    {
        this.password = password1.GetComponent<UIInput>();
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_LoginResult), RegisterResult);
        UIEventListener.Get((registerBtn)).onClick = ClickRegister;
        UIEventListener.Get((backBtn)).onClick = BackToLogin;

        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RegisterTip), WebRegisterResult);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_BindTip), WebBindResult);
    }
    void OnEnable()
    {
        // Each time the panel opens, the labels are refilled with configured text and the inputs
        // are cleared, so a reopened form starts empty.
        userName.text = XMLManager.GetContentDSTplt(1027);
        password1.text = XMLManager.GetContentDSTplt(1028);
        password2.text = XMLManager.GetContentDSTplt(1029);

        userName.GetComponent<UIInput>().value = null;
        userName.GetComponent<UIInput>().savedAs = userName.text;

        password1.GetComponent<UIInput>().savedAs = password1.text;
        password1.GetComponent<UIInput>().value = null;
        password2.GetComponent<UIInput>().savedAs = password2.text;
        password2.GetComponent<UIInput>().value = null;
    }

    /// <summary>
    /// 网页注册结果
    /// </summary>
    void WebRegisterResult(params object[] args)
    {
        // args[0] must be a boxed int, or the cast throws InvalidCastException.
        int result = (int)args[0];
        switch (result)
        {
            case 0:
                {
                    ShowTip(XMLManager.GetContentDSTplt(1030));
                    break;
                }
            case 1:
                {
                    // On success, the label's name and the input's password are saved and the view
                    // returns to login. Codes outside 0 to 4 do nothing.
                    loginManager.SaveUserInfo(userName.text, password.value);
                    loginManager.SetCurrentUser(userName.text, password.value, string.Empty);

                    loginManager.SwitchUI(LoginUI.Login);
                    break;
                }
            case 2:
                {
                    ShowTip(XMLManager.GetContentDSTplt(1031));
                    break;
                }
            case 3:
                {
                    ShowTip(XMLManager.GetContentDSTplt(1032));
                    break;
                }
            case 4:
                {
                    ShowTip(XMLManager.GetContentDSTplt(1033));
                    break;
                }
        }
    }

    /// <summary>
    /// web绑定结果
    /// </summary>
    void WebBindResult(params object[] args)
    {
        int result = (int)args[0];
        switch (result)
        {
            case 0://绑定
                {
                    ShowTip(XMLManager.GetContentDSTplt(1034));
                    break;
                }
            case 1://绑定成功
                {
                    loginManager.SaveUserInfo(userName.text, password.value);
                    loginManager.SetCurrentUser(userName.text, password.value, string.Empty);
                    // A successful bind clears the traveller flag in loginManager but leaves this
                    // panel open and isTraveller set.
                    loginManager.ResetTravellFlag(false);
                    break;
                }
            case 2://该账号已被注册
                {
                    ShowTip(XMLManager.GetContentDSTplt(1035));
                    break;
                }
            case 3://用户名和密码不符合要求
                {
                    ShowTip(XMLManager.GetContentDSTplt(1032));
                    break;
                }
            case 4:
                {
                    ShowTip(XMLManager.GetContentDSTplt(1036));
                    break;
                }
            case 5://该渠道已被绑定，不能使用多账号
                {
                    ShowTip(XMLManager.GetContentDSTplt(1037));
                    break;
                }
            case 6://绑定用户名密码出错，绑定失败
                {
                    ShowTip(XMLManager.GetContentDSTplt(1038));
                    break;
                }
        }
	}
	
	/// <summary>
	/// 游戏注册
	/// </summary>
	void RegisterResult(params object[] args)
	{ 	
		// While the panel is inactive, login results are ignored, so this form's fields are never
		// saved then.
		if(!this.gameObject.activeSelf)
			return;
		
		int result = (int)args[0];
		switch(result)
		{
       		// Only code 3 saves the credentials. Codes other than 3, 4, 6, 7 and 8 are ignored.
       		case 3:
		        {
		            loginManager.SaveUserInfo(userName.text, password.value);
                    loginManager.SetCurrentUser(userName.text, password.value, string.Empty);
		            break;
		        }
		    case 4:
			    {
			        ShowTip(XMLManager.GetContentDSTplt(1030));
			        break;
			    }
			case 6:
				{
					ShowTip(XMLManager.GetContentDSTplt(1031));
					break;
				}
			case 7:
				{
					ShowTip(XMLManager.GetContentDSTplt(1032));
					break;
				}
			case 8:
				{
					ShowTip(XMLManager.GetContentDSTplt(1039));
					break;
				}
		}
		

	}


	void BackToLogin(GameObject obj)
    {
		isTraveller = false;
		loginManager.SwitchUI(LoginUI.Login);
	}
	
    void ClickRegister(GameObject obj)
    {
		// && stops at the first failed check, so only one tip shows. For example, a 3-letter name
		// fails CheckUsername and the password checks never run.
		bool result = CheckUsername() && CheckPasswordSame() && CheckPassword(password.value);
        
		if (result)
	        {
				if(!isTraveller)
				{
					WWWForm form = new WWWForm();
		            form.AddField("username", userName.text);
		            form.AddField("password", password.value);
		            loginManager.SendRegisterToWeb(form);
				}
				else
				{
					// Traveller mode binds the device's unique identifier to the typed account
					// instead of creating a new account.
					loginManager.SendBindToWeb(SystemInfo.deviceUniqueIdentifier, userName.text, password.value);
				}

	        }
	}
    //提交密码检查1
    public void SubmitPassWord1()
    {
        // The name must be 6 to 14 letters or digits, checked with the same rule as passwords.
        if (!CheckText(userName.text))
        {
            ShowTip(XMLManager.GetContentDSTplt(1041));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(1041));


        }
        else
        {
            RevertFragment(userName);
        }
    }
    //提交密码检查2
    public void SubmitPassWord2()
    {
        if (!CheckPassword(password.value))
        {
            ShowTip(XMLManager.GetContentDSTplt(1042));
            ShowTipInFragment(password1, XMLManager.GetContentDSTplt(1042));

        }
        else
        {
            RevertFragment(password1);
        }
    }

    //提交密码检查3
    public void SubmitPassWord3()
    {
        // This compares the label texts, not the input values.
        if (!CheckPassword(password2.text))
        {
            ShowTip(XMLManager.GetContentDSTplt(1042));
            ShowTipInFragment(password2, XMLManager.GetContentDSTplt(1042));
        }
        else if (password1.text != password2.text)
        {
            ShowTip(XMLManager.GetContentDSTplt(1043));
            ShowTipInFragment(password2, XMLManager.GetContentDSTplt(1043));
        }
        else
        {
            RevertFragment(password2);
        }
    }
    //是否符合规范
    bool CheckText(string str)
    {
        bool result;
        Regex r = new Regex(mStr);
        // Both length limits are inclusive. "abc123" (6 characters) passes, "abc_12" fails the
        // pattern, and a 15-character string fails on length.
        result = r.IsMatch(str) && str.Length <= 14 && str.Length >= 6 ? true : false;
        return result;
    }
    /// <summary>
    /// 检查密码格式
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    bool CheckPassword(string str)
    {
        bool result;
        Regex r = new Regex(mStr);
        // Same rule as CheckText, but a failure also shows a tip.
        result = r.IsMatch(str) && str.Length <= 14 && str.Length >= 6 ? true : false;
        if (result == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(1674));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(1674));
        }
        return result;
    }

    bool CheckUsername()
    {
        bool result;
        // Only the length is checked here, 6 to 14 inclusive. The character set is not checked on
        // the register path.
        result = userName.text.Length <= 14 && userName.text.Length >= 6 ? true : false;
        if (result == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(6175));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(6176));
        }
        return result;
    }

    bool CheckPasswordSame()
    {
        bool result;
        // String == compares by value, so two null inputs also count as equal.
        result = password.value == password2.GetComponent<UIInput>().value ? true : false;
        if (result == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(6177));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(6178));
        }
        return result;
    }
    void ShowTipInFragment(UILabel tLabel, string tTip)
    {
    }
    void RevertFragment(UILabel tLabel)
    {

        // Sets the label colour back to white.
        tLabel.color = Color.white;
    }




	

    void ShowTip(string str)
    {
        if (this.gameObject.activeSelf)
        {
            // Stops every coroutine on this component, so a running tip and its timer are replaced
            // and the one-second count starts over.
            this.StopAllCoroutines();
            StartCoroutine(TipWarning(str));
        }
    }

    IEnumerator TipWarning(string str)
    {
        float startTime = Time.time;
        tip.text = str;
        tip.gameObject.SetActive(true);
        // Time.time is scaled by timeScale, so with a timeScale of 0 the tip stays up.
        while ((Time.time - startTime) < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        tip.gameObject.SetActive(false);
        yield return null;
    }



	public void ShowTravelName( string mUserName )
    {
    }
	
	public void SetTravellerRegister()
	{
		// Sets traveller mode both here and in loginManager.
		isTraveller = true;
		loginManager.ResetTravellFlag(true);
	}
	
	void BindUserResult(params object[] args)
	{
		// Codes 0 to 5 each have their own handling, and any other code shows a fallback tip. Only
		// code 0 saves the credentials, returns to login and clears the traveller flag.
		int result = (int)args[0];
		
		switch(result)
		{
			case 0:
				{
					loginManager.SaveUserInfo(userName.text, password.value);
					loginManager.SetCurrentUser(userName.text, password.value, string.Empty);
					loginManager.SwitchUI(LoginUI.Login);
					isTraveller = false;
					break;
				}
			case 1://用户名已存在
				{
					ShowTip(XMLManager.GetContentDSTplt(1044));
					break;
				}
			case 2:
				{
					ShowTip(XMLManager.GetContentDSTplt(1037));
					break;
				}
			case 3:
				{
					ShowTip(XMLManager.GetContentDSTplt(1038));
					break;
				}
			case 4:
				{
					ShowTip(XMLManager.GetContentDSTplt(1035));
					break;
				}
			case 5:
				{
					ShowTip(XMLManager.GetContentDSTplt(1045));
					break;
				}
			default:
				{
					ShowTip(XMLManager.GetContentDSTplt(1046));
					break;
				}
		}
		
	}
}
