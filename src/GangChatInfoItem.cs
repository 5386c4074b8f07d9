/*
 * Shows one private chat partner in the gang chat list with icon, name, level, VIP level, last
 * contact time and an unread marker. Clicking its button closes the gang second-level panel by
 * event. When the UnionPanel is the current UI state, it also stores the partner's name and id
 * there. It then requests the chat record with that player.
 */
using UnityEngine;

using System;

public class GangChatInfoItem : MonoBehaviour
{

    private UISprite icon;
    private UILabel mName;
    private UILabel mLevel;
    private UILabel mVipLevel;
    private UILabel mTime;
    private GameObject mBtn;
    private GameObject unReadMesPoint;
    private int mTargetPlayerId;
    private string tempName;

    void Awake()
    {
        icon = transform.FindChild("icon").GetComponent<UISprite>();
        mName = transform.FindChild("name").GetComponent<UILabel>();
        mLevel = transform.FindChild("level").GetComponent<UILabel>();
        mVipLevel =  transform.FindChild("name/vipLv").GetComponent<UILabel>();
        mTime = transform.FindChild("time").GetComponent<UILabel>();
        mBtn = transform.FindChild("Button").gameObject;
        unReadMesPoint =  transform.FindChild("Button/redPoint").gameObject;
        UIEventListener.Get(mBtn).onClick = ShowChat;
    }

    /// <summary>
    /// 设置聊天对象信息
    /// </summary>
    /// <param name="iconName">头像</param>
    /// <param name="tName">人名</param>
    /// <param name="tLevel">等级</param>
    /// <param name="lastTime">最后通信时间</param>
    /// <param name="targetPlayerId">通信目标玩家ID</param>
    /// <param name="mesNum">未读消息数</param>
    /// <param name="vipLv">VIP等级</param>
    public void SetInfo(string iconName, string tName, int tLevel, string lastTime, int targetPlayerId, int mesNum, int vipLv)
    {
        icon.spriteName = iconName;
        mName.text = tName;
        // The name is kept apart from the label so ShowChat can hand it to UnionPanel.
        tempName = tName;
        ComTool.SetReplaceLabel(mLevel, 129, tLevel.ToString());
        mTargetPlayerId = targetPlayerId;
        mTime.text = lastTime;

        // VIP level 0 hides the label; any other value shows it as "VIP " followed by the number.
        if (vipLv == 0)
        {
            mVipLevel.gameObject.SetActive(false);
        }
        else
        {
            mVipLevel.text = "VIP "+vipLv.ToString();
            mVipLevel.gameObject.SetActive(true);
        }


        // The red point shows for any positive unread count.
        unReadMesPoint.SetActive((mesNum > 0));



    }

    /// <summary>
    /// 点击显示聊天记录
    /// </summary>
    /// <param name="obj"></param>
    void ShowChat(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
        // The name and id are set on UnionPanel only in the union panel state, but the record
        // request is sent either way.
        if (UIManager.instance.uiState == UIState.UI_UnionPanel)
        {
            UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().privateChatPlayerName = tempName;
            UIManager.instance.m_lastPanel.GetComponent<UnionPanel>().privateChatPlayerId = mTargetPlayerId;
        }
        TcpSend.ReqGangChatRecordList(mTargetPlayerId);
    }

}
