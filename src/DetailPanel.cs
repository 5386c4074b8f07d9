/*
 * Account detail panel: it shows level, VIP, experience, ID, name, head icon, energy recovery
 * timers, sound and music switches and the version, and it hosts a redeem-code popup, account
 * binding and return to login. Awake caches child widgets and wires every click. OnEnable lays out
 * the bottom buttons for the current site and account state and subscribes to name, icon, gift and
 * energy-time notifications; OnDisable removes the same four handlers, so results only reach the
 * panel while it is visible. InitPage fills the labels and calls UpdateTime, which the energy-time
 * notification also calls later.
 */
using UnityEngine;
using System;

public class DetailPanel : View
{
    /// <summary>
    /// 359999 seconds equals 99*3600 + 59*60 + 59, the largest total that fits "99:59:59"; longer
    /// totals are clamped to that text.
    /// </summary>
    private const int MAX_SECONDS = 359999;
    //等级 
    private UILabel m_lv;
    //VIP 等级
    private UILabel m_vipLv;
    //经验量
    private UILabel m_exp;
    //ID
    private UILabel m_id;
    //昵称
    private UILabel m_name;
    //经验条
    private UISlider m_expSlider;
    //头像
    private UISprite m_icon;

    private UILabel m_recoveryTimeLab;

    private UILabel m_totalRecoveryTimeLab;

    private UIInput m_giftNumLab;

	/// <summary>
	/// UpdateTime uses this both to decide whether energy is full and to count how many points are
	/// still missing.
	/// </summary>
	private int m_maxEnergy;
    //音效
    private UISprite m_soundSpr;
    //音乐
    private UISprite m_musicSpr;
    //版本号
    private UILabel m_versionLab;
    //兑换礼品
    private GameObject m_giftObj;

    /// <summary>
    /// The bottom buttons whose visibility and positions OnEnable rearranges each time the panel is
    /// shown.
    /// </summary>
    GameObject SettingBtn;
    GameObject EnterCodeBtn;

	GameObject BindBtn;
	UILabel BindLabel;

	void Awake()
	{
        m_lv = transform.FindChild("AccountLv").GetComponent<UILabel>();
        m_vipLv = transform.FindChild("VipLv").GetComponent<UILabel>();
        m_exp = transform.FindChild("AccountExp").GetComponent<UILabel>();
        m_id = transform.FindChild("ID").GetComponent<UILabel>();
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_expSlider = transform.FindChild("ExpSlider").GetComponent<UISlider>();
        m_recoveryTimeLab = transform.FindChild("NextRecoveryTime").GetComponent<UILabel>();
        m_totalRecoveryTimeLab = transform.FindChild("AllRecoveryTime").GetComponent<UILabel>();
        m_giftObj = transform.FindChild("Gift").gameObject;
        m_soundSpr = transform.FindChild("SoundBtn").GetComponent<UISprite>();
        m_musicSpr = transform.FindChild("MusicBtn").GetComponent<UISprite>();
        m_versionLab = transform.FindChild("Version").GetComponent<UILabel>();
        m_giftNumLab = m_giftObj.transform.FindChild("InputNum").GetComponent<UIInput>();

		SettingBtn = transform.FindChild("SettingBtn").gameObject;
		EnterCodeBtn = transform.FindChild("EnterCodeBtn").gameObject;
		BindBtn = transform.FindChild("BindAccountBtn").gameObject;
		BindLabel = BindBtn.transform.FindChild("Label").GetComponent<UILabel>();
		// The bind button caption is picked by the openPrevent flag from one of two content
		// entries, once at Awake.
		BindLabel.text = GameManager.uInfo.openPrevent ? XMLManager.GetContentDSTplt(6513) : XMLManager.GetContentDSTplt(5202);

        UIEventListener.Get(SettingBtn).onClick = DoBackLogin;
        UIEventListener.Get(EnterCodeBtn).onClick = DoCode;
		UIEventListener.Get(BindBtn).onClick = DoBindAccount;

        UIEventListener.Get(m_giftObj.transform.FindChild("SureBtn").gameObject).onClick = DoGetGift;
        UIEventListener.Get(m_giftObj.transform.FindChild("CloseBtn").gameObject).onClick = DoCloseGift;
        UIEventListener.Get(m_name.transform.FindChild("Bg").gameObject).onClick = ClickChangeName;
        UIEventListener.Get(m_icon.gameObject).onClick = ClickChangeHead;
        UIEventListener.Get(m_soundSpr.transform.FindChild("Bg").gameObject).onClick = DoSetSound;
        UIEventListener.Get(m_musicSpr.transform.FindChild("Bg").gameObject).onClick = DoSetMuisc;

        // Max energy is taken for the level at Awake and refreshed for the current level on each
        // time update.
        m_maxEnergy = XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy;
	}

    /// <summary>
    /// Layout runs on every enable, so flag changes made while the panel was hidden take effect on
    /// the next show.
    /// </summary>
    void OnEnable()
    {
        // 小白模式不显示兑换码
        if (GameManager.instrance.selectSiteId == 999)
        {
            EnterCodeBtn.SetActive(false);

            // The bind button is shown when either isTourist or bingPhone is 0; only when both are
            // nonzero is it hidden.
            if (GameManager.uInfo.isTourist == 0 || GameManager.uInfo.bingPhone == 0)
            {
                SettingBtn.transform.localPosition = new Vector3(215.8f, -386.4f, 0f);
                BindBtn.transform.localPosition = new Vector3(-104.9f, -386.4f, 0f);
                BindBtn.SetActive(true);
            }
            else
            {
                BindBtn.SetActive(false);
                // Only x is changed here; y and z keep their current values, unlike the other
                // branches, which set the whole position.
                SettingBtn.transform.gameObject.transform.localPosition = new Vector3(65f, SettingBtn.transform.localPosition.y, SettingBtn.transform.localPosition.z); 
            }
        }
        else if (GameManager.uInfo.isTourist == 0 || GameManager.uInfo.bingPhone == 0)
        {
            // With all three buttons visible they are spread across the row at the same y of
            // -386.4.
            SettingBtn.transform.localPosition = new Vector3(308.1f, -386.4f, 0f);
            EnterCodeBtn.transform.localPosition = new Vector3(-206.4f, -386.4f, 0f);
            BindBtn.transform.localPosition = new Vector3(51f, -386.4f, 0f);
            BindBtn.SetActive(true);
            EnterCodeBtn.SetActive(true);
        }
        else
        {
            BindBtn.SetActive(false);
            EnterCodeBtn.SetActive(true);
            SettingBtn.transform.localPosition = new Vector3(215.8f, -386.4f, 0f);
            EnterCodeBtn.transform.localPosition = new Vector3(-104.9f, -386.4f, 0f);
        }

        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateHeadName.ToString(), UpdateName);
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateHeadIcon.ToString(), UpdateHeadIcon);
        NotifyManager.AddEventHandle(FunctionAction.Action_GetGift.ToString(), GetGiftResult);
        // Each AddEventHandle here must stay paired with a RemoveEventHandle in OnDisable, or
        // handlers would run on a hidden panel.
        NotifyManager.AddEventHandle(FunctionAction.Action_UpdateEnergyTime.ToString(), UpdateTime);
    }

	public override void InitPage()
	{
        //更新UI界面
        m_name.text = GameManager.uInfo.name;
        m_icon.spriteName = GameManager.uInfo.headIcon;
        m_id.text = GameManager.uInfo.uuID.ToString();
        m_vipLv.text = GameManager.uInfo.vipLv.ToString();
        m_lv.text = GameManager.uInfo.level.ToString();
        m_exp.text = GameManager.uInfo.exp + "/" + XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_need_exp;
		// The cast to float avoids integer division; for example, 50 exp out of 200 needed gives
		// 0.25 rather than 0.
		m_expSlider.value = (float)(GameManager.uInfo.exp) / XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_need_exp;
        UpdateTime();

		// The sprite is the "off" marker, so it is enabled when the sound is off; DoSetSound keeps
		// the same inverse mapping.
		m_soundSpr.enabled = GameManager.instrance.isOpenSound ? false : true;
		m_musicSpr.enabled = GameManager.instrance.isOpenMusic ? false : true;
        m_versionLab.text = HUDFPSGUI.instance.strReadyVersion;
    }

    void UpdateTime(params object[] args)
    {
		// The energy-time notification can call this at any moment, so it does nothing while the
		// panel is inactive.
		if (gameObject.activeSelf) 
		{
			m_maxEnergy = XMLManager.GetBaseHeroexpDSTplt(GameManager.uInfo.level).player_max_energy;
			//策划需求，体力满的时候，恢复时间就是00:00
			if(GameManager.uInfo.enargy>=m_maxEnergy || 0>GameManager.uInfo.enargyTime)
			{
                m_recoveryTimeLab.text = "(00:00)";
			}
			else
			{
				m_recoveryTimeLab.text = "("+MyTool.TimeFormat(GameManager.uInfo.enargyTime, 2)+")";
			}

			// Total time is the wait for the next point plus one full interval for each further
			// missing point; for example, max 100, energy 97, 120 s left and a 300 s interval give
			// 120 + 2*300 = 720 s.
			int totalSec = GameManager.uInfo.enargyTime + (m_maxEnergy - GameManager.uInfo.enargy - 1) * GlobelManager.MAX_PLAYER_ENARGY_TIME;

			if(totalSec > MAX_SECONDS )
			{
                m_totalRecoveryTimeLab.text = "(99:59:59)";
			}
			else if(totalSec <= 0)
			{
                m_totalRecoveryTimeLab.text = "(00:00:00)";
			}
			else
			{
                m_totalRecoveryTimeLab.text = "(" + MyTool.TimeFormat(totalSec, 3) + ")";
			}
		}
    }
    /// <summary>
    /// 打开礼包领取
    /// </summary>
    /// <param name="go"></param>
    private void DoCode(GameObject go)
    {
        Debugger.Log("打开礼包领取界面", "#00ff00");
        m_giftObj.SetActive(true);
        m_giftObj.GetComponent<TweenScale>().ResetToBeginning();
        m_giftObj.GetComponent<TweenScale>().PlayForward();
    }

	/// <summary>
	/// Clears hasShowBind, asks the hall view to open the bind-account screen, then hides this
	/// panel before restarting the bind button's scale tween.
	/// </summary>
	public void DoBindAccount(GameObject go)
	{
		Debugger.Log("绑定账户","#00ff00");
		GameManager.instrance.hasShowBind = false;

		UIManager.instance.hallView.OpenBingAccount ();

		gameObject.SetActive (false);
		if (BindBtn == null)
		{
			return;
		}
		BindBtn.SetActive (true);

		BindBtn.GetComponent<TweenScale>().ResetToBeginning();
		BindBtn.GetComponent<TweenScale>().PlayForward();
	}

    /// <summary>
    /// 获取礼包码
    /// </summary>
    /// <param name="obj"></param>
    private void DoGetGift(GameObject obj)
    {
        Debugger.Log("发送激活码", "#00ff00");
        // Empty input only shows a hint; otherwise the code is sent, and the reply comes back
        // through the Action_GetGift notification to GetGiftResult.
        if (string.IsNullOrEmpty(m_giftNumLab.value))
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1074));
        }
        else
            TcpSend.ReqGameRedeemCode(m_giftNumLab.value);
    }

    /// <summary>
    /// 领取结果
    /// </summary>
    /// <param name="args"></param>
    private void GetGiftResult(params object[] args)
    {
        // The first argument must be an int; only 1 closes the popup, and any other code leaves it
        // open with the typed code still in place.
        int code = (int)args[0];
        if (code == 1)
        {
            m_giftObj.SetActive(false);
        }
    }

    private void DoCloseGift(GameObject obj)
    {
        m_giftObj.SetActive(false);
        // Closing by hand clears the input, while the success path in GetGiftResult only hides the
        // popup.
        m_giftNumLab.value = string.Empty;
    }

    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="obj"></param>
    private void ClickChangeName(GameObject obj)
    {
        // The change-name panel is loaded under this transform on the UI layer; the new name
        // returns through Action_UpdateHeadName to UpdateName.
        PoolManager.instrance.GetResource("UI_ChangeNamePanel", transform, LayerMask.NameToLayer("UI"));
    }

    /// <summary>
    /// 修改头像
    /// </summary>
    /// <param name="obj"></param>
    private void ClickChangeHead(GameObject obj)
    {
        PoolManager.instrance.GetResource("UI_changeHeacIcon", transform, LayerMask.NameToLayer("UI"));
    }

    /// <summary>
    /// 更新昵称
    /// </summary>
    private void UpdateName(params object[] args)
    {
        // Expects at least one argument; its string form becomes the shown name, and user info is
        // not changed here.
        string finalName = args[0].ToString();
        m_name.text = finalName;
    }

    /// <summary>
    /// 修改头像
    /// </summary>
    private void UpdateHeadIcon(params object[] args)
    {
        // Code 1 means the icon change succeeded: the name selected in UIManager is copied to both
        // the sprite and the stored user info.
        int code = (int)args[0];
        if (code == 1)
        {
            m_icon.spriteName = UIManager.instance.selectHeadIconName;
            GameManager.uInfo.headIcon = UIManager.instance.selectHeadIconName;
            //通知城镇界面玩家头像变化
            HallView.instance.UpdateName();
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1073));
        }
        else
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(846));
        }
    }

    void OnDisable()
    {
        // Reverses the flag ContinuousChangePanel clears and removes the four handlers added in
        // OnEnable.
        HallView.instance.isInCityView = true;
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateHeadName.ToString(), UpdateName);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateHeadIcon.ToString(), UpdateHeadIcon);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_GetGift.ToString(), GetGiftResult);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_UpdateEnergyTime.ToString(), UpdateTime);
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    /// <param name="obj"></param>
    private void DoSetSound(GameObject obj)
    {
        Debugger.Log("音效开关", "#00ff00");

        // The setting is saved under its PlayerPrefs key as 0 for off and 1 for on.
        GameManager.instrance.isOpenSound = !GameManager.instrance.isOpenSound;
        if (!GameManager.instrance.isOpenSound)
        {
            PlayerPrefs.SetInt("SoundIsOpen", 0);
            m_soundSpr.enabled = true;
        }
        else
        {
            PlayerPrefs.SetInt("SoundIsOpen", 1);
            m_soundSpr.enabled = false;
        }
    }

    /// <summary>
    /// 设置音乐
    /// </summary>
    /// <param name="obj"></param>
    private void DoSetMuisc(GameObject obj)
    {
        Debugger.Log("音乐开关", "#00ff00");

        GameManager.instrance.isOpenMusic = !GameManager.instrance.isOpenMusic;
        // Unlike sound, the music switch also stops or starts the shared audio source right away.
        if (!GameManager.instrance.isOpenMusic)
        {
            GameManager.instrance.audioSource.Stop();
            PlayerPrefs.SetInt("MusicIsOpen", 0);
            m_musicSpr.enabled = true;
        }
        else
        {
            GameManager.instrance.audioSource.Play();
            PlayerPrefs.SetInt("MusicIsOpen", 1);
            m_musicSpr.enabled = false;
        }
    }

    /// <summary>
    /// 公告
    /// </summary>
    /// <param name="obj"></param>
    private void DoShowNotice(GameObject obj)
    {
        Debugger.Log("打开公告", "#00ff00");
    }

    /// <summary>
    /// Works in two stages: for every channel except the one checked first, it reports an exit, may
    /// reset the guide flag, jumps to the loading scene, marks a re-login and resets data. It then
    /// sends a logout or switch-user message to the SDK for specific channels; some channels send
    /// nothing.
    /// </summary>
    private void DoBackLogin(GameObject go)
    {
        if (GameManager.instrance.channelNumber != ChannelType.songshu_yinhu)
        {
            Debugger.Log("返回登录", "#00ff00");

            if (TalkingDataManager.instance != null)
            {
                TalkingDataManager.instance.Close();
            }

            // The guide's close flag is cleared only when pathIndex is not 16 and the IfCloseGuid
            // pref is 0.
            if (GuideManager.instance.pathIndex != 16 && PlayerPrefs.GetInt("IfCloseGuid") == 0)
            {
                GuideManager.instance.CloseGuide = false;
            }
            GameManager.instrance.JumpScene(GameState.Loading);
            GameManager.instrance.againLogin = true;
            GameManager.instrance.ResetData();
        }

        if (GameManager.instrance.channelNumber == ChannelType.aisi)
            ;
        else if (GameManager.instrance.channelNumber == ChannelType.haodong_yinhu)
        {
                NewSDKManager.Instance.SendMsg("loginOut");

        }
        else if (GameManager.instrance.channelNumber == ChannelType.songshu_yinhu)
        {
                // For this channel, the switch-user message is the only action, since the first
                // stage skipped the local reset.
                NewSDKManager.Instance.SendMsg("switchUser");

        }
        else if (GameManager.instrance.channelNumber == ChannelType.new185)
        {
                NewSDKManager.Instance.SendMsg("logout");

        }
		else if (GameManager.instrance.channelNumber == ChannelType.wzry_android) {
			NewSDKManager.Instance.SendMsg ("logout");
				
		}
		else if (GameManager.instrance.channelNumber == ChannelType.hanfeng_dddlb || GameManager.instrance.channelNumber == ChannelType.hanfeng_msjsgl ||
			GameManager.instrance.channelNumber == ChannelType.hanfeng_msyz || GameManager.instrance.channelNumber == ChannelType.hanfeng_tqzm ||
			GameManager.instrance.channelNumber == ChannelType.hanfeng_yhzj || GameManager.instrance.channelNumber == ChannelType.hanfeng_zfzzr ||
			GameManager.instrance.channelNumber == ChannelType.hanfeng_slgl || GameManager.instrance.channelNumber == ChannelType.hanfeng_chnsd ||
			GameManager.instrance.channelNumber == ChannelType.hanfeng_yyzg || GameManager.instrance.channelNumber == ChannelType.hanfeng_sgzn ||
			GameManager.instrance.channelNumber == ChannelType.hanfeng_wzxms || GameManager.instrance.channelNumber == ChannelType.hanfeng_ttzj)
			;
		else if (GameManager.instrance.channelNumber == ChannelType.tanwan)
        {
            NewSDKManager.Instance.SendMsg("twLogout");

        }
    }
}
