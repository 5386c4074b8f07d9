/*
 * Drives one row in a list of ways to get stronger. Awake caches the row's child widgets by name
 * and wires the go button. Init fills those widgets from the template for an id and picks an
 * alternating background. A click asks the owning StrongerView whether to keep the guide effect,
 * then opens a panel or sends a server request chosen by the template's change_type. SetEffect
 * records a flag that SetCull reads later, and Init must run before any click because GoTo reads
 * m_Info and m_View.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrongerItem : MonoBehaviour
{
    UISprite m_icon;

    UILabel m_title;

    UILabel m_text;

    GameObject m_goBtn;

    UILabel m_goLevel;

    UISprite m_Bg;

    /// <summary>
    /// Template row for m_Id, loaded in Init; its needLv gates the button, and its change_type,
    /// click_path and id steer ChangeUI.
    /// </summary>
    T_base_bestrong_Template m_Info;

    /// <summary>
    /// Guide highlight child; it stays visible only while isshowEffect is true and the level label
    /// is hidden.
    /// </summary>
    GameObject m_effect;

    /// <summary>
    /// Holds the last SetEffect decision, so SetCull can hide the effect and show it again without
    /// asking the view.
    /// </summary>
    bool isshowEffect = false;

    /// <summary>
    /// Owning list, set in Init; on each click it is asked whether this row's effect should stay
    /// on.
    /// </summary>
    StrongerView m_View = null;

    int m_Id;

    /// <summary>
    /// Children are looked up by exact name, so if a child is renamed in the prefab, FindChild
    /// returns null and the GetComponent or gameObject access after it throws here.
    /// </summary>
    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_title = transform.FindChild("Name").GetComponent<UILabel>();
        m_text = transform.FindChild("Text").GetComponent<UILabel>();
        m_goBtn = transform.FindChild("goButton").gameObject;
        m_goLevel = transform.FindChild("GoLevel").GetComponent<UILabel>();
        m_Bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_effect = transform.FindChild("UI_GuideType_1").gameObject;

        // Assigning onClick replaces any earlier handler on the button instead of adding another
        // one.
        UIEventListener.Get(m_goBtn).onClick = GoTo;
    }

    /// <summary>
    /// Must run after Awake because it writes to the cached widgets. The index only picks the
    /// background, so rows 0, 2 and 4 get common_black_bg and rows 1 and 3 get common_black_bg2.
    /// </summary>
    public void Init(int id, int index, StrongerView view)
    {
        m_Id = id;
        m_View = view;
        if(index % 2 == 0)
        {
            m_Bg.spriteName = "common_black_bg";
        }
        else
        {
            m_Bg.spriteName = "common_black_bg2";
        }

        m_Info = XMLManager.GetBaseStronger(id);
        m_icon.spriteName = m_Info.icon;
        m_title.text = m_Info.title;
        m_text.text = m_Info.content;
        // The level label is filled even when it will be hidden; the value 2590 is passed to
        // ComTool as it is.
        ComTool.SetReplaceLabel(m_goLevel, 2590, m_Info.needLv);
        // The label and the button are never active together: with needLv 10, a level 9 player
        // sees only the label and a level 10 player sees only the button.
        m_goLevel.gameObject.SetActive(GameManager.uInfo.level >= m_Info.needLv ? false : true);
        m_goBtn.gameObject.SetActive(GameManager.uInfo.level >= m_Info.needLv ? true : false);

    }

    void GoTo(GameObject obj)
    {
        // The effect is decided before navigation, so its state is set even when ChangeUI returns
        // early on a failed level check.
        SetEffect(m_View.ShowRedByType(m_Id));
        ChangeUI(m_Info.change_type);
    }

    /// <summary>
    /// An active level label marks the row as locked, so a locked row never shows the effect
    /// whatever isShow says. isshowEffect is cleared as well, so SetCull cannot bring the effect
    /// back.
    /// </summary>
    public void SetEffect(bool isShow)
    {
        m_effect.SetActive(isShow);
        isshowEffect = isShow;

        if(m_goLevel.gameObject.activeSelf)
        {
            m_effect.SetActive(false);
            isshowEffect = false;
        }
    }

    /// <summary>
    /// For visibility culling, only a row whose effect SetEffect turned on follows isShow. Any
    /// other row is left alone unless it is locked, in which case the effect is forced off again.
    /// </summary>
    public void SetCull(bool isShow)
    {
        if (!isshowEffect)
        {
            if (m_goLevel.gameObject.activeSelf)
            {
                m_effect.SetActive(false);
                isshowEffect = false;
            }
            return;
        }

        m_effect.SetActive(isShow);
    }

    //页面跳转
    void ChangeUI(int type)
    {
        // selectPath is set before the switch so that the cases below, such as ArmyUI, can read
        // it. A click_path of "0" clears isSelectStronger, and any other value sets it.
        UIManager.instance.selectPath = m_Info.click_path;
        if (m_Info.click_path != "0")
            UIManager.instance.isSelectStronger = true;
        else
            UIManager.instance.isSelectStronger = false;
        // Reused by every level-gated case, and each of those cases reads the first config_value
        // of its own config key.
        int level = 0;
        // Most cases that fail their level check show a fly text and return before setting
        // strongPanelType. RelicUI, TeamInstance and Union still set it to 4 after the message,
        // and ShopRuin sets nothing on either path.
        switch ((TaskType)type)
        {
            case TaskType.None:
                break;
            case TaskType.InstanceUI:
                // Opens the map, prepares the hero model and turns on the UI camera; panel type 4
                // is shared by most activity cases below.
                UIManager.instance.SetState(UIState.UI_MapPanel_new);
                CityView.instance.InitHeroModel();
                GameManager.instrance.isMapBack = false;
                UIManager.instance.UICam.SetActive(true);
                GameManager.strongPanelType = 4;
                break;
            case TaskType.GoldUI:
                // The three shop cases differ only in the ShopList value that is stored before
                // RequestStoreMsg is sent.
                GameManager.instrance.m_ShopEnums = ShopList.ShopReputation;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.DiamondUI:
                GameManager.instrance.m_ShopEnums = ShopList.ShopDiamond;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.AwardUI:
                GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                TcpSend.RequestStoreMsg();
                break;
            case TaskType.EquipUI:
                UIManager.instance.SetState(UIState.UI_EquipPanel);
                GameManager.strongPanelType = 3;
                break;
            case TaskType.HeroUI:
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                // Two kinds of row reach this case: template id 20004 gets panel type 2, and every
                // other id gets type 1.
                if (m_Info.id == 20004)
                    GameManager.strongPanelType = 2;
                else
                    GameManager.strongPanelType = 1;
                break;
            case TaskType.PVPUI:
                // A player below the configured level gets only the formatted message carrying
                // that level. For example, with a value of 15, a level 14 player sees the text and
                // nothing is requested.
                level = XMLManager.GetBaseConfigDSTplt("ArenaNeedLevel").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(821), level));
                    return;
                }
                UIManager.instance.isArenaBack = false;
                TcpSend.ReqMyArenaInfo();
                GameManager.strongPanelType = 4;
                break;
            case TaskType.ActiveUI:
                // Hands the hall view's own button to its DoOpenInterface routine.
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddDynamicBtn);
                break;
            case TaskType.PacketUI:
                UIManager.instance.SetState(UIState.UI_Bag);
                break;
            case TaskType.LadderUI:
                level = XMLManager.GetBaseConfigDSTplt("LadderLevel").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(633), level));
                    return;
                }
                TcpSend.ReqLadderData();
                GameManager.strongPanelType = 4;
                break;
            case TaskType.ChuangUI:
                level = XMLManager.GetBaseConfigDSTplt("CopterNeedLevel").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(820), level));
                    return;
                }
                TcpSend.ReqCopterInfo();
                GameManager.strongPanelType = 4;
                break;
            case TaskType.FirendUI:
                GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
                TcpSend.ReqShowFriendInfo();
                break;
            case TaskType.ArmyUI:
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                // Takes the first GlobelManager.ARMY_COUNT entries of the army data set in
                // enumeration order, then looks for the one matching strongerSelectId. A match
                // found in armyDic is shown through its ArmyInfo, and any other match through its
                // template. The first match ends the search, and with no match no icon is shown.
                int index = 0;
                List<T_base_army_Template> templist = new List<T_base_army_Template>();
                foreach (var v in XMLManager.armyDS.DataSet)
                {
                    if (index < GlobelManager.ARMY_COUNT)
                    {
                        index++;
                        templist.Add(v.Value);
                    }
                }
                int count = templist.Count;

                for (int i = 0; i < count; i++)
                {
                    ArmyInfo info = GameManager.instrance.IsContain(templist[i].id, GameManager.armyDic);
                    if (info != null)
                    {
                        if (UIManager.instance.strongerSelectId == info.armyId)
                        {
                            ArmyDetailView.instance.ShowIcon(info, true);
                            break;
                        }
                    }
                    else
                    {
                        if (UIManager.instance.strongerSelectId == templist[i].id)
                        {
                            ArmyDetailView.instance.ShowIcon(templist[i], true);
                            break;
                        }
                    }
                }

                // Asks UIManager to add its hand pointer for the selected path whenever selectPath
                // is not empty.
                if (UIManager.instance.selectPath != string.Empty)
                {
                    UIManager.instance.AddHandToUI(UIManager.instance.selectPath);
                }


                GameManager.strongPanelType = 2;
                break;
            case TaskType.ChangeGold:
                UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                break;
            case TaskType.OtcSkillUI:
                // If the openSkillsUpgrade guide check fails, the method returns without any
                // message.
                if (!UITool.CheckGuideIsOpen("openSkillsUpgrade"))
                {
                    return;
                }
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case TaskType.WorldTree:
                level = XMLManager.GetBaseConfigDSTplt("openWorldTreeLevel").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(893), level));
                    return;
                }
                // A fixed threshold of 28 applies after the configured one, and the request is
                // sent only when both pass. A player who meets the configured level but is below
                // 28 gets neither the text nor the request.
                if (GameManager.uInfo.level >= 28)
                {
                    TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
                }
                break;
            case TaskType.MineUI:
                level = XMLManager.GetBaseConfigDSTplt("openMineLevel").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), level));
                    return;
                }
                TcpSend.ReqGodeMineShow();
                GameManager.strongPanelType = 4;
                break;
            case TaskType.EliterUI:
                UIManager.instance.SetState(UIState.UI_ElitePlane);
                GameManager.strongPanelType = 4;
                break;
            case TaskType.RelicUI:
                level = XMLManager.GetBaseConfigDSTplt("relicwarOpenLevel").config_value[0];
                // Here a failed check shows the message and still falls through to set
                // strongPanelType.
                if (GameManager.uInfo.level >= level)
                {
                    TcpSend.ReqRelicwarList(0);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), level));
                }
                GameManager.strongPanelType = 4;
                break;
            case TaskType.AbyssExploration:
                level = XMLManager.GetBaseConfigDSTplt("ExploreOpenLv").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    // This message takes no level argument, so it is shown without formatting.
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(6138));
                    return;
                }
                TcpSend.ReqExploreInfo(1);
                GameManager.strongPanelType = 4;
                break;
            case TaskType.GemHangup:
                // When the guide is closed nothing happens. When it is open, a running special
                // guide has its click requirement closed after the request is sent.
                if (UITool.CheckGuideIsOpen("openAutoOutput"))
                {
                    UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                    TcpSend.ReqGameHangUpShow(true);
                    if (GuideManager.instance.m_OpebSpecialGuide)
                        GuideManager.instance.CloseNeedClick();
                }
                break;
            case TaskType.ShopRuin:
                level = XMLManager.GetBaseConfigDSTplt("relicwarOpenLevel").config_value[0];
                if (GameManager.uInfo.level >= level)
                {
                    GameManager.instrance.m_ShopEnums = ShopList.ShopRuin;
                    UIManager.instance.SetState(UIState.UI_RelicShopPanel);
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), level));
                }
                break;
            case TaskType.TeamInstance:
                level = XMLManager.GetBaseConfigDSTplt("TeamOpenLv").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(904), level));
                }
                else
                {
                    TcpSend.ReqTeamRoomEnter();
                }
                GameManager.strongPanelType = 4;
                break;
            case TaskType.MoShouBattle:
                level = XMLManager.GetBaseConfigDSTplt("CampwarOpenLv").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), level));
                    return;
                }
                Debugger.Log("阵营", "#00ff00");
                TcpSend.ReqApplyInfos();
                GameManager.strongPanelType = 4;
                break;
            case TaskType.Union:
                level = XMLManager.GetBaseConfigDSTplt("gangOpenLevel").config_value[0];
                if (GameManager.uInfo.level >= level)
                {
                    // A gangId of 0 requests the gang list with the arguments 0, 1 and an empty
                    // string; any other gangId requests gang info for the player's id.
                    if (GameManager.uInfo.gangId == 0)
                    {
                        TcpSend.ReqGangList(0, 1, string.Empty);
                    }
                    else
                    {
                        TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1500), level));
                }
                GameManager.strongPanelType = 4;
                break;
            case TaskType.HeroAchievement:
                level = XMLManager.GetBaseConfigDSTplt("CollectionOpenLv").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1380), level));
                    return;
                }
                UIManager.instance.m_reqHeroColType = HeroColReqType.OpenUI;
                TcpSend.ReqHeroCollection();
                GameManager.strongPanelType = 1;
                break;
            case TaskType.SoulMuse:
                level = XMLManager.GetBaseConfigDSTplt("SoulMarkOpenLv").config_value[0];
                if (GameManager.uInfo.level < level)
                {
                    UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1642), level));
                    return;
                }
                UIManager.instance.SetState(UIState.UI_SoulMarkPanle);

                // Template id 10008 gets panel type 1, and every other id gets type 2.
                if (m_Info.id == 10008)
                    GameManager.strongPanelType = 1;
                else
                    GameManager.strongPanelType = 2;
                break;
            case TaskType.ArmyTrain:
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel);
                // m_lastPanel must already hold a panel with an ArmyDetailView at this point.
                // Otherwise GetComponent returns null and the call throws.
                UIManager.instance.m_lastPanel.GetComponent<ArmyDetailView>().ShowAttTrainView(null);
                GameManager.strongPanelType = 2;
                break;
            case TaskType.DeepHeart:
                // The panel type is set before the request here, while other cases set it
                // afterwards.
                GameManager.strongPanelType = 1;
                TcpSend.ReqExploreHeartInfo();
                break;
            // Any other type, including None, changes nothing beyond the path and flag set above
            // the switch.
            default:
                break;
        }
    }
}
