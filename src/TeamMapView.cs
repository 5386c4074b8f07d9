/*
 * Drives the team map battle screen from GameManager.teamMapInfo. InitPage lays out pooled monster
 * items, reward slots, damage labels and a countdown for the round, and RefreshPage applies one
 * monster update. Both count monsters with state 0 as remaining and choose the pointer target
 * through setTarge, and an empty round triggers a room entry request. The bottom panel slides on a
 * tween whose finish callback swaps the arrow buttons. While the monster list is dragged, Update
 * points a tip arrow at the target whenever no monster is on screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TeamMapView : View {

    private UISprite m_back;
    private GameObject m_triangleUpBtn;
    private GameObject m_uiPanel;
    private GameObject m_chatBtn;
    public  GameObject m_chatBtnTip;
    private GameObject m_bottomPanel;
    private GameObject m_triangleDownBtn;
    private GameObject m_chatPanel;
    private TeamChatView m_ChatView;
    private TweenPosition m_TwenPos;
    private bool m_isUp = false;
    private GameObject m_hidePanel;
    private UILabel m_leftTime;
    private UILabel m_leftMonsterNum;
    private UILabel m_diff;
    private UILabel m_type;
    private UILabel m_Tip1Num;
    private UILabel m_Tip2Num;
    private UILabel m_Tip3Num;
    private T_base_team_map_type_Template mapType;
    private T_base_team_map_diff_Template mapDiff;
    private GameObject m_ChatTips;
    private UITable m_ChatTipTable;
    /// <summary>
    /// Round reward totals computed in InitPage and shown by setInfo.
    /// </summary>
    private int soulNum;
    private int itemNum;
    private UITable m_rewardTab;
    private List<MailRewardItem> m_rewardList = new List<MailRewardItem>();
    private GameObject m_scrollPanel;
    private List<TeamMonsterItem> m_teamMonsterItemList = new List<TeamMonsterItem>();
    private GameObject m_uiSettlement;
    private int nowMonsterNum = 0;
    private UIScrollView m_scrollView;
    private Transform m_monsterTip;
    private bool canUpdate = false;
    /// <summary>
    /// Current pointer target, with the life and run time that setTarge compares.
    /// </summary>
    private Transform m_target;
    private int m_targetHp;
    private long m_ruanTime = 100000;
    /// <summary>
    /// Damage labels Player0 to Player4. InitPage overwrites each label's object name with a player
    /// id, and RefreshPage parses it back.
    /// </summary>
    private List<UILabel> m_hurtList = new List<UILabel>();


    /// <summary>
    /// Positions indexed by member slot and panel as array[i % menberNum, panelNum % 9]. menberNum
    /// is capped at 4 to fit the first dimension.
    /// </summary>
    private Vector3[,] array = new Vector3[,] { 
        { new Vector3(-430, 88, 0), new Vector3(-301, 187, 0), new Vector3(-157, 249, 0), new Vector3(-295, -26, 0), new Vector3(-186, 58, 0), new Vector3(-28, 141, 0), new Vector3(-181,-95,0),new Vector3(-51,-18,0),new Vector3(93,55,0) },
        { new Vector3(-407, -926, 0), new Vector3(-282, -1004, 0), new Vector3(-152, -1103, 0), new Vector3(-274, -865, 0), new Vector3(-146, -947, 0), new Vector3(-10, -998, 0), new Vector3(-143,-790,0),new Vector3(-121,-880,0),new Vector3(-1,-1081,0)  },
        { new Vector3(1975,-1243,0), new Vector3(2062,-1140,0), new Vector3(2232,-1065,0), new Vector3(1814,-1175,0), new Vector3(1952,-1078,0), new Vector3(2093,-994,0), new Vector3(1711,-1101,0),new Vector3(1861,-986,0),new Vector3(1991,-911,0)  },
        { new Vector3(2078,142,0), new Vector3(2182,74,0), new Vector3(2332,4,0), new Vector3(1932,52,0), new Vector3(2106,-48,0), new Vector3(2218,-134,0), new Vector3(1747,30,0),new Vector3(1915,-74,0),new Vector3(2019,-189,0)  }
    };
	void Awake() {
        m_uiPanel = transform.FindChild("UIPanel").gameObject;
        m_scrollPanel = transform.FindChild("ScrollPanel").gameObject;
        m_back = m_uiPanel.transform.FindChild("Back").GetComponent<UISprite>();
        m_leftTime = m_uiPanel.transform.FindChild("LeftTime").GetComponent<UILabel>();
        m_leftMonsterNum = m_uiPanel.transform.FindChild("LeftMonsterNum").GetComponent<UILabel>();
        m_diff = m_uiPanel.transform.FindChild("Diff").GetComponent<UILabel>();
        m_type = m_uiPanel.transform.FindChild("Type").GetComponent<UILabel>();
        m_bottomPanel = transform.FindChild("BottomPanel").gameObject;
        m_hidePanel = m_bottomPanel.transform.FindChild("HidePanel").gameObject;
        m_triangleDownBtn = m_hidePanel.transform.FindChild("TriangleDownBtn").gameObject;
        m_Tip1Num = m_hidePanel.transform.FindChild("Tip1Num").GetComponent<UILabel>();
        m_Tip2Num = m_hidePanel.transform.FindChild("Tip2Num").GetComponent<UILabel>();
        m_Tip3Num = m_hidePanel.transform.FindChild("Tip3Num").GetComponent<UILabel>();
        m_rewardTab = m_hidePanel.transform.FindChild("RewardItemList").GetComponent<UITable>();
        m_triangleUpBtn = m_bottomPanel.transform.FindChild("TriangleUpBtn").gameObject;
        m_chatBtn = m_bottomPanel.transform.FindChild("EnterChat").gameObject;
        m_chatBtnTip = m_bottomPanel.transform.FindChild("EnterChat/TipPoint").gameObject;
        m_scrollView = transform.FindChild("ScrollPanel").GetComponent<UIScrollView>();
        m_monsterTip = m_uiPanel.transform.FindChild("Tip");

        m_ChatTips = m_bottomPanel.transform.FindChild("ChatTips").gameObject;
        m_ChatTipTable = m_bottomPanel.transform.FindChild("ChatTips/Global_ChatView/UI_Table").GetComponent<UITable>();

        for(int i=0;i<5;i++){
            m_hurtList.Add(m_uiPanel.transform.FindChild("Player" + i).GetComponent<UILabel>());
        }

        m_chatPanel = transform.FindChild("UI_ChatTeamPanel/Panel/ChatList").gameObject;
        m_ChatView = transform.FindChild("UI_ChatTeamPanel").GetComponent<TeamChatView>();
        m_ChatView.m_ChatTips = m_ChatTips;
        m_ChatView.m_ChatTipTable = m_ChatTipTable;
        m_TwenPos = m_bottomPanel.transform.GetComponent<TweenPosition>();

        // Starts expanded to match m_isUp, so the first toggle collapses the panel.
        m_hidePanel.SetActive(true);
        m_triangleDownBtn.SetActive(true);
        m_triangleUpBtn.SetActive(false);
        m_isUp = true;

        EventDelegate.Add(m_TwenPos.onFinished, new EventDelegate.Callback(OnFinishEvent));
        UIEventListener.Get(m_back.gameObject).onClick = backFun;
        UIEventListener.Get(m_triangleUpBtn).onClick = showOrHidePanel;
        UIEventListener.Get(m_triangleDownBtn).onClick = showOrHidePanel;
        UIEventListener.Get(m_chatBtn).onClick = DoEnterChat;

        // Off-screen checks in Update run only between drag start and drag finish.
        m_scrollView.onDragStarted = onStarted;
        m_scrollView.onDragFinished = onFinished;
	}

    void OnEnable() {
        canUpdate = false;
        // Clearing the settlement reference lets InitPage create the settlement again after the
        // view is re-shown.
        m_uiSettlement = null;
        GameManager.canSendMsg = true;
    }

    void OnDisable() {
        // Returns pooled items and empties both lists, so the next InitPage fetches fresh items.
        for (int i = 0; i < m_rewardList.Count; i++) {
            PoolManager.instrance.RecycleResource(m_rewardList[i].gameObject, false);
        }
        m_rewardList.Clear();

        for (int i = 0; i < m_teamMonsterItemList.Count; i++) {
            PoolManager.instrance.RecycleResource(m_teamMonsterItemList[i].gameObject, false);
        }
        m_teamMonsterItemList.Clear();
    }

    public override void RefreshPage(params object[] args) {
        TeamMonsterInfo info = (TeamMonsterInfo)args[0];
        int monsterNum = 0;
        m_targetHp = 0;
        m_ruanTime = 100000;
        // After InitPage's sort, the item list and teamMapInfo.monster share indexes, so the
        // update is written back at the same index. A non-zero state hides the item.
        for (int i =0;i< m_teamMonsterItemList.Count;i++){
            if (info.mUid == m_teamMonsterItemList[i].mUid) {
                GameManager.teamMapInfo.monster[i] = info;
                if (info.state == 0) {
                    m_teamMonsterItemList[i].refresh(info);
                } else {
                    m_teamMonsterItemList[i].gameObject.SetActive(false);
                }
            }
        }
        if(info.hurt != null){
            int hurtNum =  GameManager.teamMapInfo.hurts.Count;
            for(int i =0;i<hurtNum;i++){
                // Matches the hit's player id against the ids stored in the label names by
                // InitPage.
                int nameId = int.Parse(m_hurtList[i].name);
                if (nameId == info.hurt.player_id) {
                    ComTool.SetReplaceLabel(m_hurtList[i], 2162, info.hurt.name, info.hurt.hurt);
                    break;
                }
            }
        }
        
        // Recounts remaining monsters and chooses the target again, since m_targetHp and
        // m_ruanTime were reset above.
        for (int i=0;i< GameManager.teamMapInfo.monster.Count;i++){
            if (GameManager.teamMapInfo.monster[i].state==0) {
                monsterNum++;
                setTarge(i);
            }
        }
        ComTool.SetReplaceLabel(m_leftMonsterNum,2093,monsterNum);
        if(monsterNum==0 && GameManager.TeamRoomState==TeamType.READY){
            TcpSend.ReqTeamRoomEnter();
        }
        
    }

    public override void InitPage() {
        StopCoroutine("StartCountTime");
        int menberNum = GameManager.teamMapInfo.menberNum;
        // The reward ratio below still uses the uncapped member count.
        if (menberNum > 4) {
            menberNum = 4;
        }
        // Announces only on a round change: round 1 at once, later rounds after delayTime's
        // half-second wait.
        if(GameManager.nowRound != GameManager.teamMapInfo.round){
            if (GameManager.teamMapInfo.round == 1) {
                UIManager.instance.CreateSlowFlyText(XMLManager.GetContentDSTplt(2140));
            }else{
                StartCoroutine("delayTime");
            }
            GameManager.nowRound = GameManager.teamMapInfo.round;
        }
        mapType= XMLManager.GetTeamInstance(GameManager.teamMapInfo.mapTypeId);
        mapDiff= XMLManager.GetTeamBrush(GameManager.teamMapInfo.mapDiffId);
        soulNum = 0;
        // Sums the per-round soul rewards up to the current round, then scales by award_ratio per
        // thousand for the member count. For example, 100 and 200 at round 2 with a ratio of 500
        // give 300 × 1.5 = 450.
        for (int i = 0; i < GameManager.teamMapInfo.round;i++ ) {
            soulNum += mapDiff.award_soul[i];
        }
        soulNum = (int)(soulNum*(1+mapDiff.award_ratio[GameManager.teamMapInfo.menberNum-1]/1000f));
        itemNum = 0;
        // The item total is the same per-round sum, with no member scaling.
        for (int i = 0; i < GameManager.teamMapInfo.round; i++) {
            itemNum += mapDiff.award_item[i];
        }
        m_ChatView.InitData();

        if (GameManager.teamMapInfo.hurts != null) {
            int nameNum = GameManager.teamMapInfo.hurts.Count;
            // Shows one label per damage entry, up to five, and hides the rest.
            for (int i = 0; i < 5; i++) {
                if (i < nameNum) {
                    m_hurtList[i].gameObject.SetActive(true);
                    m_hurtList[i].name = GameManager.teamMapInfo.hurts[i].player_id.ToString();
                    ComTool.SetReplaceLabel(m_hurtList[i], 2162, GameManager.teamMapInfo.hurts[i].name, GameManager.teamMapInfo.hurts[i].hurt);
                } else {
                    m_hurtList[i].gameObject.SetActive(false);
                }
            }
        }

        m_type.text = mapType.type_name;
        m_diff.text = mapDiff.type;
        ComTool.SetReplaceLabel(m_Tip1Num,2096, GameManager.teamMapInfo.round);

        m_Tip2Num.text = GameManager.teamMapInfo.runNum + "/" + mapDiff.max_run_num;
        ComTool.SetReplaceLabel(m_Tip3Num,861,GameManager.teamMapInfo.menberNum);
        setInfo();
        StartCoroutine("StartCountTime");

        int haveNum = m_teamMonsterItemList.Count;
        int curRoundNum = GameManager.teamMapInfo.monster.Count;
        // Orders monsters by maxTime descending, then by pos ascending on ties, which fixes the
        // index each item is bound to.
        GameManager.teamMapInfo.monster.Sort((TeamMonsterInfo x, TeamMonsterInfo y) => {  
            if(x.maxTime == y.maxTime){
                return x.pos.CompareTo(y.pos);
            }
            return y.maxTime.CompareTo(x.maxTime);   
        });
        nowMonsterNum = 0;
        m_targetHp = 0;
        m_ruanTime = 10000;
        int panelNum = -1;
        GameManager.canSendMsg = true;
        // Every existing item is ended first; those reused below are initialised again.
        for(int i=0;i<haveNum;i++){
            m_teamMonsterItemList[i].setEnd();
        }

        // If there are no more items than monsters, items are reused and extras come from the
        // pool. Otherwise the surplus items stay ended.
        if (haveNum <= curRoundNum) {
            for (int i = 0; i < curRoundNum; i++) {
                // panelNum starts at -1 and rises every menberNum monsters. With menberNum 3,
                // monsters 0 to 5 get panels 0,0,0,1,1,1 and slots 0,1,2,0,1,2.
                if(i%menberNum==0){
                    panelNum ++;
                }
                if(i < haveNum){
                    m_teamMonsterItemList[i].init(GameManager.teamMapInfo.monster[i], array[i % menberNum, panelNum % 9], i % menberNum, panelNum % 3);
                }else{
                    GameObject go = PoolManager.instrance.GetResource("UI_TeamMonsterItem", m_scrollPanel.transform, LayerMask.NameToLayer("UI"));
                    TeamMonsterItem item = go.GetComponent<TeamMonsterItem>();
                    item.init(GameManager.teamMapInfo.monster[i], array[i % menberNum, panelNum % 9], i % menberNum, panelNum % 3);
                    m_teamMonsterItemList.Add(item);
                }
                if (GameManager.teamMapInfo.monster[i].state==0) {
                    nowMonsterNum ++;
                    setTarge(i);
                }
            }
            
        }else{
            for (int i =0;i<haveNum;i++){
                if (i % menberNum == 0) {
                     panelNum ++;
                }
                if(i<curRoundNum){
                    m_teamMonsterItemList[i].init(GameManager.teamMapInfo.monster[i], array[i % menberNum, panelNum % 9], i % menberNum, panelNum % 3);
                    if (GameManager.teamMapInfo.monster[i].state == 0) {
                        nowMonsterNum ++;
                        setTarge(i);
                    }
                }else{
                    m_teamMonsterItemList[i].setEnd();
                }
            }   
        }

        ComTool.SetReplaceLabel(m_leftMonsterNum, 2093, nowMonsterNum);
        // Exceeding max_run_num marks the room LOSTR without showing settlement in this call. A
        // WINR, LOSTR or WINNING state stops the clock, ends all items and shows settlement once
        // per enable. Otherwise an empty round asks for room entry.
        if (GameManager.teamMapInfo.runNum > mapDiff.max_run_num){
            GameManager.TeamRoomState = TeamType.LOSTR;
        }else if (GameManager.TeamRoomState == TeamType.WINR || GameManager.TeamRoomState == TeamType.LOSTR || GameManager.TeamRoomState == TeamType.WINNING)
        {
            StopCoroutine("StartCountTime");
            for (int j = 0; j < m_teamMonsterItemList.Count; j++) {
                m_teamMonsterItemList[j].setEnd();
            }
            if (m_uiSettlement == null) {
                m_uiSettlement = PoolManager.instrance.GetResource("UI_TeamEndSettlement",GuideManager.instance.transform, LayerMask.NameToLayer("UI"));
                m_uiSettlement.GetComponent<TeamEndSettlement>().ShowBattleEndInfo();
            }
        } else if (nowMonsterNum==0) {
                TcpSend.ReqTeamRoomEnter();
        }
    }

    /// <summary>
    /// Keeps the monster with the smallest runTime, and on equal runTime the one with more life.
    /// Callers set m_ruanTime high first, so the first remaining monster is taken.
    /// </summary>
    private void setTarge(int i){
        if(GameManager.teamMapInfo.monster[i].runTime<m_ruanTime){
            m_target = m_teamMonsterItemList[i].transform;
            m_targetHp = GameManager.teamMapInfo.monster[i].life;
            m_ruanTime = GameManager.teamMapInfo.monster[i].runTime;
        }else if(GameManager.teamMapInfo.monster[i].runTime == m_ruanTime){
            if(GameManager.teamMapInfo.monster[i].life > m_targetHp){
                m_target = m_teamMonsterItemList[i].transform;
                m_targetHp = GameManager.teamMapInfo.monster[i].life;
            }
        }
    }

    IEnumerator delayTime() {
        yield return new WaitForSeconds(0.5f);
        if (GameManager.teamMapInfo.round == 2) {
            UIManager.instance.CreateSlowFlyText(XMLManager.GetContentDSTplt(2141));
        } else if (GameManager.teamMapInfo.round == 3) {
            UIManager.instance.CreateSlowFlyText(XMLManager.GetContentDSTplt(2142));
        }
    }

    /// <summary>
    /// Slot 0 always holds the soul reward scaled by mapLevel. Slot 1 holds the item reward only
    /// when itemNum × mapLevel is positive; otherwise it is hidden or never created.
    /// </summary>
    private void setInfo() {
        int i = 0;
        if (i < m_rewardList.Count) {
            m_rewardList[i].gameObject.SetActive(true);
        } else {
            GameObject go = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTab.transform, LayerMask.NameToLayer("UI"));
            m_rewardList.Add(go.GetComponent<MailRewardItem>());
        }
        m_rewardList[i].Init(80000, soulNum*GameManager.teamMapInfo.mapLevel, RewardType.SoulMark);
        i++;

        if (i<m_rewardList.Count) {
            if (itemNum*GameManager.teamMapInfo.mapLevel>0) {
                m_rewardList[i].gameObject.SetActive(true);
                m_rewardList[i].Init(mapType.award_item, itemNum*GameManager.teamMapInfo.mapLevel, RewardType.Item);
            } else {
                m_rewardList[i].gameObject.SetActive(false);
            }
        } else {
            if (itemNum*GameManager.teamMapInfo.mapLevel > 0) {
                GameObject go = PoolManager.instrance.GetResource("UI_MailRewardItem",m_rewardTab.transform, LayerMask.NameToLayer("UI"));
                m_rewardList.Add(go.GetComponent<MailRewardItem>());
                m_rewardList[i].Init(mapType.award_item, itemNum * GameManager.teamMapInfo.mapLevel, RewardType.Item);
            }
        }

        m_rewardTab.repositionNow = true;
    }

    //面板隐藏，显示
    private void showOrHidePanel(GameObject obj) {
        // Expanding activates the hidden panel before the reverse tween, so it stays visible while
        // it slides. Collapsing leaves it active until OnFinishEvent.
        if (obj.name == "TriangleUpBtn") {
            m_isUp = true;
            m_hidePanel.SetActive(true);
            m_TwenPos.PlayReverse();
        } else {
            m_isUp = false;
            m_TwenPos.PlayForward();
        }
    }

    IEnumerator StartCountTime() {
        while (true) {
            // Counts down the shared overTime once per second, keeping the formatted text from
            // index 4 up to, but not including, its last character. At zero it shows the formatted
            // zero time and stops.
            if (GameManager.teamMapInfo.overTime > 0) {
                string ss = MyTool.GetSystemTime(GameManager.teamMapInfo.overTime, 3);
                m_leftTime.text = ss.Substring(4, ss.Length - 5);
                GameManager.teamMapInfo.overTime--;
            } else {
                m_leftTime.text = MyTool.TimeFormat(0,2);
                break;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    //面板显示或隐藏结束后响应方法
    void OnFinishEvent() {
        // Runs when the tween ends. The hidden panel is switched off only after a collapse.
        if (m_isUp) {
            m_triangleUpBtn.SetActive(false);
            m_triangleDownBtn.SetActive(true);
        } else {
            m_triangleUpBtn.SetActive(true);
            m_hidePanel.SetActive(false);
            m_triangleDownBtn.SetActive(false);
        }
    }

    public void SetChatPlayActive() {
        // Closes the chat list if it is open, then shows the chat button again.
        if (ChatPlayActive()) {
            m_ChatView.SetColoseChatListAttrubte();
        }
        SetChatBttonActive(true);
    }

    public void SetChatBttonActive(bool flag) {
        m_chatBtn.SetActive(flag);
    }
    public bool ChatPlayActive() {
        if (m_chatPanel.activeSelf == true) {
            return true;
        }
        return false;
    }

    void backFun(GameObject obj) {
        HallView.instance.DoBack(null);
    }

    /// <summary>
    /// Opens team chat, clears the unread tip, and hides the button until SetChatPlayActive
    /// restores it.
    /// </summary>
    private void DoEnterChat(GameObject go)
    {
        Debugger.Log("聊天界面", "#00ff00");
        m_chatPanel.SetActive(true);
        m_ChatView.InitPage(true);
        m_chatBtnTip.SetActive(false);
        m_chatBtn.SetActive(false);
    }

    /// <summary>
    /// During a drag, checks whether any active monster item projects inside the screen. If none
    /// does, the tip is shown and turned toward m_target.
    /// </summary>
    void Update() {
        if (canUpdate) {
            int num = m_teamMonsterItemList.Count;
            bool isOut = true;
            for (int i = 0; i < num; i++) {
                if (m_teamMonsterItemList[i].gameObject.activeSelf) {
                    Vector3 pos = UICamera.currentCamera.WorldToScreenPoint(m_teamMonsterItemList[i].transform.position);
                    if (pos.x > 0 && pos.x < Screen.width && pos.y > 0 && pos.y < Screen.height) {
                        isOut = false;
                        break;
                    }
                }
            }
            m_monsterTip.gameObject.SetActive(isOut);
            if (isOut) {
                changeRotate();
            }
        }
    }

    void changeRotate() {
        // Sets the tip's up axis to the screen-space direction from tip to target. z is dropped,
        // so it turns only within the screen plane.
        Vector3 monsterPos = UICamera.currentCamera.WorldToScreenPoint(m_target.position);
        Vector3 tipPos = UICamera.currentCamera.WorldToScreenPoint(m_monsterTip.position);
        Vector3 pos = monsterPos - tipPos;
        pos.z = 0f;
        pos = pos.normalized;
        m_monsterTip.up = pos;
    }

    private void onStarted() {
        canUpdate = true;
    }
    private void onFinished() {
        canUpdate = false;
    }
}
