/*
 * Runs the account-binding dialog, which has three sub-panels: tourist-to-account binding, phone
 * binding and identity binding. Awake caches every label, input and reward item by hierarchy path
 * and wires the buttons. ShowBind or ShowIdentity must run before the matching click handlers,
 * because they pick the active sub-panel and fill the tip labels that validation writes to. Each
 * bind handler checks its fields, shows a one-second tip on the first failure, and on success
 * sends a TcpSend request and hides the whole dialog. Only one tip coroutine runs at a time.
 */
using UnityEngine;
using System.Collections;

public class LoginBindPanel : MonoBehaviour {

    private UILabel userName;
    private UILabel password1;
    private UILabel password2;
    private UILabel phoneNum;
    private UILabel tipLab;
    private UILabel phoneBindNum;
    private UILabel travellerName;
    private UILabel identityName;
    private UILabel identityIdcard;
    private UILabel identityPhoneNum;
    private UILabel identityContent;
    private UILabel[] identityTiplab;
    private GameObject bindBtn;
    private GameObject bindPhoneBtn;
    private GameObject backBtn;
    private GameObject nextTipBtn;
    private GameObject bindType1;
    private GameObject bindType2;
    private GameObject bindIdentity;
    private GameObject bindIdentityBtn;
    private MailRewardItem item1;
    private MailRewardItem item2;
    private MailRewardItem item3;
    private MailRewardItem item4;
    private MailRewardItem identityItem1;
    private MailRewardItem identityItem2;
    private UIInput password;
    private bool isTraveller;
    /// <summary>
    /// Pattern for CheckText: one or more ASCII letters or digits, with no other characters
    /// anywhere.
    /// </summary>
    string mStr = "^[A-Za-z0-9]+$";

    void Awake()
    {
        userName = transform.FindChild("TravlerBindPanel/UserName/AccountInput").GetComponent<UILabel>();
        password1 = transform.FindChild("TravlerBindPanel/Password1/AccountInput").GetComponent<UILabel>();
        password2 = transform.FindChild("TravlerBindPanel/Password2/AccountInput").GetComponent<UILabel>();
        phoneNum = transform.FindChild("TravlerBindPanel/phone/AccountInput").GetComponent<UILabel>();
        phoneBindNum = transform.FindChild("PhoneBindPanel/phone/AccountInput").GetComponent<UILabel>();
        item1 = transform.FindChild("TravlerBindPanel/Item1").GetComponent<MailRewardItem>();
        item2 = transform.FindChild("TravlerBindPanel/Item2").GetComponent<MailRewardItem>();
        item3 = transform.FindChild("PhoneBindPanel/Item1").GetComponent<MailRewardItem>();
        item4 = transform.FindChild("PhoneBindPanel/Item2").GetComponent<MailRewardItem>();
        identityName = transform.FindChild("IdcardBindPanel/name/AccountInput").GetComponent<UILabel>();
        identityIdcard = transform.FindChild("IdcardBindPanel/id/AccountInput").GetComponent<UILabel>();
        identityPhoneNum = transform.FindChild("IdcardBindPanel/phone/AccountInput").GetComponent<UILabel>();
        identityItem1 = transform.FindChild("IdcardBindPanel/ItemLabel/Item1").GetComponent<MailRewardItem>();
        identityItem2 = transform.FindChild("IdcardBindPanel/ItemLabel/Item2").GetComponent<MailRewardItem>();
        identityTiplab = new UILabel[3];
        // The UIInput on the first password field. Validation reads its value, while the other
        // fields are read through their label text.
        password = password1.GetComponent<UIInput>();
        bindBtn = transform.FindChild("TravlerBindPanel/bind").gameObject;
        bindPhoneBtn = transform.FindChild("PhoneBindPanel/bind").gameObject;
        backBtn = transform.FindChild("TravlerBindPanel/ColoseNotice").gameObject;
        bindType1 = transform.FindChild("TravlerBindPanel").gameObject;
        bindType2 = transform.FindChild("PhoneBindPanel").gameObject;
        bindIdentity = transform.FindChild("IdcardBindPanel").gameObject;
        bindIdentityBtn = transform.FindChild("IdcardBindPanel/bind").gameObject;
        
        UIEventListener.Get(bindBtn).onClick = ClickBind;
        UIEventListener.Get(bindIdentityBtn).onClick = ClickBindIdentity;
        UIEventListener.Get(bindPhoneBtn).onClick = ClickBindPhone;
        UIEventListener.Get(backBtn).onClick = ClickClose;
        UIEventListener.Get(transform.FindChild("PhoneBindPanel/ColoseNotice").gameObject).onClick = ClickClose;
        UIEventListener.Get(transform.FindChild("IdcardBindPanel/ColoseNotice").gameObject).onClick = ClickClose;
    }

    public void ShowBind()
    {
        // The tourist-binding panel opens when isTourist is 0; any other value opens the
        // phone-binding panel.
        isTraveller = GameManager.uInfo.isTourist == 0;
        if (isTraveller)
        {
            bindType1.SetActive(true);
            item1.Init(20000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[0], RewardType.Diamond);
            item2.Init(10000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[1], RewardType.Gold);
            // tipLab is reassigned here to the open panel's Tip label, so ShowTip only works after
            // ShowBind has run.
            tipLab = transform.FindChild("TravlerBindPanel/Tip").GetComponent<UILabel>();
            tipLab.gameObject.SetActive(false);
            travellerName = transform.FindChild("TravlerBindPanel/name").GetComponent<UILabel>();
            // Reads the most recently saved account, using the same index scheme as LoginPanel.
            // For example, accountNum 3 reads "mUserName2".
            travellerName.text = PlayerPrefs.GetString("mUserName" + (PlayerPrefs.GetInt("accountNum") - 1));
        }
        else
        {
            bindType2.SetActive(true);
            item3.Init(20000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[0], RewardType.Diamond);
            item4.Init(10000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[1], RewardType.Gold);
            tipLab = transform.FindChild("PhoneBindPanel/Tip").GetComponent<UILabel>();
            tipLab.gameObject.SetActive(false);
            travellerName = transform.FindChild("PhoneBindPanel/name").GetComponent<UILabel>();
            travellerName.text = PlayerPrefs.GetString("mUserName" + (PlayerPrefs.GetInt("accountNum") - 1));
        }
    }

    public void ShowIdentity()
    {
        bindIdentity.SetActive(true);
        identityItem1.Init(20000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[0], RewardType.Diamond);
        identityItem2.Init(10000, XMLManager.GetBaseConfigDSTplt("bingPhoneAward").config_value[1], RewardType.Gold);
        // Fills the three identity tip slots. Until ShowIdentity runs, the array allocated in
        // Awake holds only nulls, and ClickBindIdentity would pass a null label.
        for (int i = 0; i < 3; i++)
        {
            identityTiplab[i] = transform.FindChild("IdcardBindPanel/Tip"+i).GetComponent<UILabel>();
            identityTiplab[i].gameObject.SetActive(false);
        }
        identityContent = transform.FindChild("IdcardBindPanel/contentLabel").GetComponent<UILabel>();
    }

    void ClickClose(GameObject obj)
    {
        // Hides the dialog and the hall mask first, then asks the hall to open its follow-up
        // panels.
        gameObject.SetActive(false);
        UIManager.instance.hallView.CloseMask();

        HallView.instance.OpenEvaluatePanel();
        HallView.instance.OpenSurprisePanel();
    }

    void ClickBindIdentity(GameObject go)
    {
        string name = XMLManager.GetContentDSTplt(6516);
        string id = XMLManager.GetContentDSTplt(6517);
        // A field is rejected while its label text equals the configured content entry (6516 for
        // the name, 6517 for the ID). When both match, a single tip goes to the first tip label.
        if (identityName.text == name && identityIdcard.text == id)
        {
            Debug.Log("输入不能为空");
            ShowIdentityTip(XMLManager.GetContentDSTplt(6521), identityTiplab[0]);
            return;
        }
        
        if (identityName.text == name)
        {
            Debug.Log("真实姓名输入");
            ShowIdentityTip(XMLManager.GetContentDSTplt(6522),identityTiplab[0]);
            return;
        }

        if (identityIdcard.text == id)
        {
            Debug.Log("身份证号");
            ShowIdentityTip(XMLManager.GetContentDSTplt(6523), identityTiplab[1]);

            return;
        }
        int phone = 0;
        
        int.TryParse(identityPhoneNum.text, out phone);
        // Sends the identity fields, the tourist flag and the player's name, then closes the
        // dialog without waiting for a reply.
        TcpSend.ReqBindIdentity(GameManager.uInfo.isTourist, identityName.text, identityIdcard.text, identityPhoneNum.text, GameManager.uInfo.name);
        gameObject.SetActive(false);
        UIManager.instance.hallView.CloseMask();
    }
  
    void ClickBind(GameObject obj)
    {
        // Empty checks read password.value for the first password but the label text for the
        // second.
        if (userName.text == string.Empty || password.value == string.Empty || password2.text == string.Empty || phoneNum.text == string.Empty)
        {
            Debug.Log("输入不能为空");
            ShowTip(XMLManager.GetContentDSTplt(6149));
            return;
        }
        if (CheckText(userName.text) == false)
        {
            Debug.Log("游戏账号输入有误");
            ShowTip(XMLManager.GetContentDSTplt(6150));
            return;
        }
        if (CheckText(password.value) == false)
        {
            Debug.Log("密码输入有误");
            ShowTip(XMLManager.GetContentDSTplt(6151));
            return;
        }
        // CheckPasswordSame shows its own tip (6156) on a mismatch. The ShowTip below restarts the
        // coroutine, so tip 6152 is the one that stays on screen.
        if (CheckPasswordSame() == false)
        {
            Debug.Log("请输入相同的密码");
            ShowTip(XMLManager.GetContentDSTplt(6152));
            return;
        }
        if (CheckPhone(phoneNum.text) == false)
        {
            Debug.Log("请输入正确的电话号码");
            ShowTip(XMLManager.GetContentDSTplt(6153));
            return;
        }
        long phone = 0;
        // Parsing normalises the number: "0123" becomes 123 and is sent as "123". Text that
        // doesn't parse leaves 0, which is sent as an empty string.
        long.TryParse(phoneNum.text, out phone);
        // Mode 0 binds the entered account name and password to the current session.
        TcpSend.RequestBindPhone(0, phone==0?string.Empty:phone.ToString(), userName.text, password2.text);
        gameObject.SetActive(false);
        UIManager.instance.hallView.CloseMask();
        
    }

    void ClickBindPhone(GameObject obj)
    {
        if (CheckPhone(phoneBindNum.text) == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(6154));
            Debug.Log("请输入正确的电话号码");
            return;
        }
        // Mode 1 reuses the credentials of the most recently saved account (accountNum − 1) rather
        // than any typed values.
        int index = PlayerPrefs.GetInt("accountNum") - 1;
        TcpSend.RequestBindPhone(1, phoneBindNum.text, PlayerPrefs.GetString("mUserName" + index), PlayerPrefs.GetString("mPassWord" + index));
        gameObject.SetActive(false);

        UIManager.instance.hallView.CloseMask();


    }

    void ClickNextTip(GameObject obj)
    {
    }

    /// <summary>
    /// The SubmitPassWord methods validate one field each as it is submitted, instead of waiting
    /// for the bind button.
    /// </summary>
    public void SubmitPassWord1()
    {
        if (CheckText(userName.text) == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(1041));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(1041));
        }
    }
    public void SubmitPassWord2()
    {
        if (CheckText(password.value) == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(1042));
        }
    }
    public void SubmitPassWord3()
    {
        if (CheckText(password2.text) == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(1042));
            return;
        }
        // Compares the two password labels' text, whereas ClickBind compares the input values
        // through CheckPasswordSame.
        if (password1.text != password2.text)
        {
            ShowTip(XMLManager.GetContentDSTplt(1043));
        }
    }
    public void SubmitPhone()
    {
    }

    bool CheckChinese(string str)
    {
        return System.Text.RegularExpressions.Regex.IsMatch(str, "[\\u4e00-\\u9fbb]+{1}quot;");
    }

    bool CheckText(string str)
    {
        bool b;
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(mStr);
        // Accepts only 6 to 10 letters or digits. "abc123" passes, "abc12" is too short, and
        // "abc_12" fails the pattern.
        b = ((reg.IsMatch(str) && str.Length <= 10) && str.Length >= 6) ? true : false;
        return b;
    }

    bool CheckUsername()
    {
        bool istrue = userName.text.Length < 14 ? true : false;
        if (istrue == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(6240));
            ShowTipInFragment(userName, XMLManager.GetContentDSTplt(6155));
        }
        return istrue;
    }

    bool CheckPhone(string inputPhone)
    {
        return true;
    }

    bool CheckPasswordSame()
    {
        // Compares the raw input values of both password fields, so a mismatch is detected even
        // when the labels show masked text.
        bool isTrue = password.value == password2.GetComponent<UIInput>().value ? true : false;
        if (isTrue == false)
        {
            ShowTip(XMLManager.GetContentDSTplt(6156));
        }
        return isTrue;
    }

    void ShowTip(string str) 
    {
        // Coroutines can't start on an inactive GameObject, so tips are dropped while the dialog
        // is hidden.
        if (gameObject.activeSelf)
        {
            // Stopping first means a new tip restarts the one-second timer instead of being hidden
            // early by an older countdown.
            StopAllCoroutines();
            StartCoroutine(TipWarning(str, tipLab));
        }
    }

    void ShowIdentityTip(string str,UILabel label)
    {
        if (gameObject.activeSelf)
        {
            StopAllCoroutines();
            StartCoroutine(TipWarning(str, label));
        }
    }

    /// <summary>
    /// Shows the label, polls Time.time at each frame end until one second has passed, then hides
    /// the label. The wait is therefore about one second of scaled game time.
    /// </summary>
    IEnumerator TipWarning(string str, UILabel label)
    {
        float startTime = Time.time;
        label.text = str;
        label.gameObject.SetActive(true);
        while (Time.time - startTime < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        label.gameObject.SetActive(false);
        yield return null;
    }

    void ShowTipInFragment(UILabel tLabel, string tTip) 
    {
    }


}
