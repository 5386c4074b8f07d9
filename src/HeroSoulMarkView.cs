/*
 * Lists the player's heroes or armies as pooled head icons, and for the selected one shows its
 * attack ("Restrian") and defense ("Resistance") soul mark levels, attribute tables, progress
 * percentage and the cost of the next culture step. Awake caches every widget and reads the VIP
 * and opening-level config. OnEnable and OnDisable add and remove the NotifyManager handlers that
 * react to selection, soul point, activation, progress and level-up events. InitPage builds the
 * icon list, then InitData fills nInfo or m_ArmyInfo, which ShowSoulMark and the red point code
 * read, so InitData must run first. Button handlers check level, VIP, counts and currency, then
 * send TcpSend requests, and m_IsRestrian picks which of the two marks every display and request
 * refers to.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class HeroSoulMarkView : View
{
    /// <summary>
    /// The table and the scroll view sit on the same node; FinishEvent turns scrolling on only when
    /// the list holds more than six entries.
    /// </summary>
    UITable m_HeroIconTable;
    UIScrollView m_ScorllView;

    UILabel m_AttackLv;
    UILabel m_AttackAttName;
    /// <summary>
    /// Shows the selected owner's attack value, interpolated between soul levels by InitData.
    /// </summary>
    UILabel m_RestrianValue;
    UISprite m_RestrianBtn;
	/// <summary>
	/// Activation effect under the attack button; ActiveSoul shows it and HideActiveEffect hides it
	/// 1.5 seconds later.
	/// </summary>
	GameObject m_RestrianEffect;
    UILabel m_ArmorLv;
    UILabel m_ArmorAttName;
    UILabel m_ResistanceValue;
    UISprite m_ResistanceBtn;
	GameObject m_ResistanceEffect;

    /// <summary>
    /// Shows m_NeedCast, coloured red or soulColor depending on whether the player's soul points
    /// cover it.
    /// </summary>
    UILabel m_Consume;
    UILabel m_Own;
    UISprite m_ActiveBtn;
    /// <summary>
    /// Parent of the diamond and normal culture buttons; hidden while the selected mark is still at
    /// level 0.
    /// </summary>
    GameObject m_ActionBtn;
    UISprite m_DiamondSoulBtn;
    UILabel m_MarkNeenDiamond;
    UILabel m_TimeTips;
    UILabel m_MaxMark;
    UISprite m_SoulBtn;
    /// <summary>
    /// Opened by SoulEvent when soul points fall short, offering the copy and team copy routes.
    /// </summary>
    GameObject m_GetSoulPanel;

    /// <summary>
    /// Icon pool shared by hero and army mode; icons are reused by position and extra ones are
    /// hidden rather than destroyed, so the list only grows.
    /// </summary>
    private List<SoulHeadIcon> m_ListHeroIcon = new List<SoulHeadIcon>();
    /// <summary>
    /// Five rows built in Awake, each a pair of [name label, value label]; InitData writes index
    /// [i][0] and [i][1] for i from 0 to 4.
    /// </summary>
    private List<List<UILabel>> m_RestrianAttList = new List<List<UILabel>>();
    private List<List<UILabel>> m_ResistanceAttList = new List<List<UILabel>>();
    /// <summary>
    /// Copied from UIManager.instance.isHeroSoulMark in InitPage; true makes every method read
    /// nInfo, false makes them read m_ArmyInfo.
    /// </summary>
    private bool isHero = true;
    /// <summary>
    /// Set by InitData in hero mode and read by nearly every handler, so the hero handlers need
    /// InitData to have run first.
    /// </summary>
    HeroInfo nInfo;
    ArmyInfo m_ArmyInfo;
    private List<HeroInfo> m_heroInfoList = new List<HeroInfo>();
    private List<ArmyInfo> m_ArmyInfoList = new List<ArmyInfo>();
    UISprite m_SoulAttBg;
    UILabel m_FinishValue;
    /// <summary>
    /// Green used for the consume label when the player owns enough soul points.
    /// </summary>
    Color soulColor = new Color(3.0f / 255.0f, 251.0f / 255.0f, 9.0f / 255.0f);

    GameObject m_SelectRestrian;//选择攻击刻印
    GameObject m_SelectResistance;//选择防御刻印

    int m_SoulMarkOpenLv;
    /// <summary>
    /// Daily diamond culture limit: the base count from config_value[1] plus the culture_times of
    /// the current VIP level, computed once in Awake.
    /// </summary>
    int m_DiamondSoulMarkTime;
    int m_DiamondSoulNeenVip;
    /// <summary>
    /// True selects the attack mark and false the defense mark; requests send it as type 1 or 2
    /// respectively.
    /// </summary>
    bool m_IsRestrian;
    /// <summary>
    /// Cost of the next normal culture step, computed by ShowSoulMark and then compared against
    /// soulPoint in SoulEvent and SetBtnColor.
    /// </summary>
    int m_NeedCast;

    /// <summary>
    /// Holds a heroId in hero mode or an armyId in army mode; 0 means nothing is chosen yet, so the
    /// list builders select the first sorted entry. OnDisable resets it.
    /// </summary>
    int m_SelectHeroId;
    /// <summary>
    /// Parsed from the SoulMarkCultivateVip config: [0] is the VIP level needed for diamond culture
    /// and [1] the base daily diamond count, which DiamondSoulEvent also reuses in its message.
    /// </summary>
    List<int> config_value = new List<int>();

    UISprite m_SelectHeroIcon;
    SoulHeadIcon m_LastHeadIcon;
    /// <summary>
    /// Remaining culture count for the current level, computed in ShowSoulMark as max_culture_times
    /// minus the count already used.
    /// </summary>
    int maxtimer;

    /// <summary>
    /// Template of the selected army; a zero in prop_type_id[0] or prop_type_id[1] marks an army
    /// without an attack or a defense mark, and the side selection is forced accordingly.
    /// </summary>
    T_base_army_Template armyTemp;//兵团属性
    UISprite m_AttBgHide;
    /// <summary>
    /// Local positions of the hide sprite for the attack (Pos1) and defense (Pos2) artwork, applied
    /// by ShowSoulMark.
    /// </summary>
    Vector3 m_AttBgHidePos1 = new Vector3(86, 188, 0);
    Vector3 m_AttBgHidePos2 = new Vector3(84, 151, 0);

    private GameObject m_ValueObj;
    /// <summary>
    /// Vertical travel of the liquid effect for 100 percent: m_SetYValue for defense and
    /// m_SetYValue1 for attack; 50 percent defense moves it 104.5 units.
    /// </summary>
    float m_SetYValue = 209f;
    float m_SetYValue1 = 290f;
    GameObject m_maskObj;
    /// <summary>
    /// Ensures InitPage sets the liquid level only once per enable; later changes go through
    /// SetEffcetObj or the SetValueTimer animation.
    /// </summary>
    bool isFirstEnter = false;
    private UIScrollBar m_ScrollBar;

    private GameObject m_UpEffect;
    private UILabel m_SoulUpTip;

    void Awake()
    {
        // Both components are taken from HeroHeadList, the node that holds the icons.
        m_HeroIconTable = transform.FindChild("Panel/HeroHeadList").GetComponent<UITable>();
        m_ScorllView = transform.FindChild("Panel/HeroHeadList").GetComponent<UIScrollView>();

        m_AttackLv = transform.FindChild("Panel/Restrain/AttackLv").GetComponent<UILabel>();
        m_AttackAttName = transform.FindChild("Panel/Restrain/AttackAttName").GetComponent<UILabel>();
        m_RestrianValue = transform.FindChild("Panel/Restrain/RestrianValue").GetComponent<UILabel>();
        m_RestrianBtn = transform.FindChild("Panel/Restrain/RestrianBtn").GetComponent<UISprite>();
		m_RestrianEffect = transform.FindChild("Panel/Restrain/RestrianBtn/FX_Ui_TianFuJiHuo").gameObject;

		// These two fields are declared further down, next to InitPage, and are also switched by
		// ActiveSoulEvent and ShowPanelRedPoint.
		m_AttRedPoint = transform.FindChild("Panel/Restrain/RestrianBtn/RedPoint").gameObject;
		m_ArmorRedPoint = transform.FindChild("Panel/Resistance/ResistanceBtn/RedPoint").gameObject;

        m_ArmorLv = transform.FindChild("Panel/Resistance/ArmorLv").GetComponent<UILabel>();
        m_ArmorAttName = transform.FindChild("Panel/Resistance/ArmorAttName").GetComponent<UILabel>();
        m_ResistanceValue = transform.FindChild("Panel/Resistance/ResistanceValue").GetComponent<UILabel>();
        m_ResistanceBtn = transform.FindChild("Panel/Resistance/ResistanceBtn").GetComponent<UISprite>();
		m_ResistanceEffect = transform.FindChild("Panel/Resistance/ResistanceBtn/FX_Ui_TianFuJiHuo").gameObject;

        m_Consume = transform.FindChild("Panel/SoulMark/Consume").GetComponent<UILabel>();
        m_Own = transform.FindChild("Panel/SoulMark/Own").GetComponent<UILabel>();
        m_ActiveBtn = transform.FindChild("Panel/SoulMark/ActiveBtn").GetComponent<UISprite>();
        m_ActionBtn = transform.FindChild("Panel/SoulMark/ActionBtn").gameObject;
        m_DiamondSoulBtn = transform.FindChild("Panel/SoulMark/ActionBtn/DiamondSoulBtn").GetComponent<UISprite>();
        m_MarkNeenDiamond = transform.FindChild("Panel/SoulMark/ActionBtn/DiamondSoulBtn/DiamonLabel").GetComponent<UILabel>();
        m_TimeTips = transform.FindChild("Panel/SoulMark/TimeTips").GetComponent<UILabel>();
        m_MaxMark = transform.FindChild("Panel/SoulMark/MaxMark").GetComponent<UILabel>();
        m_SoulBtn = transform.FindChild("Panel/SoulMark/ActionBtn/SoulBtn").GetComponent<UISprite>();
        m_GetSoulPanel = transform.FindChild("Panel/GetSoulPanel").gameObject;

        m_SoulAttBg = transform.FindChild("Panel/SoulMark/AttBgPlane/AttBg").GetComponent<UISprite>();
        m_AttBgHide = transform.FindChild("Panel/SoulMark/AttBgHidePlane/AttBgHide").GetComponent<UISprite>();
        m_FinishValue = transform.FindChild("Panel/SoulMark/AttBgPlane/FinishValue").GetComponent<UILabel>();

        // The "Select" child of each mark button is the highlight that ShowSoulMark toggles.
        m_SelectRestrian = m_RestrianBtn.transform.FindChild("Select").gameObject;
        m_SelectResistance = m_ResistanceBtn.transform.FindChild("Select").gameObject;

        m_ValueObj = transform.FindChild("Panel/SoulMark/AttBgPlane/AttBg/FX_Ui_SoulMark/shuimian").gameObject;
        m_maskObj = transform.FindChild("Panel/Mask").gameObject;

        m_ScrollBar = transform.FindChild("Panel/ScrollBar").GetComponent<UIScrollBar>();
        m_UpEffect = transform.FindChild("Panel/UI_SoulMarkLvUp").gameObject;
        m_SoulUpTip = transform.FindChild("Panel/UI_SoulMarkLvUp/Reward/Tips").GetComponent<UILabel>();

        // Both mark buttons share SelectSoulBtn, which tells them apart by the GameObject name
        // "RestrianBtn".
        UIEventListener.Get(m_ActiveBtn.gameObject).onClick = ActiveSoulEvent;
        UIEventListener.Get(m_RestrianBtn.gameObject).onClick = SelectSoulBtn;
        UIEventListener.Get(m_ResistanceBtn.gameObject).onClick = SelectSoulBtn;
        UIEventListener.Get(m_DiamondSoulBtn.gameObject).onClick = DiamondSoulEvent;
        UIEventListener.Get(m_SoulBtn.gameObject).onClick = SoulEvent;
        UIEventListener.Get(transform.FindChild("Panel/GetSoulPanel/GoCopyBtn").gameObject).onClick = GoCopyEvent;//挑战副本
        UIEventListener.Get(transform.FindChild("Panel/GetSoulPanel/GoTeamCopyBtn").gameObject).onClick = GoTeamCopyEvent;//挑战团队副本
        UIEventListener.Get(transform.FindChild("Panel/GetSoulPanel/CloseBtn").gameObject).onClick = CloseGetSoulPanel;

        UIEventListener.Get(transform.FindChild("Panel/UI_SoulMarkLvUp/Mask").gameObject).onClick = HideUpEffect;

        // Each side has rows Atturbte1 to Atturbte5, and each row has a child with the same name
        // that holds the value text.
        for (int i = 0; i < 5; i++)
        {
            List<UILabel> attList = new List<UILabel>();
            attList.Add(transform.FindChild("Panel/Restrain/Att/Atturbte" + (i + 1).ToString()).GetComponent<UILabel>());
            attList.Add(transform.FindChild("Panel/Restrain/Att/Atturbte" + (i + 1).ToString() + "/Atturbte" + (i + 1).ToString()).GetComponent<UILabel>());
            m_RestrianAttList.Add(attList);
            attList = null;

            List<UILabel> attListResistance = new List<UILabel>();
            attListResistance.Add(transform.FindChild("Panel/Resistance/Att/Atturbte" + (i + 1).ToString()).GetComponent<UILabel>());
            attListResistance.Add(transform.FindChild("Panel/Resistance/Att/Atturbte" + (i + 1).ToString() + "/Atturbte" + (i + 1).ToString()).GetComponent<UILabel>());
            m_ResistanceAttList.Add(attListResistance);
            attListResistance = null;
        }
        // Fires after the table lays out, which CreateHeadIcon requests through repositionNow.
        m_HeroIconTable.onReposition = FinishEvent;

        // Expects at least two entries in this config, read by index 0 and 1 below.
        config_value = MyTool.GetXmlChild(GameManager.ReceivedConfig["SoulMarkCultivateVip"]);
        m_DiamondSoulNeenVip = config_value[0];
        m_DiamondSoulMarkTime = config_value[1];
        // The VIP bonus is added only when the VIP table has a row for the player's current VIP
        // level.
        if (XMLManager.baseVipDS.HasTemplate(GameManager.uInfo.vipLv))
        {
            m_DiamondSoulMarkTime += XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv).culture_times;
        }
        
        m_SoulMarkOpenLv = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
        // The attack mark is the default side until a button press or an army template changes it.
        m_IsRestrian = true;
    }

    void OnEnable()
    {
        // Handlers are keyed by the enum name as a string; OnDisable removes the same delegates,
        // so each enable cycle adds exactly one registration of each.
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkSelect), SelectHeroSoulMark);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulPoint), RefrshSoulPoint);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulActive), ActiveSoul);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkEffectEvent), ShowSoulEffect);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkUpEvent), ShowSoulMarkEffect);

        // Clears the input mask and the level-up overlay so a SetValueTimer run that was cut off
        // while the view was hidden does not leave them visible.
        m_maskObj.SetActive(false);
        isFirstEnter = false;
        m_UpEffect.SetActive(false);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkSelect), SelectHeroSoulMark);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulPoint), RefrshSoulPoint);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshSoulActive), ActiveSoul);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkEffectEvent), ShowSoulEffect);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_SoulMarkUpEvent), ShowSoulMarkEffect);
        // With no selection, the next InitPage selects the first sorted entry again unless
        // UIManager asks for a specific one.
        m_SelectHeroId = 0;
        m_maskObj.SetActive(false);

        m_UpEffect.SetActive(false);
        isFirstEnter = false;

        // Drops any preselection request so it is applied to one opening only.
        UIManager.instance.soulSelectHeroId = 0;
        UIManager.instance.soulSelectArmyId = 0;
    }
	private GameObject m_AttRedPoint = null;
	private GameObject m_ArmorRedPoint = null;
    /// <summary>
    /// Rebuilds the icons, then chooses what to show: a UIManager request wins when its id is in
    /// the current list, otherwise the current or first selection is kept. If the list is empty,
    /// m_SelectHeroId stays 0 and no panel data is filled.
    /// </summary>
    public override void InitPage()
    {
        // Read on every call, so one view instance switches between heroes and armies while
        // reusing the same icon pool.
        isHero = UIManager.instance.isHeroSoulMark;
        CreateHeadIcon();

        if (UIManager.instance.soulSelectHeroId == 0 && UIManager.instance.soulSelectArmyId == 0)
        {
            // m_SelectHeroId was filled by CreateHeadIcon if any entry exists; 0 here means there
            // is nothing to display.
            if (m_SelectHeroId != 0)
            {
                InitData(m_SelectHeroId);
                ShowSoulMark();

				ShowPanelRedPoint();
            }
		}
		else
		{
			// Both branches compare against m_heroId, the id field each icon carries in hero and
			// army mode alike.
			bool isSelect = false;
			if (UIManager.instance.soulSelectHeroId != 0) 
			{
				for (int i = 0; i < m_ListHeroIcon.Count; i++) 
				{
					if (m_ListHeroIcon [i].m_heroId == UIManager.instance.soulSelectHeroId) 
					{
						isSelect = true;
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < m_ListHeroIcon.Count; i++) 
				{
					if (m_ListHeroIcon [i].m_heroId == UIManager.instance.soulSelectArmyId) 
					{
						isSelect = true;
						break;
					}
				}
			}
			// A requested id that is not in the list falls through to the current selection below.
			if (isSelect) 
			{
				if (UIManager.instance.soulSelectHeroId != 0) 
				{
					InitData (UIManager.instance.soulSelectHeroId);
					for (int i = 0; i < m_ListHeroIcon.Count; i++) 
					{
						if (m_ListHeroIcon [i].m_heroId == UIManager.instance.soulSelectHeroId) 
						{
							// Invoked on the icon that matches the requested id.
							m_ListHeroIcon [i].DoShow ();
						}
					}
					ShowSoulMark ();

					ShowPanelRedPoint();
				}
				else
				{
					InitData (UIManager.instance.soulSelectArmyId);
					for (int i = 0; i < m_ListHeroIcon.Count; i++) 
					{
						if (m_ListHeroIcon [i].m_heroId == UIManager.instance.soulSelectArmyId) 
						{
							m_ListHeroIcon [i].DoShow ();
						}
					}
					ShowSoulMark ();

					ShowPanelRedPoint();
				}
			} 
			else 
			{
				if (m_SelectHeroId != 0)
				{
					InitData(m_SelectHeroId);
					ShowSoulMark();

					ShowPanelRedPoint();
				}
			}
		}

        // Sets the liquid level from the stored percentage without animation on the first page
        // init after enabling.
        if (!isFirstEnter)
        {
            SetEffcetObj();
            isFirstEnter = true;
        }

    }

    /// <summary>
    /// 刷新英雄选择列表
    /// </summary>
    /// 
    void CreateHeadIcon()
    {
        // Clears every highlight and hides every icon first; the mode-specific builders re-show
        // only as many as they fill.
        for (int i = 0; i < m_ListHeroIcon.Count; i++)
        {
            m_ListHeroIcon[i].m_choose.enabled = false;
            m_ListHeroIcon[i].gameObject.SetActive(false);
        }

        if (isHero)
        {
            CreateHeroHeadEvent();

            for (int i = 0; i < m_ListHeroIcon.Count; i++)
            {
                if (m_ListHeroIcon[i].m_heroInfo != null)
                {
                    // Red point per icon: true when either mark is still at level 0 and the owner
                    // has reached m_SoulMarkOpenLv.
                    m_ListHeroIcon[i].SetRedPointActive(ShowHeroRedPoint(m_ListHeroIcon[i].m_heroInfo, null));
                }
            }
        }
        else
        {
            CreatArmyHeadIcon();

            for (int i = 0; i < m_ListHeroIcon.Count; i++)
            {
                if (m_ListHeroIcon[i].m_armyInfo != null)
                {
                    m_ListHeroIcon[i].SetRedPointActive(ShowHeroRedPoint(null, m_ListHeroIcon[i].m_armyInfo));
                }
            }
        }
        // Triggers the table layout, whose onReposition callback (FinishEvent) then fixes
        // scrolling and the scroll bar position.
        m_HeroIconTable.repositionNow = true;
    }

    /// <summary>
    /// Copies all heroes from GameManager.heroDic, sorts them with SetHeroSort, fills existing
    /// pooled icons in order and fetches new ones from PoolManager when the pool runs short. When
    /// nothing is selected yet, the first sorted hero becomes the selection.
    /// </summary>
    void CreateHeroHeadEvent()
    {
        m_heroInfoList.Clear();
        int usedCount = 0;
        foreach (KeyValuePair<long, HeroInfo> a in GameManager.heroDic)
        {
            m_heroInfoList.Add(a.Value);
        }

        // Dictionary order is discarded; the display order comes entirely from SetHeroSort.
        SetHeroSort();
        for (int i = 0; i < m_heroInfoList.Count; i++)
        {
            // Reuses the pooled icon at the same position as the hero being placed.
            if (usedCount < m_ListHeroIcon.Count)
            {
                m_ListHeroIcon[usedCount].gameObject.SetActive(true);
                m_ListHeroIcon[usedCount].SetData(m_heroInfoList[i]);
                // Only the first hero placed can enter this branch, because m_SelectHeroId is
                // non-zero afterwards.
                if (m_SelectHeroId == 0)
                {
                    m_ListHeroIcon[usedCount].m_choose.enabled = true;
                    m_SelectHeroId = m_heroInfoList[i].heroId;
                    m_LastHeadIcon = m_ListHeroIcon[i];
                }
                else if (m_SelectHeroId == m_heroInfoList[i].heroId)
                {
                    m_ListHeroIcon[usedCount].m_choose.enabled = true;
                }
                usedCount++;
            }
            else
            {
                // Grows the pool under the table's transform; the -1 argument is passed through
                // as-is to PoolManager.
                GameObject obj = PoolManager.instrance.GetResource("UI_SoulHeadIcon", m_HeroIconTable.transform, -1);
                SoulHeadIcon icon = obj.GetComponent<SoulHeadIcon>();
                icon.SetData(m_heroInfoList[i]);
                m_ListHeroIcon.Add(icon);
                obj = null;
                icon = null;
                if (m_SelectHeroId == 0)
                {
                    m_ListHeroIcon[usedCount].m_choose.enabled = true;
                    m_SelectHeroId = m_heroInfoList[i].heroId;
                    m_LastHeadIcon = m_ListHeroIcon[i];
                }
                usedCount++;
            }
        }

        // Hides pooled icons left over from a previous, longer list.
        if (usedCount < m_ListHeroIcon.Count)
        {
            for (int i = usedCount; i < m_ListHeroIcon.Count; i++)
            {
                m_ListHeroIcon[usedCount].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Army counterpart of CreateHeroHeadEvent, using armyId as the selection id; the leftover
    /// icons were already hidden by CreateHeadIcon before this runs.
    /// </summary>
    void CreatArmyHeadIcon()
    {
        m_ArmyInfoList.Clear();
        int userCount = 0;
        foreach (KeyValuePair<long, ArmyInfo> kv in GameManager.armyDic)
        {
            m_ArmyInfoList.Add(kv.Value);
        }
        SetArmySort();
        for (int i = 0; i < m_ArmyInfoList.Count; i++)
        {
            if (userCount < m_ListHeroIcon.Count)
            {
                m_ListHeroIcon[userCount].gameObject.SetActive(true);
                m_ListHeroIcon[userCount].SetData(m_ArmyInfoList[i]);
                if (m_SelectHeroId == 0)
                {
                    m_ListHeroIcon[userCount].m_choose.enabled = true;
                    m_SelectHeroId = m_ArmyInfoList[i].armyId;
                    m_LastHeadIcon = m_ListHeroIcon[i];
                }
                else if (m_SelectHeroId == m_ArmyInfoList[i].armyId)
                {
                    m_ListHeroIcon[userCount].m_choose.enabled = true;
                }
                userCount++;
            }
            else
            {
                GameObject obj = PoolManager.instrance.GetResource("UI_SoulHeadIcon", m_HeroIconTable.transform, -1);
                SoulHeadIcon icon = obj.GetComponent<SoulHeadIcon>();
                icon.SetData(m_ArmyInfoList[i]);
                m_ListHeroIcon.Add(icon);
                obj = null;
                icon = null;
                if (m_SelectHeroId == 0)
                {
                    m_ListHeroIcon[userCount].m_choose.enabled = true;
                    m_SelectHeroId = m_ArmyInfoList[i].armyId;
                    m_LastHeadIcon = m_ListHeroIcon[i];
                }
                userCount++;
            }
        }
    }

    void FinishEvent()
    {
        // The scroll view is enabled before ResetPosition so the reset takes effect, then turned
        // off again for short lists: 6 entries give a fixed list, 7 make it scrollable.
        m_ScorllView.enabled = true;
        m_ScorllView.ResetPosition();
        if (isHero)
        {
            m_ScorllView.enabled = m_heroInfoList.Count > 6 ? true : false;
        }
        else
        {

            m_ScorllView.enabled = m_ArmyInfoList.Count > 6 ? true : false;
        }

        SetShowIconLocation();
    }

    /// <summary>
    /// Closes the shortage panel and opens the map panel; with an empty lineup it shows a fly text
    /// and stays on this view.
    /// </summary>
    void GoCopyEvent(GameObject obj)
    {
        Debug.Log("挑战副本界面");
        m_GetSoulPanel.SetActive(false);
        Debug.Log("进副本界面");
        if (GameManager.lineUpHeroList.Count == 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
            return;
        }
        UIManager.instance.SetState(UIState.UI_MapPanel_new, false);

		CityView.instance.InitHeroModel ();

        GameManager.instrance.isMapBack = false;

        UIManager.instance.UICam.SetActive(true);
        
    }

    //挑战团队副本
    void GoTeamCopyEvent(GameObject obj)
    {
        Debug.Log("挑战团队副本界面");
        // Team copy is gated by the TeamOpenLv config; below it only a fly text is shown, and the
        // shortage panel is closed in both cases.
        int teamOpenLev = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
        if(GameManager.uInfo.level < teamOpenLev)
        {
            
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), teamOpenLev));
        }
        else
        {
            TcpSend.ReqTeamRoomEnter();
        }
        m_GetSoulPanel.SetActive(false);
    }

    void CloseGetSoulPanel(GameObject obj)
    {
        m_GetSoulPanel.SetActive(false);
    }

    /// <summary>
    /// Asks the server to activate the selected mark once the owner's level reaches
    /// m_SoulMarkOpenLv. The first argument is 1 for a hero or 2 for an army, then the uId and the
    /// mark type. Needs InitData to have set nInfo or m_ArmyInfo.
    /// </summary>
    void ActiveSoulEvent(GameObject obj)
    {
        int Lev = isHero ? nInfo.level : m_ArmyInfo.armyLv;
        if (Lev < m_SoulMarkOpenLv)
        {
            if (isHero)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5457), m_SoulMarkOpenLv));
            }
            else
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5460), m_SoulMarkOpenLv));
            }
        }
        else
        {
            int type = m_IsRestrian ? 1 : 2;
            if (isHero)
            {
                TcpSend.ReqActivateSoul(1, nInfo.uId, type);
            }
            else
            {
                TcpSend.ReqActivateSoul(2,m_ArmyInfo.uId, type); 
            }
			// The red point is hidden as soon as the request is sent, before any reply arrives.
			if (m_IsRestrian) 
			{
				m_AttRedPoint.SetActive (false);
			} 
			else 
			{
				m_ArmorRedPoint.SetActive (false);
			}

            Debug.Log("激活。。。。。。。。。。。。。。");

        }
    }

    /// <summary>
    /// Switches the displayed mark. An army with only one mark type is forced to that side and
    /// returns early, so the display is not refreshed for it.
    /// </summary>
    void SelectSoulBtn(GameObject obj)
    {
        if (!isHero)
		{
            if (armyTemp.prop_type_id[0] == 0)
            {
                m_IsRestrian = false;
                return;
            }
            else if (armyTemp.prop_type_id[1] == 0)
            {
                m_IsRestrian = true;
                return;
            }
        }
        // The clicked button's GameObject name decides the side.
        m_IsRestrian = obj.name == "RestrianBtn" ? true : false;
        ShowSoulMark();
        SetEffcetObj();
    }

    /// <summary>
    /// 钻石刻印
    /// </summary>
    /// <param name="ob"></param>
    void DiamondSoulEvent(GameObject ob)
    {
        int culTime = isHero ? nInfo.soulStoneData.dailyDiamondCultureTimes : m_ArmyInfo.soulStoneData.dailyDiamondCultureTimes;

        if (m_DiamondSoulNeenVip > GameManager.uInfo.vipLv)//vip等级不够，不可钻石刻印
        {
            Debug.Log("vip等级不足");
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1007));
            return;
        }

        // The count is per owner (hero or army) while the limit m_DiamondSoulMarkTime is the same
        // for all of them.
        if (culTime < m_DiamondSoulMarkTime)//钻石刻印次数
        {
            int lv = 0;
            if (isHero)
            {
                lv = m_IsRestrian ? nInfo.soulStoneData.attackSoulLv : nInfo.soulStoneData.defenseSoulLv;
            }
            else
            {
                lv = m_IsRestrian ? m_ArmyInfo.soulStoneData.attackSoulLv : m_ArmyInfo.soulStoneData.defenseSoulLv;
            }

            // Cost and required level both come from the soul exp row of the current mark level.
            int diamond_cost = XMLManager.GetSoulExp(lv).diamond_culture_cost;//钻石刻印１００％需要的钻石数目
            int needLevel = XMLManager.GetSoulExp(lv).need_lv;

            int leader = isHero ? nInfo.level : m_ArmyInfo.armyLv;

            if (needLevel > leader)
            {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5459), needLevel));
                return;
            }
            if (GameManager.uInfo.diamond < diamond_cost)
            {
                Debug.Log("钻石不足。。。。。");
                // Shows a tip whose confirm callback opens the recharge panel and, when that panel
                // has a RechargeView, calls SetEnterTaget(0) on it.
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), ()
                =>
                    {
                        UIManager.instance.SetState(UIState.UI_RechargePanel);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        {
							UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        }
                    }
                );
            }
            else
            {
                Debug.Log("钻石刻印");
                int type = m_IsRestrian ? 1 : 2;
                if (isHero)
                {
                    TcpSend.ReqCultureSoulMsg(1, nInfo.uId, type, 2);//2是钻石刻印
                }
                else
                {
                    TcpSend.ReqCultureSoulMsg(2, m_ArmyInfo.uId, type, 2);//2是钻石刻印
                }
            }
        }
        else//刻印次数用完了
        {
            // A higher VIP row exists only while vipLv is less than the row count of the VIP
            // table; the message then names the next VIP level and its daily total, for example
            // base 2 plus next culture_times 3 gives 5.
            if (GameManager.uInfo.vipLv < XMLManager.baseVipDS.DataSet.Count)
            {
                Debug.Log("今天钻石培养次数已经用完了，提升VIP可增加次数");
                string messages = string.Format(XMLManager.GetContentDSTplt(5392), GameManager.uInfo.vipLv + 1, config_value[1] + XMLManager.GetBaseVipDSTplt(GameManager.uInfo.vipLv + 1).culture_times);
                string buttonLeftStr = XMLManager.GetContentDSTplt(817);
                string buttonRightStr = XMLManager.GetContentDSTplt(207);
                string buttonCenterStr = XMLManager.GetContentDSTplt(5425);
                UIManager.instance.ShowButtonTips(messages, () =>
                {
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
						UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    }
                }, buttonLeftStr, buttonCenterStr, buttonRightStr);
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(5393));
                Debug.Log("今天钻石培养次数已经用完了");
            }
        }
    }

    /// <summary>
    /// 刻印事件
    /// </summary>
    /// <param name="ob"></param>
    void SoulEvent(GameObject ob)
    {
        int Lv = 0;
        if (isHero)
        {
            Lv = m_IsRestrian ? nInfo.soulStoneData.attackSoulLv : nInfo.soulStoneData.defenseSoulLv;
        }
        else
        {
            Lv = m_IsRestrian ? m_ArmyInfo.soulStoneData.attackSoulLv : m_ArmyInfo.soulStoneData.defenseSoulLv;
        }

        int needLevel = XMLManager.GetSoulExp(Lv).need_lv;

        int leader = isHero ? nInfo.level : m_ArmyInfo.armyLv;

        // The owner level must reach need_lv of the current soul level row, for example need_lv 40
        // blocks a level 35 hero.
        if (needLevel > leader)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(5459), needLevel));
            return;
        }
        if (m_NeedCast <= GameManager.uInfo.soulPoint)//玩家刻印值大于刻印 刻印成功
        {
            Debug.Log("可以刻印");
            int type = m_IsRestrian ? 1 : 2;
            if (isHero)
            {
                TcpSend.ReqCultureSoulMsg(1, nInfo.uId, type, 1);
            }
            else
            {
                TcpSend.ReqCultureSoulMsg(2, m_ArmyInfo.uId, type, 1);
            }
        }
        else//打开战斗刻印界面
        {
            // With too few soul points the acquisition panel opens instead of sending a request.
            m_GetSoulPanel.SetActive(true);
            Debug.Log("刻印不足............");
        }
    }

    /// <summary>
    /// 初始化所有数据
    /// </summary>
    /// <param name="heroId"></param>
    void InitData(int heroId)
    {
        if (isHero)
        {
            nInfo = GameManager.instrance.IsContain(heroId, GameManager.heroDic);
        }
        else
        {
            m_ArmyInfo = GameManager.instrance.IsContain(heroId, GameManager.armyDic);

            armyTemp = XMLManager.GetArmyTplt(m_ArmyInfo.armyId);
            if (armyTemp.prop_type_id[0] == 0)
            {
                m_IsRestrian = false;
            }
            else if (armyTemp.prop_type_id[1] == 0)
            {
                m_IsRestrian = true;
            }
        }

        m_AttackLv.text = isHero ? string.Format(XMLManager.GetContentDSTplt(5382), nInfo.soulStoneData.attackSoulLv) : string.Format(XMLManager.GetContentDSTplt(5382), m_ArmyInfo.soulStoneData.attackSoulLv);
        // A black tint marks a mark that is still at level 0.
        m_RestrianBtn.color = isHero ? (nInfo.soulStoneData.attackSoulLv == 0 ? Color.black : Color.white) : (m_ArmyInfo.soulStoneData.attackSoulLv == 0 ? Color.black : Color.white);
        T_base_soul_fighttypexp_Template temp;
        int attackSoulLv = isHero ? nInfo.soulStoneData.attackSoulLv : m_ArmyInfo.soulStoneData.attackSoulLv;//获取攻击技能等级
        // At level 0 the attack column previews the fixed soul fight template 10, and the value
        // shows "0".
        if (attackSoulLv == 0)
        {
            temp = XMLManager.GetSoulFight(10);
            for (int i = 0; i < 5; i++)
            {
                string str = GetAttValue(temp.base_add[i]);
                // Row names come from baseSoulFight.Dic keyed by prop_relation, and row values
                // from base_add through GetAttValue.
                m_RestrianAttList[i][0].text = XMLManager.baseSoulFight.Dic[temp.prop_relation[i]].ToString();
                m_RestrianAttList[i][1].text = str;
                str = null;
            }
            m_RestrianValue.text = "0";
        }
        else
        {
            // The fight type comes from prop_type_id[0] of the hero or army template looked up by
            // the same id passed in.
            int fightType = isHero ? XMLManager.GetHeroTplt(heroId).prop_type_id[0] : XMLManager.GetArmyTplt(heroId).prop_type_id[0];
            temp = XMLManager.GetSoulFight(fightType);
            for (int i = 0; i < 5; i++)
            {
                string str = GetAttValue(temp.base_add[i]);
                m_RestrianAttList[i][0].text = XMLManager.baseSoulFight.Dic[temp.prop_relation[i]].ToString();
                m_RestrianAttList[i][1].text = str;
                str = null;
            }
            if (isHero)
            {
                // Value = previous level's prop_param plus the percentage share of the gap, using
                // integer division: previous 100, current 200, 37 percent gives 100 + 100*37/100 =
                // 137.
                int curExp = XMLManager.GetSoulExp(nInfo.soulStoneData.attackSoulLv).prop_param;

                if (XMLManager.baseSoulExp.HasTemplate(nInfo.soulStoneData.attackSoulLv - 1))
                {
                    int lastExp = XMLManager.GetSoulExp(nInfo.soulStoneData.attackSoulLv - 1).prop_param;
                    int residueExp = lastExp + (curExp - lastExp) * nInfo.soulStoneData.attackSoulPercentage / 100;
                    m_RestrianValue.text = residueExp.ToString();
                }
                else
                {
                    // Without a previous level row it falls back to current*percent/100, for
                    // example 200*37/100 = 74.
                    m_RestrianValue.text = ((curExp * nInfo.soulStoneData.attackSoulPercentage) / 100).ToString();
                }
            }
            else
            {
                int curExp = XMLManager.GetSoulExp(m_ArmyInfo.soulStoneData.attackSoulLv).prop_param;
                if (XMLManager.baseSoulExp.HasTemplate(m_ArmyInfo.soulStoneData.attackSoulLv - 1))
                {
                    int lastExp = XMLManager.GetSoulExp(m_ArmyInfo.soulStoneData.attackSoulLv - 1).prop_param;
                    int residueExp = lastExp + (curExp - lastExp) * m_ArmyInfo.soulStoneData.attackSoulPercentage / 100;
                    m_RestrianValue.text = residueExp.ToString();
                }
                else
                {
                    m_RestrianValue.text = ((curExp * m_ArmyInfo.soulStoneData.attackSoulPercentage) / 100).ToString();
                }
            }
        }
        // temp holds whichever attack template the branch above loaded.
        m_AttackAttName.text = temp.show_name;

        // The defense column repeats the same steps with defenseSoulLv, template 20 for level 0,
        // prop_type_id[1], and GetAttValue in subtracting mode.
        m_ArmorLv.text = isHero ? string.Format(XMLManager.GetContentDSTplt(5383), nInfo.soulStoneData.defenseSoulLv) : string.Format(XMLManager.GetContentDSTplt(5383), m_ArmyInfo.soulStoneData.defenseSoulLv);
        m_ResistanceBtn.color = isHero ? (nInfo.soulStoneData.defenseSoulLv == 0 ? Color.black : Color.white) : (m_ArmyInfo.soulStoneData.defenseSoulLv == 0 ? Color.black : Color.white);

        int defenceSoulLv = isHero ? nInfo.soulStoneData.defenseSoulLv : m_ArmyInfo.soulStoneData.defenseSoulLv;//获取防御技能等级
        if (defenceSoulLv == 0)
        {
            temp = XMLManager.GetSoulFight(20);
            for (int i = 0; i < 5; i++)
            {
                string str = GetAttValue(temp.base_add[i], false);
                m_ResistanceAttList[i][0].text = XMLManager.baseSoulFight.Dic[temp.prop_relation[i]].ToString();
                m_ResistanceAttList[i][1].text = str;
                str = null;
            }
            m_ResistanceValue.text = "0";
        }
        else
        {
            int fightType = isHero ? XMLManager.GetHeroTplt(heroId).prop_type_id[1] : XMLManager.GetArmyTplt(heroId).prop_type_id[1];
            temp = XMLManager.GetSoulFight(fightType);
            for (int i = 0; i < 5; i++)
            {
                string str = GetAttValue(temp.base_add[i], false);
                m_ResistanceAttList[i][0].text = XMLManager.baseSoulFight.Dic[temp.prop_relation[i]].ToString();
                m_ResistanceAttList[i][1].text = str;
            }
            if (isHero)
            {
                int curExp = XMLManager.GetSoulExp(nInfo.soulStoneData.defenseSoulLv).prop_param;
                if (XMLManager.baseSoulExp.HasTemplate(nInfo.soulStoneData.defenseSoulLv - 1))
                {
                    int lastExp = XMLManager.GetSoulExp(nInfo.soulStoneData.defenseSoulLv - 1).prop_param;
                    int residueExp = lastExp + (curExp - lastExp) * nInfo.soulStoneData.defenseSoulPercentage / 100;
                    m_ResistanceValue.text = residueExp.ToString();
                }
                else
                {
                    m_ResistanceValue.text = ((curExp * nInfo.soulStoneData.defenseSoulPercentage) / 100).ToString();
                }
            }
            else
            {
                int curExp = XMLManager.GetSoulExp(m_ArmyInfo.soulStoneData.defenseSoulLv).prop_param;
                if (XMLManager.baseSoulExp.HasTemplate(m_ArmyInfo.soulStoneData.defenseSoulLv - 1))
                {
                    int lastExp = XMLManager.GetSoulExp(m_ArmyInfo.soulStoneData.defenseSoulLv - 1).prop_param;
                    int residueExp = lastExp + (curExp - lastExp) * m_ArmyInfo.soulStoneData.defenseSoulPercentage / 100;
                    m_ResistanceValue.text = residueExp.ToString();
                }
                else
                {
                    m_ResistanceValue.text = ((curExp * m_ArmyInfo.soulStoneData.defenseSoulPercentage) / 100).ToString();
                }
            }
        }
        // temp now holds the defense template, so the attack name must be written before it is
        // reused, as on the line above.
        m_ArmorAttName.text = temp.show_name;
    }

    /// <summary>
    /// 显示刻印
    /// </summary>
    void ShowSoulMark()
    {
        int showSoulLv = 0;
        if (isHero)
        {
            showSoulLv = m_IsRestrian ? nInfo.soulStoneData.attackSoulLv : nInfo.soulStoneData.defenseSoulLv;
        }
        else
        {
            showSoulLv = m_IsRestrian ? m_ArmyInfo.soulStoneData.attackSoulLv : m_ArmyInfo.soulStoneData.defenseSoulLv;
        }

        m_SelectRestrian.gameObject.SetActive(m_IsRestrian);
        m_SelectResistance.gameObject.SetActive(!m_IsRestrian);
        m_SoulAttBg.spriteName = m_IsRestrian ? "common_activesoulAttack1" : "common_activesouldef1";
        m_AttBgHide.spriteName = m_IsRestrian ? "common_activesoulAttack" : "common_activesouldef";
        m_AttBgHide.MakePixelPerfect();
        m_AttBgHide.transform.localPosition = m_IsRestrian ? m_AttBgHidePos1 : m_AttBgHidePos2;

        if (isHero)
        {
            m_FinishValue.text = m_IsRestrian ? (nInfo.soulStoneData.attackSoulPercentage).ToString() + "%" : (nInfo.soulStoneData.defenseSoulPercentage).ToString() + "%";
        }
        else
        {
            m_FinishValue.text = m_IsRestrian ? (m_ArmyInfo.soulStoneData.attackSoulPercentage).ToString() + "%" : (m_ArmyInfo.soulStoneData.defenseSoulPercentage).ToString() + "%";
        }
        m_Own.text = (GameManager.uInfo.soulPoint).ToString();

        int culTime = isHero ? nInfo.soulStoneData.dailyDiamondCultureTimes : m_ArmyInfo.soulStoneData.dailyDiamondCultureTimes;
        // Remaining diamond uses shown as left/limit: a limit of 5 with 2 used displays "3/5".
        m_TimeTips.text = string.Format(XMLManager.GetContentDSTplt(5423), ((m_DiamondSoulMarkTime - culTime).ToString() + "/" + m_DiamondSoulMarkTime));

        // At level 0 only the activate button shows, tinted black while the owner is below
        // m_SoulMarkOpenLv.
        if (showSoulLv == 0)
        {
            m_ActiveBtn.gameObject.SetActive(true);
            int needLevel = isHero ? nInfo.level : m_ArmyInfo.armyLv;
            m_ActiveBtn.color = needLevel < m_SoulMarkOpenLv ? Color.black : Color.white;
            m_ActionBtn.SetActive(false);
            m_Consume.text = "0";
            m_TimeTips.enabled = false;
            m_MaxMark.enabled = false;
        }
        else
        {
            m_TimeTips.enabled = true;
            m_ActiveBtn.gameObject.SetActive(false);
            m_ActionBtn.SetActive(true);
            T_base_soul_exp_Template lvTemp = XMLManager.GetSoulExp(showSoulLv);
            int diamond_cost = lvTemp.diamond_culture_cost;
            m_MarkNeenDiamond.text = string.Format(XMLManager.GetContentDSTplt(5422), diamond_cost);
            if (isHero)
            {
                maxtimer = m_IsRestrian ? nInfo.soulStoneData.attackCultureTimes : nInfo.soulStoneData.defenseCultureTimes;
            }
            else
            {
                maxtimer = m_IsRestrian ? m_ArmyInfo.soulStoneData.attackCultureTimes : m_ArmyInfo.soulStoneData.defenseCultureTimes;
            }
            m_MaxMark.enabled = true;
            // For example max_culture_times 10 with 7 used leaves 3; exactly 1 switches to the
            // last-culture text.
            maxtimer = lvTemp.max_culture_times - maxtimer;
            if (maxtimer == 1)//最后一次刻印
            {
                m_MaxMark.text = XMLManager.GetContentDSTplt(5458);
            }
            else
            {
                // The [03FB27]...[-] pair is NGUI colour markup around the number.
                m_MaxMark.text = string.Format( XMLManager.GetContentDSTplt(5413), "[03FB27]" + maxtimer.ToString() + "[-]");//今天还可刻印
            }

            if (isHero)
            {

                //如果属性等级为０。消耗为　培养前置消耗

                if (nInfo.soulStoneData.dailyCultureTimes == 0)
                {
                    m_NeedCast = lvTemp.culture_cost;
                }
                else if (nInfo.soulStoneData.dailyCultureTimes >= XMLManager.baseSoulExp.DataSet.Count)
                {
                    m_NeedCast = lvTemp.culture_cost * XMLManager.GetSoulExp(XMLManager.baseSoulExp.DataSet.Count).culture_multiple;
                }
                //如果属性等级大于0。那么显示为刻印前置消耗乘以等级对应的group
                else if (XMLManager.baseSoulExp.HasTemplate(nInfo.soulStoneData.dailyCultureTimes + 1))
                {
                    m_NeedCast = lvTemp.culture_cost * XMLManager.GetSoulExp(nInfo.soulStoneData.dailyCultureTimes + 1).culture_multiple;
                }
                else
                {
                    // When no row is found, only a log is written and m_NeedCast keeps its
                    // previous value.
                    Debug.Log(" error = " + (nInfo.soulStoneData.dailyCultureTimes + 1));
                }
                m_Consume.text = m_NeedCast.ToString();
            }
            else
            {
                //如果属性等级为０。消耗为　培养前置消耗
                if (m_ArmyInfo.soulStoneData.dailyCultureTimes == 0)
                {
                    m_NeedCast = lvTemp.culture_cost;
                }
                //最高等级的，用最高等级的消耗
                else if (m_ArmyInfo.soulStoneData.dailyCultureTimes >= XMLManager.baseSoulExp.DataSet.Count)
                {
                    m_NeedCast = lvTemp.culture_cost * XMLManager.GetSoulExp(XMLManager.baseSoulExp.DataSet.Count).culture_multiple;
                }
                //如果属性等级大于0。那么显示为刻印前置消耗乘以等级对应的group
                else
                {
                    m_NeedCast = lvTemp.culture_cost * XMLManager.GetSoulExp(m_ArmyInfo.soulStoneData.dailyCultureTimes + 1).culture_multiple;
                }
                m_Consume.text = m_NeedCast.ToString();
            }
            // Red when the player's soul points are below the cost.
            m_Consume.color = GameManager.uInfo.soulPoint < m_NeedCast ? Color.red : soulColor;

            SetBtnColor(lvTemp.need_lv);
            m_MaxMark.fontSize = 32;
            // At the last soul level with the text "100%" the counters and buttons are hidden and
            // the max text is shown at font size 48; the string comparison depends on the format
            // written to m_FinishValue above.
            if (showSoulLv == XMLManager.baseSoulExp.DataSet.Count)
            {
                if (m_FinishValue.text == "100%")
                {
                    SetActive(false);

                    m_MaxMark.text = XMLManager.GetContentDSTplt(3441);
                    m_MaxMark.fontSize = 48;
                }
            }
            else
            {
                SetActive(true);
            }
        }
    }

    //刻印按钮时灰色的
    void SetBtnColor(int lv)
    {
        int culTime = isHero ? nInfo.soulStoneData.dailyDiamondCultureTimes : m_ArmyInfo.soulStoneData.dailyDiamondCultureTimes;
        int heroLv = isHero ? nInfo.level : m_ArmyInfo.armyLv;
        if (m_DiamondSoulNeenVip > GameManager.uInfo.vipLv || culTime >= m_DiamondSoulMarkTime || lv > heroLv)//vip等级不够，不可钻石刻印 //钻石刻印次数
        {
            m_DiamondSoulBtn.color = Color.black;
        }
        else
        {
            m_DiamondSoulBtn.color = Color.white;
        }
        m_SoulBtn.color = (m_NeedCast <= GameManager.uInfo.soulPoint && lv<= heroLv) ? Color.white : Color.black;
    }

    /// <summary>
    /// 获取军防值字符串数据
    /// </summary>
    /// <param name="strAdd"></param>
    /// <param name="isAdd"></param>
    /// <returns></returns>
    string GetAttValue(string strAdd, bool isAdd = true)
    {
        float tem = int.Parse(strAdd) * 1.0f;
        tem /= 1000f;
        if (isAdd)
        {
            return ((tem + 1) * 100) + "%";
        }
        else
        {
            return ((1 - tem) * 100) + "%";
        }
    }

    /// <summary>
    /// 设置刻印模型值
    /// </summary>
    void SetEffcetObj()
    {
        int set = 0;
        if (isHero)
        {
            set = m_IsRestrian ? nInfo.soulStoneData.attackSoulPercentage : nInfo.soulStoneData.defenseSoulPercentage;
        }
        else
        {
            set = m_IsRestrian ? m_ArmyInfo.soulStoneData.attackSoulPercentage : m_ArmyInfo.soulStoneData.defenseSoulPercentage;
        }
        SetEffectValeu(set);
    }

    /// <summary>
    /// getValue is a percentage from 0 to 100; the hide sprite's fillAmount is its complement, so
    /// 30 gives 0.7. Each branch then places the liquid object and picks its width for that height.
    /// </summary>
    void SetEffectValeu(float getValue)
    {
        if (!m_IsRestrian)//加血刻印
        {
            float value = getValue * 1f / 100f;//转换成小数值
            m_AttBgHide.fillAmount = 1f - value;//根据刻印值改变遮罩
            float tempObjValue = value * m_SetYValue;//根据刻印值改变人物N滴血的位置
            // Defense height is -126 + value*209; 50 percent gives -21.5. Below about 12.4 percent
            // it falls under -100 and the object is hidden.
            m_ValueObj.transform.localPosition = new Vector3(0, -120f + tempObjValue - 6, 0);

            m_ValueObj.gameObject.SetActive(m_ValueObj.transform.localPosition.y > -100);
            if (m_ValueObj.transform.localPosition.y < -100)
            {
                m_ValueObj.transform.localScale = new Vector3(100f, m_ValueObj.transform.localScale.y, m_ValueObj.transform.localScale.z);
            }
            else
            {
                m_ValueObj.transform.localScale = new Vector3(302f, m_ValueObj.transform.localScale.y, m_ValueObj.transform.localScale.z);
            }
        }
        else//攻击值刻印
        {

            float value = getValue * 1f / 100f;
            m_AttBgHide.fillAmount = 1f - value;

            // Attack height is -132 + value*290 + addValue; addValue is 10 while fillAmount is at
            // least 0.5 and 1 otherwise. At 30 percent that gives -35.
            float tempObjValue = value * m_SetYValue1;
            float addValue = 10f;
            if (m_AttBgHide.fillAmount < 0.5f)
            {
                addValue = 1f;
            }
            else if (m_AttBgHide.fillAmount < 0.2f)
            {
                addValue = -6f;
            }
            m_ValueObj.transform.localPosition = new Vector3(0, -132f + tempObjValue + addValue, 0);
            m_ValueObj.gameObject.SetActive(true);
            // At 0 percent fillAmount is exactly 1 and the liquid object is hidden.
            m_ValueObj.gameObject.SetActive(m_AttBgHide.fillAmount != 1f);

            // Width depends on height: 302 between -95 and 110, 120 near the edges (90 percent
            // gives 130), and 0 above 140 (100 percent gives 159).
            if (m_ValueObj.transform.localPosition.y < -95 || m_ValueObj.transform.localPosition.y > 110)
            {
                if (m_ValueObj.transform.localPosition.y > 140)
                {
                    m_ValueObj.transform.localScale = new Vector3(0f, m_ValueObj.transform.localScale.y, m_ValueObj.transform.localScale.z);
                }
                else
                {
                    m_ValueObj.transform.localScale = new Vector3(120f, m_ValueObj.transform.localScale.y, m_ValueObj.transform.localScale.z);
                }
            }
            else
            {
                m_ValueObj.transform.localScale = new Vector3(302f, m_ValueObj.transform.localScale.y, m_ValueObj.transform.localScale.z);
            }
        }
    }

    /// <summary>
    /// Animates the liquid from its current percentage by the amount in seconds, at 20 units per
    /// second, positive upward and negative downward; type 3 instead fills up to 100. With
    /// fillAmount 0.4, type 3 moves from 60 to 100 in about two seconds and then sets fillAmount
    /// back to 1.
    /// </summary>
    IEnumerator SetValueTimer(float seconds, int type)
    {
        // The mask stays on for the whole animation and is cleared at the end, or by
        // OnEnable/OnDisable if the run is cut off.
        m_maskObj.SetActive(true);
        float current = (1 - m_AttBgHide.fillAmount) * 100;
        if (type == 3)
        {
            seconds = m_AttBgHide.fillAmount * 100;
        }

        float max = Math.Abs(seconds);//速度属性
        if (seconds > 0)
        {
            for (float i = 0; i < max; i += Time.deltaTime * 20)
            {
                SetEffectValeu(i + current);
                // Yields once per frame, so the step size follows Time.deltaTime.
                yield return i;
            }
        }
        else
        {
            for (float i = 0; i < max; i += Time.deltaTime * 20)
            {
                SetEffectValeu(current - i);
                yield return i;
            }
        }
        if (type == 3)
        {
            m_AttBgHide.fillAmount = 1f;
        }
        m_maskObj.SetActive(false);

    }

    /// <summary>
    /// args[0] is the selected id as int and args[1] the clicked icon's GameObject. The selection
    /// moves to that icon and any UIManager preselection is cleared; InitData runs before the
    /// refresh calls because they read the info it loads.
    /// </summary>
    void SelectHeroSoulMark(params object[] args)
    {
        m_LastHeadIcon.m_choose.enabled = false;
        for (int i = 0; i < m_ListHeroIcon.Count; i++)
        {
            m_ListHeroIcon[i].m_choose.enabled = false;
        }
        UIManager.instance.soulSelectHeroId = 0;
        UIManager.instance.soulSelectArmyId = 0;
        m_SelectHeroId = (int)args[0];
        InitData(m_SelectHeroId);
		ShowPanelRedPoint ();
        ShowSoulMark();
        SetEffcetObj();
        GameObject tempObject = (GameObject)args[1];
        m_LastHeadIcon = tempObject.GetComponent<SoulHeadIcon>();
        m_LastHeadIcon.m_choose.enabled = true;
        tempObject = null;
    }

    /// <summary>
    /// 刷新player 刻印值
    /// </summary>
    /// <param name="args"></param>
    void RefrshSoulPoint(params object[] args)
    {
        // args[0] is the player's new soul point total, shown directly without touching
        // GameManager.
        int redPoint = (int)args[0];
        m_Own.text = redPoint.ToString();
    }
    /// <summary>
    /// 激活时的动画效果
    /// </summary>
    /// <param name="args"></param>
    void ShowSoulEffect(params object[] args)
    {
        // args[0] is the animation amount in percent and args[1] the type passed to SetValueTimer,
        // where 3 means fill to 100.
        int getValue = (int)args[0];
        float getTime = getValue * 1f;
        int type = (int)args[1];
        StartCoroutine(SetValueTimer(getTime, type));
    }

    /// <summary>
    /// 激活英雄刻印
    /// </summary>
    /// <param name="args"></param>
    void ActiveSoul(params object[] args)
    {
		// Shows the activation effect of the current side; Invoke looks HideActiveEffect up by
		// name, so renaming that method breaks the call without a compile error.
		if (m_IsRestrian) {
			m_RestrianEffect.SetActive (true);
		} else {
			m_ResistanceEffect.SetActive (true);
		}
        Invoke("HideActiveEffect", 1.5f);
    }

    /// <summary>
    /// 显示
    /// </summary>
    void ShowSoulMarkEffect(params object[] args)
    {
        m_UpEffect.SetActive(true);
        // The tip text depends on which side was just raised.
        m_SoulUpTip.text = m_IsRestrian ? XMLManager.GetContentDSTplt(5468) : XMLManager.GetContentDSTplt(5469);
    }

    void HideUpEffect(GameObject obj)
    {
        m_UpEffect.SetActive(false);
    }

    void HideActiveEffect()
    {
		m_RestrianEffect.SetActive(false);
		m_ResistanceEffect.SetActive(false);
    }

    /// <summary>
    /// 设置按钮显示与否
    /// </summary>
    /// <param name="isActive"></param>
    void SetActive(bool isActive)
    {
        m_Consume.gameObject.SetActive(isActive);
        m_Own.gameObject.SetActive(isActive);
        m_ActionBtn.SetActive(isActive);
        m_TimeTips.gameObject.SetActive(isActive);
    }
    /// <summary>
    /// 英雄头像排序
    /// </summary>
    void SetHeroSort()
    {
        List<HeroInfo> tempList = new List<HeroInfo>();
        m_heroInfoList.Sort(
            (HeroInfo p, HeroInfo q) =>
            {
                if ((p.soulStoneData.attackSoulLv + p.soulStoneData.defenseSoulLv) > (q.soulStoneData.attackSoulLv + q.soulStoneData.defenseSoulLv))
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
                
            }
            );
        for (int i = 0; i < m_heroInfoList.Count; i++)
        {
            if (m_heroInfoList[i].inLine > 0)
            {
                tempList.Add(m_heroInfoList[i]);
            }
        }
        tempList.Sort(
        (HeroInfo p, HeroInfo q) =>
        {
            if ((p.soulStoneData.attackSoulLv + p.soulStoneData.defenseSoulLv) > (q.soulStoneData.attackSoulLv + q.soulStoneData.defenseSoulLv))
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        );
        for (int i = 0; i < m_heroInfoList.Count; i++)
        {
            if (m_heroInfoList[i].inLine == 0)
            {
                tempList.Add(m_heroInfoList[i]);
            }
        }
        m_heroInfoList.Clear();
        for (int i = 0; i < tempList.Count; i++)
        {
            m_heroInfoList.Add(tempList[i]);
        }
        tempList = null;
    }

    /// <summary>
    /// Army counterpart of SetHeroSort, with the same in-line-first grouping and the same
    /// descending soul level key.
    /// </summary>
    void SetArmySort()
    {
        List<ArmyInfo> tempList = new List<ArmyInfo>();
        m_ArmyInfoList.Sort((ArmyInfo p, ArmyInfo q) =>
            {
                if ((p.soulStoneData.attackSoulLv + p.soulStoneData.defenseSoulLv) > (q.soulStoneData.attackSoulLv + q.soulStoneData.defenseSoulLv))
                {
                    return -1;
                }
                else
                {
                    return 1;
                }

            }
        );
        for (int i = 0; i < m_ArmyInfoList.Count; i++)
        {
            if (m_ArmyInfoList[i].inLine > 0)
            {
                tempList.Add(m_ArmyInfoList[i]);
            }
        }
         tempList.Sort((ArmyInfo p, ArmyInfo q) =>
         {
             if ((p.soulStoneData.attackSoulLv + p.soulStoneData.defenseSoulLv) > (q.soulStoneData.attackSoulLv + q.soulStoneData.defenseSoulLv))
             {
                 return -1;
             }
             else
             {
                 return 1;
             }
         }
        );
        for (int i = 0; i < m_ArmyInfoList.Count; i++)
        {
            if (m_ArmyInfoList[i].inLine == 0)
            {
                tempList.Add(m_ArmyInfoList[i]);
            }
        }

        m_ArmyInfoList.Clear();
        for (int i = 0; i < tempList.Count; i++)
        {
            m_ArmyInfoList.Add(tempList[i]);
        }
        tempList = null;
    }

    /// <summary>
    /// Moves the scroll bar so the selected icon is visible when there are more than six icons. An
    /// index in the last six sets it to 1 and an index above 5 sets (index+1)/count; with 20 icons,
    /// index 9 gives 0.5 and index 15 gives 1. Otherwise the bar stays where ResetPosition left it.
    /// </summary>
    void SetShowIconLocation()
    {
        int iconIndex = 0;
        int intervalValue = 0;
        for (int i = 0; i < m_ListHeroIcon.Count; i++)
        {
            if (m_ListHeroIcon[i].m_heroId == m_SelectHeroId)
            {
                iconIndex = i;
                intervalValue = m_ListHeroIcon.Count / 5;
                Debug.Log(" intervalValue " + intervalValue);
                break;
            }
        }

        if (m_ListHeroIcon.Count - 6 > 0)
        {
            if (m_ListHeroIcon.Count - 6 <= iconIndex)
            {
                m_ScrollBar.value = 1; ;
            }
            else if (iconIndex > 5)
            {
                m_ScrollBar.value = 0; ;
                m_ScrollBar.value = ((iconIndex + 1) * 1f) / (m_ListHeroIcon.Count * 1f);
            }
        }
    }

	/// <summary>
	/// Panel red points for the selected owner: a side shows one when its level is 0 and the owner
	/// has reached m_SoulMarkOpenLv. An army whose template has prop_type_id[0] equal to 0 never
	/// shows the attack one.
	/// </summary>
	private void ShowPanelRedPoint()
	{ 		
		int attLv = 0;
		int defLv = 0;
		if (isHero) 
		{
			attLv = nInfo.soulStoneData.attackSoulLv;
			defLv = nInfo.soulStoneData.defenseSoulLv;
		}
		else
		{
			attLv = m_ArmyInfo.soulStoneData.attackSoulLv;
			defLv = m_ArmyInfo.soulStoneData.defenseSoulLv;
		}
		if (attLv == 0) 
		{
			int needLevel = isHero ? nInfo.level : m_ArmyInfo.armyLv;
			m_AttRedPoint.SetActive(needLevel >= m_SoulMarkOpenLv ? true : false);
		}
		else
		{
			m_AttRedPoint.SetActive (false);
		}
		if (defLv == 0) 
		{
			int needLevel = isHero ? nInfo.level : m_ArmyInfo.armyLv;
			m_ArmorRedPoint.SetActive(needLevel >= m_SoulMarkOpenLv ? true : false);
		}
		else
		{
			m_ArmorRedPoint.SetActive (false);
		}
        if (m_ArmyInfo != null)
        {
            if (XMLManager.GetArmyTplt(m_ArmyInfo.armyId).prop_type_id[0] == 0)//如果为0，攻击红点不显示
            {
                m_AttRedPoint.SetActive(false);
            }
        }
	}
	/// <summary>
	/// Per-icon red point that CreateHeadIcon uses. It returns true when either mark is at level 0
	/// and the owner has reached the open level. The level source follows isHero, so callers pass
	/// the argument that matches the mode; armies without an attack type ignore the attack side.
	/// </summary>
	private bool ShowHeroRedPoint(HeroInfo heroInfo,ArmyInfo armyInfo)
	{ 		
		bool attRed = false;
		bool defRed = false;
		int attLv = 0;
		int defLv = 0;
		if (heroInfo != null) 
		{
			attLv = heroInfo.soulStoneData.attackSoulLv;
			defLv = heroInfo.soulStoneData.defenseSoulLv;
		}
		else
		{
			attLv = armyInfo.soulStoneData.attackSoulLv;
			defLv = armyInfo.soulStoneData.defenseSoulLv;
		}
		if (attLv == 0) 
		{
			int needLevel = isHero ? heroInfo.level : armyInfo.armyLv;
			attRed = needLevel >= m_SoulMarkOpenLv ? true : false;
		}
		else
		{
			attRed = false;
		}
		if (defLv == 0) 
		{
			int needLevel = isHero ? heroInfo.level : armyInfo.armyLv;
			defRed = needLevel >= m_SoulMarkOpenLv ? true : false;
		}
		else
		{
			defRed = false;
		}
        if (armyInfo != null)
        {
            if (XMLManager.GetArmyTplt(armyInfo.armyId).prop_type_id[0] == 0)//如果为0，攻击红点不显示
            {
                attRed = false;
            }
        }
		if (attRed || defRed) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}
}
