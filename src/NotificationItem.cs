/*
 * Renders one entry of the hall notification list and routes its button to the matching feature.
 * SetInfo stores the entry's NoticeListState, picks the icon from the state's numeric value, and
 * sets a button label shared by groups of states. DoGoPanel later switches on that stored state.
 * It always closes the notification window first, then opens a panel or sends the server request
 * for that feature.
 */
using System;
using UnityEngine;

public class NotificationItem : MonoBehaviour
{
    protected UISprite m_Icon;
    protected GameObject m_MoveBtn;
    private UILabel m_BtnDesc;
    private NoticeListState m_courrentNoticeState;
    private Action mCloseAction;
    void Awake()
    {
        m_Icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_MoveBtn = transform.FindChild("btn").gameObject;
        m_BtnDesc = transform.FindChild("btn/Label").GetComponent<UILabel>();
        UIEventListener.Get(m_MoveBtn).onClick = DoGoPanel;
    }

    public void SetInfo(NoticeListState mNoticeState)
    {
        m_courrentNoticeState = mNoticeState;
        // The icon sprite is notice_ followed by the enum's integer value, so a state with value 3
        // uses notice_3.
        m_Icon.spriteName = "notice_" + (int)mNoticeState;
        // States not listed here fall to the default, which leaves the label text as it was.
        switch (mNoticeState)
        {
            case NoticeListState.Lottery:
                m_BtnDesc.text = XMLManager.GetContentDSTplt(6188);
                break;

            case NoticeListState.Task:
            case NoticeListState.Vitality:
                m_BtnDesc.text = XMLManager.GetContentDSTplt(6189);
                break;

            case NoticeListState.GetMagicStone:
                m_BtnDesc.text = XMLManager.GetContentDSTplt(6190);
                break;
            case NoticeListState.Active:
            case NoticeListState.Army:
            case NoticeListState.Hero:
            case NoticeListState.Equip:
            case NoticeListState.Friend:
            case NoticeListState.Union:
                m_BtnDesc.text = XMLManager.GetContentDSTplt(6191);
                break;
            case NoticeListState.Gem:
            case NoticeListState.Mail:
                m_BtnDesc.text = XMLManager.GetContentDSTplt(6192);
                break;
            default:
                break;
        }
    }

    void DoGoPanel(GameObject go)
    {
        // The notification window closes before routing, so it stays closed even when a case below
        // returns early or does nothing.
        HallView.instance.CloseNotification();
        switch (m_courrentNoticeState)
        {
            case NoticeListState.Active://活动
                GameManager.instrance.activityReqType = ActivityRequestType.Active;
                TcpSend.ReqActiveGetOpenMask();
                break;
            case NoticeListState.Lottery://抽卡
                GameManager.instrance.m_ShopEnums = ShopList.ShopLottery;
                TcpSend.RequestStoreMsg();
                break;
			case NoticeListState.Task:
                //check open level
                if (!UITool.CheckGuideIsOpen("openRewards"))
                {
                    return;
                }
				// Tag 0 is chosen if any existing, complete type 3 task has repeatFinish under 1;
				// otherwise tag 1.
				int m_currentTag = 1;
                for (int i = 0; i < GameManager.TaskList.Count; i++)
                {
                    TaskInfo m_task = GameManager.TaskList[i];
                    if (m_task.isExsit == 0 && m_task.taskType == 3 && m_task.isComplete && m_task.repeatFinish < 1)
                    {
						m_currentTag = 0;
                        break;
                    }
                }
                UIManager.instance.SetState(UIState.UI_TaskPanel, false,new object[]{});
				UIManager.instance.m_lastPanel.GetComponent<TaskView>().SetShowTag(m_currentTag);
                break;
            case NoticeListState.GetMagicStone://魔石
                // Below level 28, this case only closes the notification window.
                if (GameManager.uInfo.level >= 28)
                {
                    TcpSend.RequestWorldTreeShow(0, true, ActivityRequestType.Hall);
                }
                break;
            case NoticeListState.Army://部队
                UIManager.instance.selectArmyId = 0;
                UIManager.instance.SetState(UIState.UI_ArmyDetailPanel, false,new object[]{});
                break;
            case NoticeListState.Hero://英雄
                UIManager.funcState = UIFunction.ChooseHeroBag;
                TcpSend.ReqPlayerSkillPointMsg(1);
                break;
            case NoticeListState.Gem://宝石
                UIManager.instance.m_gemHangUpReqType = ActivityRequestType.Hall;
                TcpSend.ReqGameHangUpShow(true);
                // While the special guide is on, its pending click prompt is closed as well.
                if (GuideManager.instance.m_OpebSpecialGuide == true)
                {
                    GuideManager.instance.CloseNeedClick();
                }
                break;
            case NoticeListState.Mail://邮件
                HallView.instance.OpenMailUI();
                break;
            case NoticeListState.Equip: //装备
                UIManager.instance.equipBagShowType = 0;
                UIManager.instance.SetState(UIState.UI_EquipPanel, false, new object[]{});
                break;
            case NoticeListState.Friend:
                GameManager.instrance.reqFriendType = ReqFriendInfoType.EnterFriend;
                TcpSend.ReqShowFriendInfo();
                break;
            case NoticeListState.Union:
                // With gangId 0 the gang list is requested; otherwise gang info is requested for
                // this player's id.
                if (GameManager.uInfo.gangId == 0)
                {
                    TcpSend.ReqGangList(0, 1, string.Empty);
                }
                else
                {
                    TcpSend.ReqGangInfo(GameManager.uInfo.playerId);
                }
                break;
            case NoticeListState.Vitality:
                UIManager.instance.SetState(UIState.UI_VitalityPanel, false, new object[]{});
                break;
            default:
                break;
        }
    }
}
