/*
 * Runs the friends screen: a list of friend, request or recommended-player rows, three bottom
 * action buttons and three tab buttons. Awake finds the child widgets, pre-creates pooled rows and
 * reads two config limits. InitPage selects a tab, and DoChangeTag then calls ChangeUI, which
 * restyles the buttons and fills the rows through CreateMyFriend. Every row rebuild asks the
 * UITable to reposition, which calls back into ResetPosition to restore scrolling and culling. The
 * state kept in m_curUIState decides what each bottom button sends in ClickBtn, and the handlers
 * registered in OnEnable open the mail and world-tree panels or close the shared mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// 好友主界面Ctrl
/// </summary>
public class FriendView : View
{
    #region 主界面元件
    /// <summary>
    /// 好友数量显示Lab
    /// </summary>
    private UILabel m_friendNumLab;
    /// <summary>
    /// 好友列表
    /// </summary>
    private List<FriendItem> m_itemList = new List<FriendItem>();
    /// <summary>
    /// 好友列表ScrollView
    /// </summary>
    private UIScrollView m_itemScrollView;
    /// <summary>
    /// 好友列表Table
    /// </summary>
    private UITable m_itemTable;
    
    /// <summary>
    /// 用来临时存Obj的值
    /// </summary>
    private GameObject m_obj;
    /// <summary>
    /// 当前显示的UI状态
    /// </summary>
    private FriendUIState m_curUIState;
    /// <summary>
    /// 按钮列表
    /// </summary>
    private List<GameObject> m_btnList = new List<GameObject>();
    /// <summary>
    /// 搜索
    /// </summary>
    private GameObject m_seachObj;
    
    /// <summary>
    /// The search input's label; its text is sent as the search term when the "Search" object is
    /// clicked.
    /// </summary>
    private UILabel m_serchIdLab;
    /// <summary>
    /// 按钮标签列表
    /// </summary>
    private List<UILabel> m_btnLabList = new List<UILabel>();
    /// <summary>
    /// 页签按钮列表
    /// </summary>
    private List<GameObject> m_tagBtnList = new List<GameObject>();
    /// <summary>
    /// 上一个选中的页签按钮
    /// </summary>
    private GameObject m_lastTagObj;
    /// <summary>
    /// When true, the next table reposition scrolls the list back to its start; InitPage(false)
    /// clears it so that one rebuild keeps the current scroll position, and ResetPosition sets it
    /// back to true.
    /// </summary>
    private bool m_resetFlag = true;

    /// <summary>
    /// 好友 上限
    /// </summary>
    private int m_friendMaxNum;
    #endregion

    /// <summary>
    /// 邮件界面
    /// </summary>
    private GameObject m_mailObj;

    /// <summary>
    /// 好友红点
    /// </summary>
    private GameObject m_friendPoint;
    /// <summary>
    /// 请求红点
    /// </summary>
    private GameObject m_requestPoint;

    /// <summary>
    /// 世界树
    /// </summary>
    private GameObject m_treeObj;

    /// <summary>
    /// 添加好友状态   0：手动  1：推荐
    /// </summary>
    public static int addFriendState;

    /// <summary>
    /// 显示的子物体数
    /// </summary>
    private int m_showItemNum;

    /// <summary>
    /// 遮罩
    /// </summary>
    private GameObject m_mask;
    #region 私有

    /// <summary>
    /// 请求赠送/领取 体力好友数 上限
    /// </summary>
    private int m_gainGetFriendMax;

    private static Dictionary<string, int> abx;

    private static Dictionary<string, int> aby;


    #endregion


    #region MonoBehaviour
    /// <summary>
    /// Finds every widget by its fixed child path, so renaming or moving a child in the prefab
    /// breaks these lookups. The button and tab objects must be named "0", "1" and "2", because
    /// ClickBtn and DoChangeTag switch on those names.
    /// </summary>
    private void Awake()
    {
        m_friendNumLab = transform.FindChild("Buttom/Num").GetComponent<UILabel>();
        m_itemScrollView = transform.FindChild("Top/ItemList").GetComponent<UIScrollView>();
        // Once scrolling stops with three or fewer rows shown, the scroll view is switched off so
        // the short list cannot be dragged; ResetPosition switches it on again on the next
        // reposition.
        m_itemScrollView.onStoppedMoving = delegate
        {
            if (m_showItemNum <= 3)
            {
                m_itemScrollView.enabled = false;
            }
        };
        m_itemTable = m_itemScrollView.transform.FindChild("Table").GetComponent<UITable>();
        m_seachObj = transform.FindChild("Buttom/Search").gameObject;
        m_serchIdLab = m_seachObj.transform.FindChild("Input").GetComponent<UILabel>();

        m_mailObj = transform.FindChild("Top/Mail").gameObject;
        m_mailObj.GetComponent<FriendMail>().DoAwake();

        // CreateMyFriend sets repositionNow, and NGUI raises onReposition once the table has been
        // laid out, so ResetPosition runs after every list rebuild.
        m_itemTable.onReposition = ResetPosition;

        m_treeObj = transform.FindChild("WorldTreePanel").gameObject;
        m_treeObj.GetComponent<InnerView>().DoAwake();

        m_mask = transform.FindChild("Top/Mask").gameObject;
        #region 按钮
        UIEventListener.Get(m_seachObj).onClick = ClickBtn;
        string btnPath = "Buttom/Buttons/";
        // Each bottom button gets the same ClickBtn handler, and the order in m_btnList and
        // m_btnLabList matches the child names, so index i is button "i".
        for (int i = 0; i < 3; i++)
        {
            m_obj = transform.FindChild(btnPath + i).gameObject;
            UIEventListener.Get(m_obj).onClick = ClickBtn;
            m_btnList.Add(m_obj);
            m_btnLabList.Add(m_obj.transform.FindChild("Label").GetComponent<UILabel>());
        }
        btnPath = "Top/TagButtons/";
        // Tab "0" holds the new-friend red dot and tab "1" the pending-request red dot; tab "2"
        // has none stored.
        for (int i = 0; i < 3; i++)
        {
            m_obj = transform.FindChild(btnPath + i).gameObject;
            UIEventListener.Get(m_obj).onClick = DoChangeTag;
            m_tagBtnList.Add(m_obj);
            if (i == 0)
            {
                m_friendPoint = m_obj.transform.FindChild("TipsPoint").gameObject;
            }
            else if (i == 1)
            {
                m_requestPoint = m_obj.transform.FindChild("TipsPoint").gameObject;
            }
        }
        #endregion
        #region 初始化列表
        // Pre-creates ten pooled rows under the table; CreateMyFriend adds more when a list is
        // longer and never removes any.
        for (int i = 0; i < 10; i++)
        {
            m_obj = PoolManager.instrance.GetResource("UI_FriendItem", m_itemTable.transform, LayerMask.NameToLayer("UI"));
            m_itemList.Add(m_obj.GetComponent<FriendItem>());
        }
        #endregion
        m_itemTable.repositionNow = true;
        m_curUIState = FriendUIState.Main;

        // Both limits come from the first entry of the base config: the friend cap shown as
        // "count/max", and the cap on how many energy gifts can be received.
        m_friendMaxNum = XMLManager.GetBaseConfigDSTplt("friendMaxNum").config_value[0];

        m_gainGetFriendMax = XMLManager.GetBaseConfigDSTplt("gainFriendCount").config_value[0];
    }

    /// <summary>
    /// Each handler added here is removed in OnDisable under the same event name, so the view only
    /// reacts to these notifications while it is active.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowFriendMail), ShowFriendMail);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshRecommendFriend), RefreshRecommendFriend);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenFriendWorldTree), ShowWorldTree);

        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseFriendMask), CloseMask);
	}

    /// <summary>
    /// Re-enables the last selected tab, sets its sprite height to 83 and forgets it, and sets the
    /// state to None. As a result, the next InitPage starts from tab "0" in Main mode rather than
    /// the tab used before.
    /// </summary>
    void OnDisable()
    {
        if (null != m_lastTagObj)
        {
            m_lastTagObj.GetComponent<UIButton>().isEnabled = true;
            m_lastTagObj.GetComponent<UISprite>().height = 83;
            m_lastTagObj = null;
        }
        m_curUIState = FriendUIState.None;

        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowFriendMail), ShowFriendMail);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshRecommendFriend), RefreshRecommendFriend);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_OpenFriendWorldTree), ShowWorldTree);

        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseFriendMask), CloseMask);
    }


    /// <summary>
    /// An optional first argument must be a bool; the cast throws for any other type. It sets
    /// m_resetFlag before the normal refresh runs.
    /// </summary>
    public override void InitPage(params object[] args)
    {
        if (args.Length > 0)
        {
            m_resetFlag = (bool)args[0];
        }
        InitPage();
    }
    public override void InitPage()
    {
        // Stopping by name before starting keeps one countdown running, even when InitPage is
        // called many times.
        StopCoroutine("StartCountSysTime");
        StartCoroutine("StartCountSysTime");        
        // Example: 12 friends with a friendMaxNum of 50 shows "12/50".
        m_friendNumLab.text = GameManager.friendList.Count + "/" + m_friendMaxNum;
        if (GameManager.requestFriendList.Count > 0)
        {
            m_requestPoint.SetActive(true);
        }
        else
        {
            m_requestPoint.SetActive(false);
        }
        if (GameManager.instrance.isNewFriendTip)
        {
            m_friendPoint.SetActive(true);
        }
        else
        {
            m_friendPoint.SetActive(false);
        }
        // Re-selecting the remembered tab rebuilds its list with fresh data. If no tab is
        // remembered, as after OnDisable, tab "0" is used.
        if (null != m_lastTagObj)
        {
            DoChangeTag(m_lastTagObj);
        }
        else
        {
            DoChangeTag(m_tagBtnList[0]);
        }
        // If the mail panel is already open, it re-checks its friend against the refreshed data.
        if (m_mailObj.activeSelf)
        {
            m_mailObj.GetComponent<FriendMail>().CheckFriendExist();
        }

    }


    /// <summary>
    /// 点击
    /// </summary>
    /// <param name="obj"></param>
    void ClickBtn(GameObject obj)
    {
        // Free friend slots. Example: a cap of 50 and 48 friends gives 2, so "accept all" or "add
        // all" handles at most two players.
        int maxNum = m_friendMaxNum - GameManager.friendList.Count;
        List<int> friendIdList = new List<int>();
        // The same three buttons do different jobs per state: "0" toggles between Main and Delete,
        // "1" is send-all, reject-all or new recommendations, and "2" is receive-all, accept-all
        // or add-all. The greyed colours set in ChangeUI do not block clicks, so every branch
        // re-checks its own conditions.
        switch (obj.name)
        {
            #region 按钮
            case "0":
                switch (m_curUIState)
                {
                    case FriendUIState.Main:
                        // Delete mode is only entered when there is at least one friend to remove.
                        if (GameManager.friendList.Count > 0)
                        {
                            ChangeUI(FriendUIState.Delete);
                        }
                        break;
                    case FriendUIState.Delete:
                        ChangeUI(FriendUIState.Main);
                        break;

                }
                break;
            case "1":
                int count = 0;
                switch (m_curUIState)
                {
                    #region 一键赠送
                    case FriendUIState.Main:
                        Debugger.Log("一键赠送", "#00ff00");

                        friendIdList = SendPresentEnergyFriend();

                        if(friendIdList.Count == 0)
                        {
                            return;
                        }

                        // Sends the ids of friend records, not player ids, for every friend who
                        // has not yet received a gift from this player.
                        TcpSend.ReqPresentEnergy(friendIdList);
                        break;

                    #endregion
                    #region 全部拒绝
                    case FriendUIState.Request:
                        Debugger.Log("全部拒绝", "#00ff00");
                        count = GameManager.requestFriendList.Count;
                        for (int i = 0; i < count; i++)
                        {
                            friendIdList.Add(GameManager.requestFriendList[i].id);

                        }
                        if(friendIdList.Count == 0)
                        {
                            return;
                        }


                        // The second argument is 0 in the reject-all branch and 1 in the
                        // accept-all branch below.
                        TcpSend.ReqAgreeFriendApply(friendIdList, 0);
                        break;
                    #endregion
                    #region 换一批
                    case FriendUIState.Add:
                        Debugger.Log("换一批", "#ff00ff");
                        // Marks the next friend list as recommended (1), in contrast to the manual
                        // search below (0).
                        FriendView.addFriendState = 1;
                        TcpSend.ReqRecommendFriend(1);
                        break;
                    #endregion
                }
                break;
            case "2":
                switch (m_curUIState)
                {
                    case FriendUIState.Main:
                        Debugger.Log("一键领取", "#00ff00");
                        friendIdList = GetPresentEnergyFriend();

                        // The limit is checked after the list is built, so once the receive count
                        // has reached m_gainGetFriendMax a message is shown and nothing is sent.
                        if (GameManager.uInfo.getPresentTimes >= m_gainGetFriendMax)
                        {
                            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1357));
                            return;
                        }
                        if (friendIdList.Count == 0)
                        {
                            return;
                        }
                        TcpSend.ReqGetPresentEnergy(friendIdList);

                        break;
                    #region 全部同意
                    case FriendUIState.Request:
                        Debugger.Log("全部同意", "#00ff00");
                        count = GameManager.requestFriendList.Count;
                        // This break leaves the for loop, not the switch. Example: with maxNum 2
                        // and three requests, the first two ids are kept, the limit message is
                        // shown, and the two are still sent.
                        for (int i = 0; i < count; i++)
                        {
                            if (friendIdList.Count < maxNum)
                            {                                
                                friendIdList.Add(GameManager.requestFriendList[i].id);
                            }
                            else
                            {
                                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));
                                break;
                            }
                        }

                        if (friendIdList.Count == 0)
                        {
                            return;
                        }
                        TcpSend.ReqAgreeFriendApply(friendIdList, 1);
                        break;
                    #endregion
                    #region 添加
                    case FriendUIState.Add:
                        Debugger.Log("全部添加", "#ff00ff");
                        if (GameManager.findFriendList.Count > 0)
                        {
                            count = GameManager.findFriendList.Count;
                            for (int i = 0; i < count; i++)
                            {
                                if (i < maxNum)
                                {
                                    // Each found record holds two player ids; the one that is not
                                    // the local player is the player to apply to, and one request
                                    // is sent per player.
                                    TcpSend.ReqApplyFriend(GameManager.findFriendList[i].playerIdA == GameManager.uInfo.playerId ? GameManager.findFriendList[i].playerIdB : GameManager.findFriendList[i].playerIdA);
                                }
                                else
                                {
                                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(808));
                                    break;
                                }
                            }
                        }
                        break;
                    #endregion
                }

                break;
            case "Search":
                Debugger.Log("查找玩家", "#00ff00");
                // An empty search box shows a message instead of sending a request.
                if (!string.IsNullOrEmpty(m_serchIdLab.text))
                {
                    FriendView.addFriendState = 0;
                    TcpSend.ReqSearchFriend(m_serchIdLab.text, 0);
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(930));
                }
                break;
                #endregion
        }
    }
    /// <summary>
    /// 创建我的好友列表
    /// </summary>
    /// <param name="list"></param>
    void CreateMyFriend(FriendUIState state, List<FriendInfo> list)
    {
        if (null == list)
        {
            return;
        }
        // Culling is turned off while rows are switched on and refilled; ResetPosition turns it
        // back on after the table has been laid out.
        m_itemTable.GetComponent<UICullContent>().working = false;
        m_showItemNum = list.Count;
        for (int i = 0; i < m_showItemNum; i++)
        {
            if (i >= m_itemList.Count)
            {
                m_obj = PoolManager.instrance.GetResource("UI_FriendItem", m_itemTable.transform, LayerMask.NameToLayer("UI"));
                m_itemList.Add(m_obj.GetComponent<FriendItem>());
            }
            m_itemList[i].gameObject.SetActive(true);
            // Each row gets the UI state, so it can show the controls for that mode, and whether
            // the mail panel is open.
            m_itemList[i].Init(list[i], state, m_mailObj.activeSelf);
        }
        if (m_showItemNum < m_itemList.Count)
        {
            int itemCount = m_itemList.Count;
            for (int i = m_showItemNum; i < itemCount; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        // If every row fits in the panel height, the list is always scrolled back to its start.
        // Example: a panel 648 high gives 648 / 216 = 3, so three or fewer rows force the reset.
        if (m_showItemNum <= m_itemScrollView.GetComponent<UIPanel>().height / 216f)
        {
            m_resetFlag = true;
        }
        m_itemTable.repositionNow = true;
    }

    /// <summary>
    /// Runs on the recommend-refresh notification, after the requested list has arrived in
    /// GameManager.findFriendList. It refills the rows in Add mode and greys "add all" when nothing
    /// was found.
    /// </summary>
    private void RefreshRecommendFriend(params object[] args)
    {
        this.CreateMyFriend(FriendUIState.Add, GameManager.findFriendList);
        m_btnList[2].GetComponent<UISprite>().color = GameManager.findFriendList.Count == 0 ? Color.black : Color.white;
    }

    /// <summary>
    /// 改变UI状态
    /// </summary>
    /// <param name="state"></param>
    void ChangeUI(FriendUIState state)
    {
        m_curUIState = state;
        switch (state)
        {
            case FriendUIState.Main:
                m_friendNumLab.gameObject.SetActive(true);
                m_seachObj.SetActive(false);
                m_btnList[0].SetActive(true);
                m_btnList[1].SetActive(true);
                m_btnList[2].SetActive(true);
                m_btnList[0].GetComponent<UISprite>().color = GameManager.friendList.Count > 0 ? Color.white : Color.black;
                m_btnList[1].GetComponent<UISprite>().color = SendPresentEnergyFriend().Count > 0 ? Color.white : Color.black;
                // "Receive all" stays live only while the receive count is below its cap and at
                // least one friend has a gift waiting.
                m_btnList[2].GetComponent<UISprite>().color = GameManager.uInfo.getPresentTimes < m_gainGetFriendMax && GetPresentEnergyFriend().Count > 0 ? Color.white : Color.black;
                m_btnList[1].GetComponent<UISprite>().spriteName = "common_yellow_btn";
                m_btnList[2].GetComponent<UISprite>().spriteName = "common_yellow_btn";
                m_btnLabList[1].effectColor = new Color(145f / 255f, 73f / 255f, 0);
                m_btnLabList[2].effectColor = new Color(145f / 255f, 73f / 255f, 0);

                ComTool.SetLabel(m_btnLabList[0], 779);
                ComTool.SetLabel(m_btnLabList[1], 782);
                ComTool.SetLabel(m_btnLabList[2], 783);

                CreateMyFriend(state, GameManager.friendList);
                break;

            case FriendUIState.Add:
                m_friendNumLab.gameObject.SetActive(false);
                m_seachObj.SetActive(true);
                m_btnList[0].SetActive(false);
                m_btnList[1].SetActive(true);
                m_btnList[2].SetActive(true);

                ComTool.SetLabel(m_btnLabList[1], 891);
                ComTool.SetLabel(m_btnLabList[2], 892);
                FriendView.addFriendState = 1;
                // Sends -1 on entering the tab, while "new batch" in ClickBtn sends 1.
                TcpSend.ReqRecommendFriend(-1);

                m_btnList[1].GetComponent<UISprite>().color = Color.white;
                m_btnList[2].GetComponent<UISprite>().color = GameManager.findFriendList.Count == 0 ? Color.black : Color.white;
                m_btnList[1].GetComponent<UISprite>().spriteName = "common_yellow_btn";
                m_btnList[2].GetComponent<UISprite>().spriteName = "common_yellow_btn";
                m_btnLabList[1].effectColor = new Color(145f / 255f, 73f / 255f, 0);

                break;

            case FriendUIState.Delete:

                #region UILab赋值
                m_friendNumLab.gameObject.SetActive(true);
                m_seachObj.SetActive(false);
                m_btnList[0].SetActive(true);
                m_btnList[1].SetActive(false);
                m_btnList[2].SetActive(false);

                ComTool.SetLabel(m_btnLabList[0], 931);
                #endregion

                CreateMyFriend(state, GameManager.friendList);
                break;

            case FriendUIState.Request:
                m_friendNumLab.gameObject.SetActive(true);
                m_seachObj.SetActive(false);
                m_btnList[0].SetActive(false);
                m_btnList[1].SetActive(true);
                m_btnList[2].SetActive(true);
                m_btnList[1].GetComponent<UISprite>().color = GameManager.requestFriendList.Count == 0 ? Color.black : Color.white;
                m_btnList[2].GetComponent<UISprite>().color = GameManager.requestFriendList.Count == 0 ? Color.black : Color.white;
                // With pending requests, "reject all" switches to the blue sprite and blue
                // outline; with none, it keeps the yellow look of the other states.
                m_btnList[1].GetComponent<UISprite>().spriteName = GameManager.requestFriendList.Count == 0 ? "common_yellow_btn" : "common_blue_btn";
                m_btnLabList[1].effectColor = GameManager.requestFriendList.Count == 0 ? new Color(145f / 255f, 73f / 255f, 0) : new Color(11f / 255f, 92f / 255f, 1f);
                ComTool.SetLabel(m_btnLabList[1], 785);
                ComTool.SetLabel(m_btnLabList[2], 784);

                m_btnList[1].GetComponent<UISprite>().color = GameManager.requestFriendList.Count == 0 ? Color.black : Color.white;
                CreateMyFriend(state, GameManager.requestFriendList);
                break;
        }
    }

    /// <summary>
    /// 筛选可赠送友情点好友
    /// </summary>
    /// <returns></returns>
    List<int> SendPresentEnergyFriend()
    {
        List<int> energyFriendList = new List<int>();
        int c = GameManager.friendList.Count;
        for (int i = 0; i < c; i++)
        {
            if (GameManager.uInfo.playerId == GameManager.friendList[i].playerIdA && GameManager.friendList[i].presentB == 0 ||
                GameManager.uInfo.playerId == GameManager.friendList[i].playerIdB && GameManager.friendList[i].presentA == 0)
            {
                energyFriendList.Add(GameManager.friendList[i].id);
            }
        }
        return energyFriendList;
    }

    /// <summary>
    /// 筛选可领取体力好友
    /// </summary>
    /// <returns></returns>
    List<int> GetPresentEnergyFriend()
    {
        List<int> energyFriendList = new List<int>();
        int c = GameManager.friendList.Count;
        for (int i = 0; i < c; i++)
        {
            if (GameManager.uInfo.playerId == GameManager.friendList[i].playerIdA && GameManager.friendList[i].presentA == 1 ||
               GameManager.uInfo.playerId == GameManager.friendList[i].playerIdB && GameManager.friendList[i].presentB == 1)
            {
                energyFriendList.Add(GameManager.friendList[i].id);
            }
            if (GameManager.uInfo.getPresentTimes + energyFriendList.Count >= m_gainGetFriendMax)
            {
                break;
            }
        }
        return energyFriendList;
    }

    /// <summary>
    /// Disables the clicked tab's button so it cannot be clicked again while selected, and
    /// re-enables the tab selected before it.
    /// </summary>
    void DoChangeTag(GameObject obj)
    {
        if (null != m_lastTagObj)
        {
            m_lastTagObj.GetComponent<UIButton>().isEnabled = true;
        }
        m_lastTagObj = obj;
        m_lastTagObj.GetComponent<UIButton>().isEnabled = false;

        switch (obj.name)
        {
            case "0":
                // Tab "0" keeps Delete mode if it was active; in every other state, including
                // None, it shows the Main list. Opening it also clears the new-friend tip.
                if (m_curUIState == FriendUIState.Delete)
                {
                    ChangeUI(FriendUIState.Delete);
                }
                else
                {
                    ChangeUI(FriendUIState.Main);
                }
                GameManager.instrance.isNewFriendTip = false;
                m_friendPoint.SetActive(false);
                break;
            case "1":
                ChangeUI(FriendUIState.Request);
                break;
            case "2":
                ChangeUI(FriendUIState.Add);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Called after the table has laid out its rows. It enables scrolling again, then either jumps
    /// to the start or nudges the vertical scrollbar by 0.001 and updates, which keeps the current
    /// position while refreshing the view. It then restores the reset default and lets culling
    /// collect the new rows.
    /// </summary>
    private void ResetPosition()
    {
        m_itemScrollView.enabled = true;
        if (m_resetFlag)
        {
            m_itemScrollView.ResetPosition();
        }
        else
        {
            m_itemScrollView.verticalScrollBar.value += 0.001f;
            m_itemScrollView.UpdatePosition();
        }
        m_resetFlag = true;
        m_itemTable.GetComponent<UICullContent>().CollectChild();
        m_itemTable.GetComponent<UICullContent>().working = true;
    }

    /// <summary>
    /// 显示邮件
    /// </summary>
    /// <param name="args"></param>
    private void ShowFriendMail(params object[] args)
    {
        this.m_mask.SetActive(true);
        this.m_mask.GetComponent<TweenAlpha>().ResetToBeginning();
        this.m_mask.GetComponent<TweenAlpha>().PlayForward();

        FriendInfo friend = UIManager.instance.selectFriendInfo;
        m_mailObj.SetActive(true);

        m_mailObj.GetComponent<TweenScale>().ResetToBeginning();
        m_mailObj.GetComponent<TweenScale>().PlayForward();

        m_mailObj.GetComponent<FriendMail>().Init(GameManager.uInfo.playerId == friend.playerIdA ? friend.playerIdB : friend.playerIdA, friend.id);
		UIManager.instance.hallView.OpenMask(false);
    }

    /// <summary>
    /// Works on a local copy of the system time and decrements the shared GameManager counter once
    /// per second until that copy drops below zero. Example: starting at 3, it waits and decrements
    /// four times.
    /// </summary>
    IEnumerator StartCountSysTime()
    {
        int time = GameManager.instrance.curSysTime;
        
        while (time >= 0)
        {
            yield return new WaitForSeconds(1);
            GameManager.instrance.curSysTime--;
            time--;
        }
    }

    /// <summary>
    /// 打开世界树
    /// </summary>
    /// <param name="args"></param>
    private void ShowWorldTree(params object[] args)
    {
        m_mask.SetActive(true);
        this.m_mask.GetComponent<TweenAlpha>().ResetToBeginning();
        this.m_mask.GetComponent<TweenAlpha>().PlayForward();
        m_treeObj.SetActive(true);
        m_treeObj.GetComponent<TweenScale>().ResetToBeginning();
        m_treeObj.GetComponent<TweenScale>().PlayForward();

        m_treeObj.GetComponent<InnerView>().InitPage();
    }

    private void CloseMask(params object[] args)
    {
        m_mask.SetActive(false);
    }
}

/// <summary>
/// 好友界面UI状态
/// </summary>
public enum FriendUIState
{
    /// <summary>
    /// Set by OnDisable. ChangeUI has no case for it, and tab "0" handles it the same way as Main.
    /// </summary>
    None,
    /// <summary>
    /// 主界面列表
    /// </summary>
    Main,

    /// <summary>
    /// 申请列表
    /// </summary>
    Request,
    /// <summary>
    /// 添加列表
    /// </summary>
    Add,
    /// <summary>
    /// 删除好友列表
    /// </summary>
    Delete
}
