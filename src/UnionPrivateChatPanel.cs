/*
 * Runs a private chat window: Init fills a table with pooled chat rows, DoSendMsg sends typed text
 * to the partner, and RefreshMailList appends rows from refresh events. Every pooled row is
 * tracked in m_mailItemList so that closing can recycle them all.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using selvavel.proto.message;

public class UnionPrivateChatPanel : MonoBehaviour {

	private UILabel m_mailFriendName;					//邮件好友名字
	private UILabel m_sendMailContent;					//邮件内容
	private UILabel m_sendBtnLab;

	private UIScrollView m_scrollView;					//邮件滑动试图
	private UITable m_table;							//邮件滑动表

	private int m_curPlayerId;							//当前使用玩家id
	private int m_curFriendId;							//当前操作对象好友id
	private TweenAlpha m_contentTA;

	GameObject noticePane;					//父节点
	int privateChatPlayerId;				//聊天对象的id

	List<GameObject> m_mailItemList = new List<GameObject>();						//邮件子项

	/// <summary>
	/// Caches children and wires the buttons; it is not Unity's Awake, so Init calls it while the
	/// name label is still unset.
	/// </summary>
	public void DoAwake()
	{
		m_mailFriendName = transform.FindChild("Name").GetComponent<UILabel>();		//获取邮件发送玩家姓名
		m_sendMailContent = transform.FindChild("Panel/Input/Label").GetComponent<UILabel>();//获取邮件内容

		m_scrollView = transform.FindChild("ItemList").GetComponent<UIScrollView>();//获取邮件滑动表
		m_table = m_scrollView.transform.FindChild("Table").GetComponent<UITable>();//获取邮件滑动表格
		m_table.onReposition = ResetPosition;
		
		UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseMail;
		UIEventListener.Get(transform.FindChild ("Button").gameObject).onClick = DoSendMsg;
	}

	/// <summary>
	/// The refresh handler is only registered while the panel is enabled, so messages that arrive
	/// while it is inactive are not added.
	/// </summary>
	void OnEnable(){
		NotifyManager.AddEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshFriendChat), RefreshMailList);	//注册发送消息事件
	}
	
	void OnDisable(){
		NotifyManager.RemoveEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_RefreshFriendChat), RefreshMailList);	//注销发送消息事件
	}

	public void Init(ResGangChatListMsg chatInfo,string privateChatPlayerName,int tprivateChatPlayerId,GameObject noticePanel){
		if (m_mailFriendName == null)
						DoAwake ();

		noticePane = noticePanel;
		privateChatPlayerId = tprivateChatPlayerId;
		// Both ids hold the same partner id: privateChatPlayerId is the send target, and
		// m_curFriendId is read by CheckFriendExist.
		m_curFriendId = tprivateChatPlayerId;
		m_mailFriendName.text = privateChatPlayerName;

		GameObject mailNode;
		int count = chatInfo.chatList.Count;
		UIWidget.Pivot mailItemCenter;
		for (int i = 0; i < count; i++) {
			GangChatInfoMsg gcim = chatInfo.chatList [i];
			mailItemCenter = UIWidget.Pivot.TopLeft;
			// Own messages use the ChatItem2 prefab aligned top-right; all others use ChatItem
			// aligned top-left.
			if (gcim.sender == GameManager.uInfo.playerId) {
				mailNode = PoolManager.instrance.GetResource ("ChatItem2", m_table.transform, LayerMask.NameToLayer ("UI"));
				mailItemCenter = UIWidget.Pivot.TopRight;
			} else {
				mailNode = PoolManager.instrance.GetResource ("ChatItem", m_table.transform, LayerMask.NameToLayer ("UI"));
			}
			mailNode.GetComponent<ChatItem>().SetPrivateChatInfo (gcim,mailItemCenter,true,ChatType.NormalSay);
			m_mailItemList.Add (mailNode);
		}
		m_table.repositionNow = true;
	}

	/// <summary>
	/// Runs after each table reposition and puts the vertical scroll bar at value 1 once the rows
	/// are laid out.
	/// </summary>
	private void ResetPosition(){
		m_scrollView.verticalScrollBar.value = 1f;
		m_scrollView.UpdatePosition ();
	}

	private void DoSendMsg(GameObject obj){
		// Empty text, or text equal to content template 827, is rejected and template 828 is shown
		// as fly text.
		if (string.IsNullOrEmpty (m_sendMailContent.text)||m_sendMailContent.text.CompareTo(XMLManager.GetContentDSTplt(827))==0) {
			UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(828));
			return;
		}
		TcpSend.ReqGangChat (privateChatPlayerId,m_sendMailContent.text);
			// The input is cleared only after a send request has gone out.
			UIInput txt = m_sendMailContent.transform.parent.GetComponent<UIInput>();
			txt.value = null;
			m_sendMailContent.text = null;
	}

	private void DoCloseMail(GameObject obj){
		// Returns every tracked row to the pool, then hides this panel and shows the parent notice
		// panel if one was given.
		int count = m_mailItemList.Count;
		for (int i = 0; i < count; i++) {
			PoolManager.instrance.RecycleResource(m_mailItemList[i], false);
		}
					
		m_mailItemList.Clear ();
		UIManager.instance.hallView.CloseMask();
		NotifyManager.RaiseEventHandle (Enum.GetName (typeof(FunctionAction), FunctionAction.Action_CloseGangSecondUI));
		
		gameObject.SetActive(false);
		if (noticePane)noticePane.SetActive (true);
	}

	//刷新聊天消息列表
	public void RefreshMailList(params object[] args){
		if (!gameObject.activeSelf)
			return;
		GangChatInfoMsg gcim = (GangChatInfoMsg)args [0];
		// Keeps at most MAX_FRIEND_CHAT_NUM rows here: at the cap, the oldest row is recycled
		// before the new one is added.
		if (m_mailItemList.Count >= GlobelManager.MAX_FRIEND_CHAT_NUM) {
			PoolManager.instrance.RecycleResource (m_mailItemList [0], false);
			m_mailItemList.RemoveAt (0);
		}
		GameObject mailNode;
		UIWidget.Pivot mailItemCenter = UIWidget.Pivot.TopLeft;
		if (gcim.sender == GameManager.uInfo.playerId) {
			mailNode = PoolManager.instrance.GetResource ("ChatItem2", m_table.transform, LayerMask.NameToLayer ("UI"));
			mailItemCenter = UIWidget.Pivot.TopRight;
		} else {
			mailNode = PoolManager.instrance.GetResource ("ChatItem", m_table.transform, LayerMask.NameToLayer ("UI"));
		}
		mailNode.GetComponent<ChatItem>().SetPrivateChatInfo (gcim,mailItemCenter,true,ChatType.NormalSay);
		m_mailItemList.Add (mailNode);

		m_table.repositionNow = true;
	}

	//检查当前聊天对象是否在好友列表里
	public void CheckFriendExist(){
		int count = GameManager.friendList.Count;
		for (int i = 0; i < count; i++) {
			if(GameManager.friendList[i].id == m_curFriendId){
				if(GameManager.friendList[i].state == 0){
					UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(862));
					UIManager.instance.hallView.CloseMask();
					gameObject.SetActive(false);
				}
				return;
			}
		}
		UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(862));
		UIManager.instance.hallView.CloseMask();
		gameObject.SetActive(false);
	}
}
