/*
 * Runs the daily lottery panel. The panel has seven slot columns, a progress bar with a chosen
 * reward, and a popup for picking that reward from configured tiers. Clicks send requests through
 * TcpSend, and server replies arrive through NotifyManager events registered in OnEnable. Each
 * reply rebuilds the view from UIManager's active draw data through InitPage and SetData. SetData
 * turns the active id into one hit flag per column and sets every button's colour, which the click
 * handlers read back before acting. After a draw, StartLotteryBack starts one StartRoll coroutine
 * per column that was not already a hit, and the last one to stop refreshes the page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Button colours double as state. White means the action is available; black means it is refused
/// with a floating message. Changing the colours in SetData, ShowSelectPanel or SelectItem
/// therefore changes what StartLottery, ResetLottery, GetReward and ConfirmChoose allow.
/// </summary>
public class DailyLotteryView : View
{
    /// <summary>
    /// 提取按钮
    /// </summary>
    private UISprite m_getBtn;
    /// <summary>
    /// 进度显示
    /// </summary>
    private UISlider m_slider;
    /// <summary>
    /// 进度Label
    /// </summary>
    private UILabel m_sliderLabel;
    /// <summary>
    /// 钱
    /// </summary>
    private UILabel m_money;
    /// <summary>
    /// 当前进度
    /// </summary>
    private UILabel m_schedule;
    /// <summary>
    /// 开始按钮
    /// </summary>
    private UISprite m_startBtn;
    /// <summary>
    /// 开始按钮Label
    /// </summary>
    private UILabel m_startBtnLabel;
    /// <summary>
    /// 拥有开始数量
    /// </summary>
    private UILabel m_haveStart;
    /// <summary>
    /// 开始消费的钻石
    /// </summary>
    private UILabel m_coseDiamondStart;
    /// <summary>
    /// 拥有重置数量
    /// </summary>
    private UILabel m_haveRest;
    /// <summary>
    /// 重置消费的钻石
    /// </summary>
    private UILabel m_coseDiamondReset;
    /// <summary>
    /// 重置按钮
    /// </summary>
    private UISprite m_restBtn;
    /// <summary>
    /// 重置按钮Label
    /// </summary>
    private UILabel m_restBtnLabel;
    /// <summary>
    /// 奖励物品
    /// </summary>
    private MailRewardItem m_RewardItem;
    /// <summary>
    /// 奖励为空的物品
    /// </summary>
    private GameObject m_nullObj;
    /// <summary>
    /// 选择奖励的图标
    /// </summary>
    private UISprite m_nullIcon;
    /// <summary>
    /// 选择界面
    /// </summary>
    private GameObject selectPanel;
    /// <summary>
    /// 选择界面确认按钮
    /// </summary>
    private UISprite m_confirmBtn;
    /// <summary>
    /// 选择界面取消按钮
    /// </summary>
    private UISprite m_cancelBtn;
    /// <summary>
    /// 底部按钮列表
    /// </summary>
    private List<UISprite> btnList = new List<UISprite>();
    /// <summary>
    /// 滑动试图
    /// </summary>
    private UIScrollView targetView;
    /// <summary>
    /// 滑动试图下方的table
    /// </summary>
    private UITable targetTable;
    /// <summary>
    /// 道具列表
    /// </summary>
    private List<GameObject> m_itemList = new List<GameObject>();
    /// <summary>
    /// 正在转动的列
    /// </summary>
    private List<int> m_numList = new List<int>();
    /// <summary>
    /// 当前按钮状态
    /// </summary>
    private int nowBtnType;
    /// <summary>
    /// 用来显示的七个转动的结果
    /// </summary>
    private List<List<DailyLotteryIcon>> resultList = new List<List<DailyLotteryIcon>>();
    /// <summary>
    /// 临时的item显示id信息
    /// </summary>
    private List<int> itemInfo = new List<int>();
    /// <summary>
    /// 滚动用的UIBar
    /// </summary>
    private List<List<UIScrollBar>> scrollBarList = new List<List<UIScrollBar>>();
    /// <summary>
    /// 滚动用的UIGrid
    /// </summary>
    private List<List<UIGrid>> gridList = new List<List<UIGrid>>();
    /// <summary>
    /// 滚动用的UIWrap
    /// </summary>
    private List<List<UIWrapContent>> wrapContentList = new List<List<UIWrapContent>>();
    /// <summary>
    /// ScrollView+ShowPanel
    /// </summary>
    private GameObject finalTableObj;
    /// <summary>
    /// 主界面显示的七列图标
    /// </summary>
    private List<GameObject> mainTableList = new List<GameObject>();
    /// <summary>
    /// 替换显示的七列图标
    /// </summary>
    private List<GameObject> showTableList = new List<GameObject>();
    /// <summary>
    /// 滚动time
    /// </summary>
    private float time = 3.0f; 
    /// <summary>
    /// 进行转换所需的项
    /// </summary>
    private List<float> timeList = new List<float>();
    /// <summary>
    /// 滚动速度
    /// </summary>
    private float speed = 0.08f;
    /// <summary>
    /// 记录数量
    /// </summary>
    private int countNum = 0;
    /// <summary>
    /// 记录结果Tag
    /// </summary>
    private List<int> resultTag = new List<int>();
    /// <summary>
    /// 切换用的遮罩
    /// </summary>
    private GameObject showTableObj;
    /// <summary>
    /// 每个页数对应的Ie.保存起来防止停不下来
    /// </summary>
    private List<IEnumerator> IeList = new List<IEnumerator>();
    /// <summary>
    /// 记录钱的值
    /// </summary>
    private int nowGold;
    /// <summary>
    /// 记录当前次数
    /// </summary>
    private int nowStatus;
    /// <summary>
    /// 最后一个转动完成的GameObject
    /// </summary>
    private int LastIndex;
    /// <summary>
    /// 最后一项临时用的
    /// </summary>
    private GameObject lastItem;
    /// <summary>
    /// Tab button highlighted by the last ShowSelectPanel call. Its sprite is switched back to the
    /// unselected one when another tab is clicked.
    /// </summary>
    private GameObject lastTag;
    /// <summary>
    /// 记录当前选中的奖励组合
    /// </summary>
    private int nowId = 0;
    /// <summary>
    /// 记录当前选中的奖励的itemId
    /// </summary>
    private int nowItemId = 0;
    /// <summary>
    /// 记录最大Quality
    /// </summary>
    private int MaxQuality;
    
    /// <summary>
    /// Shown when a draw starts rolling, and hidden again only by the StartRoll coroutine of the
    /// column stored in LastIndex.
    /// </summary>
    private GameObject Box;

	/// <summary>
	/// Caches child widgets by fixed hierarchy paths, so renaming a child in the prefab makes
	/// FindChild return null and this method throw. Column i owns one scroll bar, grid and wrap
	/// content, each in a one-element list and read back as [i][0]. It also owns a rolling table
	/// under LotteryList/Table/i, a static table under LotteryList/MainTable/i, and three icons in
	/// rows 0 to 2; row 1 holds the result.
	/// </summary>
	private void Awake ()
    {
        finalTableObj = transform.FindChild("LotteryList/MainTable").gameObject;
        showTableObj = transform.FindChild("LotteryList/Table").gameObject;

        Box = transform.FindChild("Box").gameObject;

        m_nullObj = transform.FindChild("NullOBj").gameObject;
        m_startBtnLabel = transform.FindChild("StartBtn/Label").GetComponent<UILabel>();
        m_getBtn = transform.FindChild("GetBg/GetBtn").GetComponent<UISprite>();
        m_slider = transform.FindChild("Slider").GetComponent<UISlider>();
        m_sliderLabel = transform.FindChild("Slider/Num").GetComponent<UILabel>();
        m_money = transform.FindChild("Money").GetComponent<UILabel>();
        m_schedule = transform.FindChild("Schedule").GetComponent<UILabel>();
        m_startBtn = transform.FindChild("StartBtn").GetComponent<UISprite>();
        m_haveStart = transform.FindChild("HaveStartNum").GetComponent<UILabel>();
        m_coseDiamondStart = transform.FindChild("CoseDiamondStart").GetComponent<UILabel>();
        m_coseDiamondReset = transform.FindChild("CoseDiamondReSet").GetComponent<UILabel>();
        m_haveRest = transform.FindChild("HaveResetNum").GetComponent<UILabel>();
        m_restBtn = transform.FindChild("ResetBtn").GetComponent<UISprite>();
        m_RewardItem = transform.FindChild("Reward").GetComponent<MailRewardItem>();

        m_nullIcon = transform.FindChild("NullOBj/NullIcon").GetComponent<UISprite>();

        m_restBtnLabel = transform.FindChild("ResetBtn/Label").GetComponent<UILabel>();
      
        for (int i = 0; i < 7; i++)
        {
            scrollBarList.Add(new List<UIScrollBar>());
            gridList.Add(new List<UIGrid>());
            wrapContentList.Add(new List<UIWrapContent>());
            scrollBarList[i].Add(transform.FindChild("LotteryList/Table/" + i + "/ScrollBar").GetComponent<UIScrollBar>());
            gridList[i].Add(transform.FindChild("LotteryList/Table/" + i + "/ShowPanel/Grid").GetComponent<UIGrid>());
            wrapContentList[i].Add(transform.FindChild("LotteryList/Table/" + i + "/ShowPanel/Grid").GetComponent<UIWrapContent>());
            showTableList.Add(transform.FindChild("LotteryList/Table/" + i).gameObject);
            mainTableList.Add(transform.FindChild("LotteryList/MainTable/" + i).gameObject);
            resultList.Add(new List<DailyLotteryIcon>());
            for (int j = 0; j < 3; j++)
            {
                resultList[i].Add(transform.FindChild("LotteryList/MainTable/" + i + "/Table/" + j).GetComponent<DailyLotteryIcon>());
            }
        }
        selectPanel = transform.FindChild("Mask").gameObject;
        m_confirmBtn = transform.FindChild("Mask/confirmBtn").GetComponent<UISprite>();
        m_cancelBtn = transform.FindChild("Mask/cancelBtn").GetComponent<UISprite>();
        // The four category tabs are named 1 to 4. ShowSelectPanel parses the clicked object's
        // name as the category number, so these names must stay numeric.
        for (int i = 0; i < 4; i++)
        {
            btnList.Add(transform.FindChild("Mask/Table/" + (i + 1).ToString()).GetComponent<UISprite>());
            UIEventListener.Get(btnList[i].gameObject).onClick = ShowSelectPanel;
        }
        targetView = transform.FindChild("Mask/view").GetComponent<UIScrollView>();
        targetTable = transform.FindChild("Mask/view/Table").GetComponent<UITable>();
        UIEventListener.Get(m_startBtn.gameObject).onClick = StartLottery;
        UIEventListener.Get(m_restBtn.gameObject).onClick = ResetLottery;
        UIEventListener.Get(m_getBtn.gameObject).onClick = GetReward;
        UIEventListener.Get(m_confirmBtn.gameObject).onClick = ConfirmChoose;
        UIEventListener.Get(m_cancelBtn.gameObject).onClick = CloseSelectPanel;
        UIEventListener.Get(m_nullIcon.gameObject).onClick = OpenSelectPanel;

	}



    /// <summary>
    /// Handlers are registered under the enum member's name, and OnDisable removes the same
    /// delegates, so a re-enabled view is subscribed only once. Rows 0 and 2 only get random filler
    /// faces 1 to 6 (the int Range maximum is exclusive); row 1 is left for SetData.
    /// </summary>
    private void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawBack), StartLotteryBack);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawGetRewardBack), ShowReward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectRewardBack), ConfirmReward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectItem), SelectItem);
        for (int i = 0; i < resultList.Count; i++)
        {
            resultList[i][0].SetData(UnityEngine.Random.Range(1, 7), false);
            resultList[i][2].SetData(UnityEngine.Random.Range(1, 7), false);
        }
        selectPanel.SetActive(false);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawBack), StartLotteryBack);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawGetRewardBack), ShowReward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectRewardBack), ConfirmReward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_DailyDrawSelectItem), SelectItem);
    }

    //初始化界面
    public override void InitPage()
    {
        // Every reply handler and the end of each roll come back here, so SetData must cope with
        // whatever state the active draw data is in.
        SetData();
    }


    //转到数据层
    private void SetData()
    {
        // Owned counts of items 643 and 644 are shown green when positive and red at zero. The
        // same counts decide below whether the start and reset diamond costs are shown.
        if (GameManager.instrance.GetItemNum(643) > 0)
        {
            ComTool.SetReplaceLabel(m_haveStart, 2603, "[00FF00]" + GameManager.instrance.GetItemNum(643) + "[-]");
        }
        else
        {
            ComTool.SetReplaceLabel(m_haveStart, 2603, "[FF0000]" + GameManager.instrance.GetItemNum(643) + "[-]");
        }
        if (GameManager.instrance.GetItemNum(644) > 0)
        {
            ComTool.SetReplaceLabel(m_haveRest, 2606, "[00FF00]" + GameManager.instrance.GetItemNum(644) + "[-]");
        }
        else
        {
            ComTool.SetReplaceLabel(m_haveRest, 2606, "[FF0000]" + GameManager.instrance.GetItemNum(644) + "[-]");
        }
        // Each cost label switches to a different text template when the player's diamonds fall
        // short of the buy or reset price.
        if (GameManager.uInfo.diamond >= UIManager.instance.dialyDrawActiveData.buy)
        {
            ComTool.SetReplaceLabel(m_coseDiamondStart, 2604, UIManager.instance.dialyDrawActiveData.buy);
        }
        else
        {
            ComTool.SetReplaceLabel(m_coseDiamondStart, 2616, UIManager.instance.dialyDrawActiveData.buy);
        }

        if (GameManager.uInfo.diamond >= UIManager.instance.dialyDrawActiveData.reset)
        {
            ComTool.SetReplaceLabel(m_coseDiamondReset, 2605, UIManager.instance.dialyDrawActiveData.reset);
        }
        else
        {
            ComTool.SetReplaceLabel(m_coseDiamondReset, 2617, UIManager.instance.dialyDrawActiveData.reset);
        }
        m_schedule.text = "[00FF00]" + UIManager.instance.dialyDrawActiveData.status + "[-]";
        m_money.text = UIManager.instance.dialyDrawActiveData.gold.ToString();
        // A non-empty item string means a reward has been chosen. MyTool.GetXmlChild parses it
        // into itemInfo as [id, count, type], the order ConfirmReward writes as id#count#type. The
        // slider shows values/valueMax only while a reward exists; otherwise it reads 0/0 and the
        // empty placeholder, whose icon opens the popup, is shown instead.
        if (!string.IsNullOrEmpty(UIManager.instance.dialyDrawActiveData.item))
        {
            m_sliderLabel.text = UIManager.instance.dialyDrawActiveData.values + "/" + UIManager.instance.dialyDrawActiveData.valueMax;
            m_slider.value = (float)UIManager.instance.dialyDrawActiveData.values / UIManager.instance.dialyDrawActiveData.valueMax;
            m_RewardItem.gameObject.SetActive(true);
            m_nullObj.SetActive(false);
            itemInfo.Clear();
            itemInfo = MyTool.GetXmlChild(UIManager.instance.dialyDrawActiveData.item);
            m_RewardItem.Init(itemInfo[0], itemInfo[1], (RewardType)itemInfo[2]);
        }
        else
        {
            m_sliderLabel.text = "0/0";
            m_slider.value = 0.0f;
            m_RewardItem.gameObject.SetActive(false);
            m_nullObj.SetActive(true);
            itemInfo.Clear();
        }
        // Only in state 2 can the chosen reward's icon be clicked to reopen the selection popup
        // and change the reward.
        if (UIManager.instance.dialyDrawActiveData.state == 2)
            UIEventListener.Get(m_RewardItem.transform.FindChild("Icon").gameObject).onClick = OpenSelectPanel;
        else
            UIEventListener.Get(m_RewardItem.transform.FindChild("Icon").gameObject).onClick = null;
        resultTag.Clear();
        // The active id is read in binary with its first digit dropped, leaving one flag per
        // column from left to right. For example, id 160 is 10100000, giving flags 0,1,0,0,0,0,0,
        // so only column 1 is a hit. Id 0 becomes the single digit 0 and leaves resultTag empty.
        string tempString = Convert.ToString(UIManager.instance.dialyDrawActiveData.id, 2);
        int count = 0;
        foreach (var item in tempString)
        {
            count++;
            if (count >= 2)
                resultTag.Add(item - '0');
        }
        // Status 0 puts the start button in mode 1, the draw mode checked by StartLottery. Any
        // other status sets mode 2, which ResetLottery requires. A buy price of 0 gets its own
        // label and no cost; otherwise the cost shows only while no item 643 is owned.
        if (UIManager.instance.dialyDrawActiveData.status == 0)
        {
            if (UIManager.instance.dialyDrawActiveData.buy == 0)
            {
                m_startBtnLabel.text = XMLManager.GetContentDSTplt(2626);
                m_coseDiamondStart.gameObject.SetActive(false);
            }
            else
            {
                m_startBtnLabel.text = XMLManager.GetContentDSTplt(2602);
                if (GameManager.instrance.GetItemNum(643) > 0)
                {
                    m_coseDiamondStart.gameObject.SetActive(false);
                }
                else
                {
                    m_coseDiamondStart.gameObject.SetActive(true);
                }
            }
            nowBtnType = 1;
        }
        else
        {
            m_startBtnLabel.text = XMLManager.GetContentDSTplt(2612);
            nowBtnType = 2;
        }
        // Reset follows the same pattern: a price of 0 gets its own label and no cost, otherwise
        // the cost shows only while no item 644 is owned.
        if (UIManager.instance.dialyDrawActiveData.reset == 0)
        {
            m_restBtnLabel.text = XMLManager.GetContentDSTplt(2627);
            m_coseDiamondReset.gameObject.SetActive(false);
        }
        else
        {
            m_restBtnLabel.text = XMLManager.GetContentDSTplt(2607);
            if (GameManager.instrance.GetItemNum(644) > 0)
            {
                m_coseDiamondReset.gameObject.SetActive(false);
            }
            else
            {
                m_coseDiamondReset.gameObject.SetActive(true);
            }
        }
        // The claim button turns white once values reaches valueMax. With valueMax 0, a values of
        // 0 gives NaN, which fails the test, and a positive values gives infinity, which passes.
        if ((float)UIManager.instance.dialyDrawActiveData.values / (float)UIManager.instance.dialyDrawActiveData.valueMax >= 1)
        {
            m_getBtn.color = Color.white;
        }
        else
        {
            m_getBtn.color = Color.black;
        }
        // countNum is rebuilt below as the number of hit columns. With id 0 every row is
        // randomised, and the middle row uses faces 2 to 6, so face 1, which marks a hit, never
        // appears by chance.
        countNum = 0;
        if (UIManager.instance.dialyDrawActiveData.id == 0)
        {
            for (int i = 0; i < resultList.Count; i++)
            {
                resultList[i][1].SetData(UnityEngine.Random.Range(2, 7), false);
                resultList[i][0].SetData(UnityEngine.Random.Range(1, 7), false);
                resultList[i][2].SetData(UnityEngine.Random.Range(1, 7), false);
            }
        }
        else if (m_numList.Count == 0 )
        {
            // Reached only while m_numList is still empty, before any roll has filled it. A hit
            // column shows face 1 highlighted and adds to countNum; other columns get a random
            // face 2 to 6. resultTag must hold at least seven flags here.
            for (int i = 0; i < resultList.Count; i++)
            {
                if (resultTag[i] == 1)
                {
                    resultList[i][1].SetData(1, true);
                    countNum++;
                }
                else
                {
                    resultList[i][1].SetData(UnityEngine.Random.Range(2, 7), false);
                }
                if (m_numList.Contains(i))
                {
                    resultList[i][0].SetData(UnityEngine.Random.Range(1, 7), false);
                    resultList[i][2].SetData(UnityEngine.Random.Range(1, 7), false);
                }
            }
        }
        else
        {              
            // StartLotteryBack fills m_numList with the columns that rolled, and nothing here
            // clears it. So after a roll, only this branch runs: it recounts hits and keeps the
            // icons StartLotteryBack already set.
            for (int i = 0; i < resultList.Count; i++)
            {
                if (resultTag[i] == 1)
                {
                    countNum++;
                }
            }
        }
        // Reset is offered only after a draw (status above 0) while at least one column is not a
        // hit. With all seven hit, it turns black.
        if (UIManager.instance.dialyDrawActiveData.status > 0)
        {
            m_restBtn.color = Color.white;
            if (countNum != 7)
            {
                m_restBtn.color = Color.white;
            }
            else
            {
                m_restBtn.color = Color.black;
            }
        }
        else
        {
            m_restBtn.color = Color.black;
        }
        // Start is usable only while progress is below full and a reward has been chosen. Once the
        // claim button is white, start turns black.
        if (m_getBtn.color == Color.black)
        {
            m_startBtn.color = Color.white;
            if (m_nullObj.activeSelf)
            {
                m_startBtn.color = Color.black;
            }
            else
            {
                m_startBtn.color = Color.white;
            }
        }
        else
        {
            m_startBtn.color = Color.black;
        }
    }


    /// <summary>
    /// 打开选择界面
    /// </summary>
    /// <param name="obj"></param>
    private void OpenSelectPanel(GameObject obj)
    {
        // Opening the popup shows tab 1 first by running the same handler a click on that tab
        // would.
        if (!selectPanel.activeSelf)
        {
            selectPanel.SetActive(true);
            //显示
            ShowSelectPanel(btnList[0].gameObject);
        }
    }
    /// <summary>
    /// 关闭选择界面
    /// </summary>
    /// <param name="obj"></param>
    private void CloseSelectPanel(GameObject obj)
    {
        if (selectPanel.activeSelf)
        {
            selectPanel.SetActive(false);
        }
    }
    private void ConfirmChoose(GameObject obj)
    {
        // A black confirm button means nothing has been selected since the last tab switch:
        // ShowSelectPanel sets it black and SelectItem sets it white.
        if (m_confirmBtn.color == Color.black)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2625));
            return;
        }
        int NowChooseId = 0;
        // NowChooseId becomes the id of the last base entry whose award list contains the selected
        // item, and stays 0 if none does.
        for(int i =0; i<UIManager.instance.dialyDrawBaseDataList.Count; i++)
        {
            List<int> tempList = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awards);
            for(int j =0; j<tempList.Count; j++)
            {
                if(tempList[j] == nowItemId)
                {
                    NowChooseId = UIManager.instance.dialyDrawBaseDataList[i].id;
                }
            }
        }
        // When a different reward is already held, the request goes out only after the player
        // accepts the confirmation dialog. Otherwise the same request is sent at once.
        if (itemInfo.Count > 0 && nowItemId != itemInfo[0])
        {
            UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(2622), () => 
            {
                if (nowId != 0 && nowItemId != 0)
                {
                    // Mode 1 picks a reward while none is held (placeholder visible); mode 2
                    // replaces the held one. Nothing is sent unless both nowId and nowItemId are
                    // nonzero.
                    if (m_nullObj.activeSelf)
                    {
                        TcpSend.ReqDailyDrawAwardMsg(1, NowChooseId, nowItemId);
                    }
                    else
                    {
                        TcpSend.ReqDailyDrawAwardMsg(2, NowChooseId, nowItemId);
                    }
                }
            });
        }
        else
        {
            if (nowId != 0 && nowItemId != 0)
            {
                if (m_nullObj.activeSelf)
                {
                    TcpSend.ReqDailyDrawAwardMsg(1, NowChooseId, nowItemId);
                }
                else
                {
                    TcpSend.ReqDailyDrawAwardMsg(2, NowChooseId, nowItemId);
                }
            }
        }
    }

    /// <summary>
    /// 提取奖励
    /// </summary>
    /// <param name="obj"></param>
    private void GetReward(GameObject obj)
    {
        // Refused with a message while progress is below valueMax. Otherwise it sends the
        // single-argument claim request, whose reply ShowReward handles.
        if (m_getBtn.color == Color.black)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2613));
        }
        else
        {
            TcpSend.ReqDailyDrawAwardMsg(1);
        }
    }
    /// <summary>
    /// 开始转动
    /// </summary>
    /// <param name="obj"></param>
    private void StartLottery(GameObject obj)
    {
        // In mode 1 the request goes out when an item 643 is owned or the diamonds cover the buy
        // price. Otherwise a dialog offers to open the recharge panel and returns this view to the
        // pool. A black start button shows one of two messages, depending on whether a reward has
        // been chosen.
        if (nowBtnType == 1)
        {
            if(m_startBtn.color == Color.white)
            {
                if (GameManager.instrance.GetItemNum(643) > 0)
                {
                    TcpSend.ReqDailyDrawMsg(1);
                }
                else if (GameManager.uInfo.diamond >= UIManager.instance.dialyDrawActiveData.buy)
                {
                    TcpSend.ReqDailyDrawMsg(1);
                }
                else
                {
                    UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => 
                    {
                        //原来的模式
                        UIManager.instance.SetState(UIState.UI_RechargePanel);
                        if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                            UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                        PoolManager.instrance.RecycleResource(gameObject);
                    });
                }
            }
            else
            {
                if (m_nullObj.activeSelf)
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2620));
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2619));
                }
            }
        }else{
            // Mode 2 makes no check here. Gold and status are saved before sending, so
            // StartLotteryBack can report the values as they were when the button was pressed.
            nowGold = UIManager.instance.dialyDrawActiveData.gold;
            nowStatus = UIManager.instance.dialyDrawActiveData.status;
            TcpSend.ReqDailyDrawMsg(1);
        }
    }
    /// <summary>
    /// 重置转动
    /// </summary>
    /// <param name="obj"></param>
    private void ResetLottery(GameObject obj)
    {
        // Needs mode 2 and a white reset button. Then the same owned-item-or-diamonds check as
        // StartLottery applies, using item 644 and the reset price. When refused, the message
        // depends on whether any column is a hit.
        if (nowBtnType == 2 && m_restBtn.color==Color.white)
        {
            if (GameManager.instrance.GetItemNum(644) > 0)
            {
                TcpSend.ReqDailyDrawMsg(2);
            }
            else if (GameManager.uInfo.diamond >= UIManager.instance.dialyDrawActiveData.reset)
            {
                TcpSend.ReqDailyDrawMsg(2);
            }
            else
            {
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163), () => 
                {
                    //原来的模式
                    UIManager.instance.SetState(UIState.UI_RechargePanel);
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(0);
                    PoolManager.instrance.RecycleResource(gameObject);
                });
            }
        }
        else
        {
            if (countNum == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2615));
            }
            else
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2618));
            }
        }
    }
    /// <summary>
    /// 显示表格
    /// </summary>
    /// <param name="obj"></param>
    private void ShowSelectPanel(GameObject obj)
    {
        // Switching tabs clears the current selection and blacks out the confirm button, so the
        // player must choose again in the new category.
        m_confirmBtn.color = Color.black;
        nowItemId = 0;
        if (null != lastItem)
        {
            lastItem.GetComponent<DailyLotteryItem>().setSelect(false);
        }
        if (null != lastTag)
        {
            lastTag.GetComponent<UISprite>().spriteName = "vip_black_btn";
        }
        obj.GetComponent<UISprite>().spriteName = "vip_blue_btn";
        lastTag = obj;
        // The tab name gives the category, and MaxQuality takes the player's highest quality for
        // it from uInfo. Any name other than 1 to 4 leaves MaxQuality at 0.
        int Id = int.Parse(obj.name);
        MaxQuality = 0;
        if (Id == 1)
                MaxQuality = GameManager.uInfo.equipQualityMax;
        else if(Id == 2)
            MaxQuality = GameManager.uInfo.godEquipQualityMax;
        else if(Id == 3)
            MaxQuality = GameManager.uInfo.stoneQualityMax;
        else if(Id == 4)
            MaxQuality = GameManager.uInfo.heroQualityMax;

        int MinQuality = 0;
        // MinQuality is the lowest quality among base entries whose id starts with the category
        // digit; for example, an entry with id 3005 belongs to tab 3. A value of 0 counts as
        // unset. Raising MaxQuality to MinQuality keeps at least the lowest tier visible even when
        // the player's quality is below it.
        for (int i = 0; i < UIManager.instance.dialyDrawBaseDataList.Count; i++)
        {
            int tempId = int.Parse(UIManager.instance.dialyDrawBaseDataList[i].id.ToString().Substring(0, 1));
            if (tempId == Id)
            {
                if (MinQuality == 0)
                {
                    MinQuality = UIManager.instance.dialyDrawBaseDataList[i].quality;
                    
                }
                if (MinQuality > UIManager.instance.dialyDrawBaseDataList[i].quality)
                {
                    MinQuality = UIManager.instance.dialyDrawBaseDataList[i].quality;
                }
            }
        }
        if (MaxQuality < MinQuality)
        {
            MaxQuality = MinQuality;
        }
        // Items from each entry within MaxQuality are laid out in order. count indexes m_itemList,
        // which only grows through PoolManager when more items are needed than were created
        // before. nowId ends as the id of the last such entry. SetUnAble gets false for the item
        // equal to the held reward and true for all others.
        int count = 0;
        for (int i = 0; i < UIManager.instance.dialyDrawBaseDataList.Count; i++)
        {
            int tempId = int.Parse(UIManager.instance.dialyDrawBaseDataList[i].id.ToString().Substring(0, 1));
            if (tempId == Id)
            {
                if (MaxQuality >= UIManager.instance.dialyDrawBaseDataList[i].quality)
                {
                    nowId = UIManager.instance.dialyDrawBaseDataList[i].id;
                    List<int> items = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awards);
                    List<int> itNum = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awardNum);
                    List<int> itType = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awardType);
                    for (int j = 0; j < items.Count; j++)
                    {
                        if (count >= m_itemList.Count)
                        {
                            GameObject itemObj = PoolManager.instrance.GetResource("UI_DailyLotteryItem", targetTable.transform, LayerMask.NameToLayer("UI"));
                            m_itemList.Add(itemObj);
                        }
                        else
                        {
                            if (!m_itemList[count].gameObject.activeSelf)
                            {
                                m_itemList[count].gameObject.SetActive(true);
                            }
                        }
                        m_itemList[count].GetComponent<DailyLotteryItem>().Init(items[j], itNum[j], (RewardType)itType[j]);
                        if (itemInfo.Count > 0 && itemInfo[0] == items[j])
                        {
                            m_itemList[count].GetComponent<DailyLotteryItem>().SetUnAble(false);
                        }
                        else
                        {
                            m_itemList[count].GetComponent<DailyLotteryItem>().SetUnAble(true);
                        }
                        count++;
                    }
                }
            }
        }


        // Pooled items left over from an earlier, longer list are hidden rather than released.
        if (count < m_itemList.Count)
        {
            for (int i = count; i < m_itemList.Count; i++)
            {
                m_itemList[i].gameObject.SetActive(false);
            }
        }
        // Scrolling is switched off when 24 or fewer items are shown.
        targetTable.repositionNow = true;
        targetView.ResetPosition();
        if (count <= 24)
        {
            targetView.enabled = false;
        }
        else
        {
            targetView.enabled = true;
        }
    }
    /// <summary>
    /// 抽取完毕的返回
    /// </summary>
    /// <param name="args"></param>
    private void StartLotteryBack(params object[] args)
    {
        // A reply of type 2 skips the animation. It reports the gold and status saved by
        // StartLottery, randomises every row and rebuilds the page.
        if (UIManager.instance.dialyDrawActiveData.type == 2)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(2614), nowGold, nowStatus));
            for (int i = 0; i < resultList.Count; i++)
            {
                resultList[i][1].SetData(UnityEngine.Random.Range(2, 7), false);
                resultList[i][0].SetData(UnityEngine.Random.Range(1, 7), false);
                resultList[i][2].SetData(UnityEngine.Random.Range(1, 7), false);
            }
            //直接刷新吧.....
            InitPage();
        }
        else
        {
            // tempList holds the hit flags from before this draw, as last decoded by SetData, and
            // numTagList decodes the new id the same way. Columns that were already hits stay
            // still; every other column rolls.
            List<int> tempList = new List<int>();
            tempList.Clear();
            List<int> numTagList = new List<int>();
            numTagList.Clear();
            for (int i = 0; i < resultTag.Count; i++)
            {
                tempList.Add(resultTag[i]);
            }
            string tempString = Convert.ToString(UIManager.instance.dialyDrawActiveData.id, 2);
            int count = 0;
            foreach (var item in tempString)
            {
                count++;
                if (count >= 2)
                    numTagList.Add(item - '0');
            }
            // Roll durations rise by 0.1 s per column, from 1.0 s for column 0 to 1.6 s for column
            // 6, so the columns stop from left to right.
            timeList.Clear();
            for (int i = 0; i < 7; i++)
            {
                timeList.Add(1.0f + 0.1f * i);
            }
            // Enumerators are kept in IeList so each StartRoll can look up its own by index.
            IeList.Clear();
            for (int i = 0; i < scrollBarList.Count; i++)
            {
                IeList.Add(StartRoll(scrollBarList[i][0], timeList[i], i));
            }
            Box.SetActive(true);
            m_numList.Clear();
            for (int i = 0; i < showTableList.Count; i++)
            {
                // LastIndex ends as the highest rolling column. That column has the longest
                // duration, so its StartRoll is the one that hides Box and refreshes the page.
                if (i < tempList.Count && tempList[i] == 1)
                {
                    showTableList[i].SetActive(false);
                    mainTableList[i].SetActive(true);
                }
                else
                {
                    showTableList[i].SetActive(true);
                    m_numList.Add(i);
                    StartCoroutine(IeList[i]);
                    LastIndex = i;
                    mainTableList[i].SetActive(false);
                }
            }
            
            // Final faces are written to the static icons while rolling columns keep them hidden,
            // so each column's faces appear when it stops. New hits show face 1 highlighted.
            // numTagList must hold at least seven flags.
            for (int i = 0; i < resultList.Count; i++)
            {
                if (numTagList[i] == 1)
                {
                    resultList[i][1].SetData(1, true);
                    countNum++;
                }
                else
                {
                    resultList[i][1].SetData(UnityEngine.Random.Range(2, 7), false);
                }
                if (m_numList.Contains(i))
                {
                    resultList[i][0].SetData(UnityEngine.Random.Range(1, 7), false);
                    resultList[i][2].SetData(UnityEngine.Random.Range(1, 7), false);
                }
            }
            tempList = null;
            numTagList = null;
        }
    }
    /// <summary>
    /// 领取后显示奖励
    /// </summary>
    /// <param name="args"></param>
    private void ShowReward(params object[] args)
    {
        // Built from itemInfo before InitPage runs, because InitPage reparses the active item into
        // itemInfo. itemInfo must hold the claimed reward's id, count and type at this point.
        List<ArenRewardItem> list = new List<ArenRewardItem>();
        ArenRewardItem item = new ArenRewardItem();
        item.id = itemInfo[0];
        item.itemNum = itemInfo[1];
        item.type = (RewardType)itemInfo[2];
        list.Add(item);

        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform,list);
        InitPage();
    }
    /// <summary>
    /// 选择返回
    /// </summary>
    /// <param name="args"></param>
    private void ConfirmReward(params object[] args)
    {
        // args[0] is the chosen entry id, of which only the first digit, the category, is used;
        // args[1] is the item id. The matching award is written into the active data as
        // id#count#type, the form SetData parses. Then the popup closes and the page is rebuilt.
        int id = int.Parse(((int)args[0]).ToString().Substring(0, 1));
        int ItemId = (int)args[1];
        for (int i = 0; i < UIManager.instance.dialyDrawBaseDataList.Count; i++)
        {
            int type = int.Parse(UIManager.instance.dialyDrawBaseDataList[i].id.ToString().Substring(0, 1));
            // The quality filter uses MaxQuality from the last ShowSelectPanel call, so only
            // entries that were visible in the popup can match. If several match, the last one
            // wins.
            if (type == id && MaxQuality >= UIManager.instance.dialyDrawBaseDataList[i].quality)
            {
                List<int> items = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awards);
                List<int> itNum = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awardNum);
                List<int> itType = MyTool.GetXmlChild(UIManager.instance.dialyDrawBaseDataList[i].awardType);
                for (int j = 0; j < items.Count; j++)
                {
                    if (items[j] == ItemId)
                    {
                        UIManager.instance.dialyDrawActiveData.item = items[j] + "#" + itNum[j] + "#" + itType[j];
                    }
                }
            }
        }
        CloseSelectPanel(null);
        InitPage();
    }

    /// <summary>
    /// 动态滚动
    /// </summary>
    /// <returns></returns>
    IEnumerator StartRoll(UIScrollBar bar, float timeNum, int Index)
    {
        // Each 0.1 s step lowers the bar by speed (0.08) and, at 0.3 or below, adds 0.7 to wrap it
        // back up. For example, starting from 1.0, nine steps reach 0.28, which wraps to 0.98.
        // timeNum drops 0.1 per step, so a duration of 1.0 gives about ten steps.
        while (timeNum > 0)
        {
            bar.value -= speed;
            if (bar.value <= 0.3f)
            {
                bar.value += 0.7f;
            }
            //向上滚
            timeNum -= 0.1f;
            yield return new WaitForSeconds(0.1f);
        }
        StopCoroutine(IeList[Index]);
        // Once the time is used up, the column's rolling table is swapped for its static table,
        // revealing the faces StartLotteryBack set.
        for (int i = 0; i < showTableList.Count; i++)
        {
            if (i == Index)
            {
                showTableList[i].SetActive(false);
                mainTableList[i].SetActive(true);
            }
        }
        // Only the column in LastIndex ends the draw: it hides Box and rebuilds the page through
        // InitPage.
        if (LastIndex == Index)
        {
            Box.SetActive(false);
            InitPage();
        }
    }
    /// <summary>
    /// 选中item
    /// </summary>
    /// <param name="args"></param>
    private void SelectItem(params object[] args)
    {
        // args[0] is the item id and args[1] its list object. The previous highlight is cleared so
        // only one item stays selected, and confirm turns white only for a nonzero id.
        int itemId = (int)args[0];
        nowItemId = itemId;
        GameObject tempObj = (GameObject)args[1];
        if (null != lastItem)
        {
            lastItem.GetComponent<DailyLotteryItem>().setSelect(false);
        }
        lastItem = tempObj;
        tempObj.GetComponent<DailyLotteryItem>().setSelect(true);
        if (nowItemId != 0)
        {
            m_confirmBtn.color = Color.white;
        }
    }

}
