/*
 * Pages through chapter target tasks one chapter at a time. Each page shows the chapter's ordinary
 * target tasks as a sorted list of pooled rows, plus the chapter reward with its button. OnEnable
 * works out the starting chapter and the furthest reachable one from GameManager.instanceDic.
 * InitPage refreshes the task model and calls ShowTask, which the arrow handlers and the
 * task-update event also use. ShowTask records the chapter shown in lastIndex and the chapter's
 * reward task in nowTargetInfo, which GetReward later sends to the server. Red points on the
 * arrows flag completed, unclaimed target tasks in the chapters to either side.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetView : View
{
    private UILabel m_numLabel;              //数目
    private UILabel m_descLabel;             //副本名
    private UILabel m_rewardName;            //礼物名
    private UIScrollView m_view;
    private UIGrid m_grid;
    private UISprite m_getBtn;
    private GameObject m_haveGet;
    private MailRewardItem m_reward;
    private UISprite m_leftRrrow;
    private UISprite m_rightRrrow;

    /// <summary>
    /// Rows are reused across chapters. ShowTask grows this list from the pool when a chapter needs
    /// more rows, and it deactivates the surplus instead of recycling it.
    /// </summary>
    List<GameObject> m_itemList = new List<GameObject>();

    private GameObject m_leftRedPoint;
    private GameObject m_rightRedPoint;

    private int m_showTaskNum;          //当前显示的任务数

    private TaskModel model;
    private TaskInfo nowTargetInfo;
    /// <summary>
    /// nowIndex is the chapter on screen, and nowIndexBack is the chapter derived on enable, used
    /// as the right-hand limit. Max holds the highest instance id seen, and lastIndex is the
    /// chapter last passed to ShowTask.
    /// </summary>
    private int nowIndex;
    private int nowIndexBack;
    private int Max;
    private int lastIndex;

    void Awake()
    {
        model = new TaskModel();

        m_haveGet = transform.FindChild("Panel/LeftPanel/finish").gameObject;
        m_numLabel = transform.FindChild("Panel/MainTitle/2").GetComponent<UILabel>();
        m_descLabel = transform.FindChild("Panel/MainTitle/4").GetComponent<UILabel>();
        m_rewardName = transform.FindChild("Panel/LeftPanel/giftName").GetComponent<UILabel>();
        m_view = transform.FindChild("Panel/ItemList").GetComponent<UIScrollView>();
        m_grid = transform.FindChild("Panel/ItemList/Table").GetComponent<UIGrid>();
        m_getBtn = transform.FindChild("Panel/LeftPanel/GetButton").GetComponent<UISprite>();
        m_reward = transform.FindChild("Panel/LeftPanel/Reward").GetComponent<MailRewardItem>();
        m_leftRrrow = transform.FindChild("Panel/LeftArrow").GetComponent<UISprite>();
        m_rightRrrow = transform.FindChild("Panel/RightArrow").GetComponent<UISprite>();

        m_leftRedPoint = transform.FindChild("Panel/LeftArrow/RedPoint").gameObject;
        m_rightRedPoint = transform.FindChild("Panel/RightArrow/RedPoint").gameObject;

        UIEventListener.Get(m_getBtn.gameObject).onClick = GetReward;
        UIEventListener.Get(m_rightRrrow.gameObject).onClick = Next;
        UIEventListener.Get(m_leftRrrow.gameObject).onClick = Back;
       
    }

    void OnEnable()
    {
        //领取奖励
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
        //刷新任务列表
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateTargetTask), UpdateData);
       
        
        Max = 0;
        nowIndex = 0;
       foreach (KeyValuePair<int, InstacneInfo> pair in GameManager.instanceDic)
       {
           if (pair.Value.id > Max)
           {
               Max = pair.Value.id;
           }
       }
       // The chapter comes from the leading digits of the highest instance id: a four-digit id
       // gives two digits, anything else gives one. Max 1203 gives chapter 12, and Max 503 gives
       // chapter 5.
       if (Max.ToString().Length == 4)
       {
           nowIndex = int.Parse(Max.ToString().Substring(0, 2));
       }
       else
       {
           nowIndex = int.Parse(Max.ToString().Substring(0, 1));
       }

       // A non-zero lastIndex takes precedence over the derived chapter. ShowTask sets it and
       // OnDisable zeroes it.
       if(lastIndex!= 0)
       {
           nowIndex = lastIndex;
       }


       

       // The chapter derived here is the furthest the right arrow allows. It is also the upper end
       // of the right red-point scan.
       nowIndexBack = nowIndex;
    }


    void OnDisable()
    {
        // Clearing these makes the next OnEnable derive the chapter again from instance data.
        nowIndexBack = 0;
        lastIndex = 0;
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_TaskShowReward), ShowTaskReward);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateTargetTask), UpdateData);
    }

    public override void InitPage()
    {
        model.Init();

        ShowTask(nowIndex);
    }

    private void ShowTask(int index)
    {
        lastIndex = index;
        // Arrow visibility reads the nowIndex field, and every caller passes nowIndex as index, so
        // the two agree. Chapter 1 hides the left arrow. Reaching nowIndexBack + 1 or
        // MAX_INSTANCE_CHAPTER_NUM hides the right one, so with nowIndexBack 5 the right arrow
        // disappears at chapter 6.
        if (nowIndex == 1)
        {
            m_leftRrrow.gameObject.SetActive(false);
            m_rightRrrow.gameObject.SetActive(true);
        }
        else if (nowIndex >= (nowIndexBack + 1) || nowIndex >= GlobelManager.MAX_INSTANCE_CHAPTER_NUM)
        {
            m_leftRrrow.gameObject.SetActive(true);
            m_rightRrrow.gameObject.SetActive(false);
        }
        else
        {
            m_leftRrrow.gameObject.SetActive(true);
            m_rightRrrow.gameObject.SetActive(true);
        }

        //遍历任务列表
        m_showTaskNum = 0;
        //复位现有任务
        for (int k = 0; k < m_itemList.Count; k++)
        {
            // Every row is reset first to clear state left from the chapter shown before.
            m_itemList[k].GetComponent<VitalityItem>().Reset();
        }
        //查找目标类型
        for (int i = 0; i < GameManager.TaskList.Count; i++)
        {
            //玩家当前
            TaskInfo info = GameManager.TaskList[i];
            //静态表TASK
            T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt(info.taskId);

            //选取目标类型任务
            if (temp.task_type == 5 && temp.type == index)
            {
              //排除最后一个宝箱
                if (temp.demand_list[0][0] != 17)
                {

                    // Only tasks with task_type 5 whose type equals the requested chapter get
                    // here, and a first demand code of 17 separates the reward task from list
                    // rows. m_showTaskNum is the next free row: past the end of the list a pooled
                    // row is added, otherwise an existing row is reused and reactivated if hidden.
                    if (m_showTaskNum >= m_itemList.Count)
                    {
                        GameObject item = PoolManager.instrance.GetResource("UI_TargetItem", m_grid.transform, LayerMask.NameToLayer("UI"));
                        m_itemList.Add(item);
                    }
                    else if (!m_itemList[m_showTaskNum].activeSelf)
                    {
                        m_itemList[m_showTaskNum].SetActive(true);
                    }
                    // Rows are named by position (0, 1, 2 and so on) in the order their tasks
                    // appear in GameManager.TaskList.
                    m_itemList[m_showTaskNum].name = (m_showTaskNum).ToString();
                    m_itemList[m_showTaskNum].GetComponent<VitalityItem>().Init(info, m_showTaskNum);
                    //已获得
                    if (info.repeatFinish == 1)
                    {
                        m_itemList[m_showTaskNum].GetComponent<VitalityItem>().finish();
                    }
                    m_showTaskNum++;
                }
                //当前任务
                if (temp.demand_list[0][0] == 17)
                {
                    // nowTargetInfo keeps the last matching reward task in TaskList, and GetReward
                    // sends its taskId.
                    nowTargetInfo = info;
                    if (temp.award_equip_list.Count > 0)
                    {
                        int equipID = 0;    

                        // Each entry is an [id, count] pair. Every entry with a known template
                        // overwrites m_rewardName and m_reward, so only the last valid entry is
                        // shown, and an item entry replaces any equip entry.
                        for (int index1 = 0; index1 < temp.award_equip_list.Count; index1++)
                        {
                            equipID = temp.award_equip_list[index1][0]; 

                            if (XMLManager.baseEquipDS.HasTemplate(equipID))
                            {
                                T_base_equip_Template tempEquip = XMLManager.GetBaseEquipDSTplt(temp.award_equip_list[index1][0]);
                                m_rewardName.text = tempEquip.name;
                                m_reward.Init(tempEquip.id, temp.award_equip_list[index1][1], RewardType.Equip);
                            }
                        }
                    }
                    if (temp.award_item_list.Count > 0)
                    {
                        int itemID = 0; 

                        for (int index2 = 0; index2 < temp.award_item_list.Count; index2++)
                        {
                            itemID = temp.award_item_list[index2][0];
                            if (XMLManager.baseItemDS.HasTemplate(itemID))
                            {
                                T_base_item_Template tempItem = XMLManager.GetBaseItemSDTplt(temp.award_item_list[index2][0]);
                                m_rewardName.text = tempItem.name;
                                m_reward.Init(tempItem.id, temp.award_item_list[index2][1], RewardType.Item);
                            }
                        }
                    }

                    //判断领奖条件
                    #region 判断条件
                    if (info.isComplete)
                    {
                        // The button's colour doubles as its state: GetReward treats white as
                        // claimable and black as not yet complete.
                        m_getBtn.color = Color.white;
                    }
                    else
                    {
                        m_getBtn.color = Color.black;
                    }
                    // A claimed reward task (repeatFinish 1) hides the button and shows m_haveGet
                    // instead.
                    if (info.repeatFinish == 1)
                    {
                        m_getBtn.gameObject.SetActive(false);
                        m_haveGet.SetActive(true);
                    }
                    else
                    {
                        m_getBtn.gameObject.SetActive(true);
                        m_haveGet.SetActive(false);
                    }
                    #endregion

                    // task_content is cut at fixed offsets that widen by one character per band of
                    // chapters. Up to chapter 10, the count is Substring(2, 3) and the name starts
                    // at index 6. Chapters 11 to 20 use length 4 and start 7, and above 20 they
                    // use length 5 and start 8. The text must be at least that long, or Substring
                    // throws.
                    if (nowIndex<=10)
                    {
                        //数量（史诗）
                        m_numLabel.text = "[i]"+temp.task_content.Substring(2, 3)+"[/i]";

                        //本章名称
                        m_descLabel.text = "[i]"+temp.task_content.Substring(6, temp.task_content.Length-6)+"[/i]";
                    }
                   else if (nowIndex > 10 && nowIndex<=20)
                   {
                        //数量（史诗）
                        m_numLabel.text = "[i]" + temp.task_content.Substring(2, 4) + "[/i]";

                        //本章名称
                        m_descLabel.text = "[i]"+temp.task_content.Substring(7, temp.task_content.Length - 7)+"[/i]";
                   }
                   else
                   {
                        //数量（史诗）
                        m_numLabel.text = "[i]" + temp.task_content.Substring(2, 5) + "[/i]";

                        //本章名称
                        m_descLabel.text = "[i]"+temp.task_content.Substring(8, temp.task_content.Length - 8)+"[/i]";
                   }


                  
                }
            }
           
        }
        // Rows beyond the ones filled for this chapter are hidden rather than returned to the
        // pool, so later chapters can reuse them.
        if (m_showTaskNum < m_itemList.Count)
        {
            for (int j = m_showTaskNum; j < m_itemList.Count; j++)
            {
                m_itemList[j].SetActive(false);
            }
        }
       
      

        // Three passes reorder the active rows by detaching and reattaching each one, which moves
        // it to the end of the grid's children. The first pass moves rows with m_canNot and
        // m_finshTag both false, the second moves unfinished rows with m_canNot true, and the
        // third moves finished rows. The result groups the rows in that order.
        for (int j = 0; j < m_itemList.Count; j++)
        {
            if (m_itemList[j].activeSelf)
            {
                if (m_itemList[j].GetComponent<VitalityItem>().m_canNot==false && m_itemList[j].GetComponent<VitalityItem>().m_finshTag==false)
                {
                    m_itemList[j].transform.parent = null;
                    m_itemList[j].transform.parent = m_grid.transform;
                }
            }
        }
        for (int j = 0; j < m_itemList.Count; j++)
        {
            if (m_itemList[j].activeSelf)
            {
                if (m_itemList[j].GetComponent<VitalityItem>().m_canNot==true && m_itemList[j].GetComponent<VitalityItem>().m_finshTag==false)
                {
                    m_itemList[j].transform.parent = null;
                    m_itemList[j].transform.parent = m_grid.transform;
                }
            }
        }
        for (int j = 0; j < m_itemList.Count; j++)
        {
            if (m_itemList[j].activeSelf)
            {
                if (m_itemList[j].GetComponent<VitalityItem>().m_finshTag==true)
                {
                    m_itemList[j].transform.parent = null;
                    m_itemList[j].transform.parent = m_grid.transform;
                }
            }
        }






        // Reposition is called straight after setting the flag, so the new child order is laid out
        // before the scroll view is reset below.
        m_grid.repositionNow = true;
        m_grid.Reposition();
       
        //UI的复位
        if (m_showTaskNum <= 3)
        { 
            // With three rows or fewer the scroll view is disabled. ResetPosition then scrolls
            // back to the start in either case.
            m_view.enabled=false; 
        }
        else
        {
            m_view.enabled = true;
        }
        m_view.ResetPosition();

        // Red points are checked around lastIndex, which now holds the chapter just shown.
        CheckRedPoint(lastIndex);
    }

    private void GetReward(GameObject obj)
    {
        //领取
        if (m_getBtn.color == Color.black)
        {
            // Black, which ShowTask sets for an incomplete reward task, shows content entry 2598
            // as fly text. White sends a claim request for nowTargetInfo, and any other colour
            // does nothing.
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2598));
        }
        else if (m_getBtn.color == Color.white)
        {
            if (nowTargetInfo != null)
            {
              
                TcpSend.ReqTaskInfo(nowTargetInfo.taskId);
            }

        }
    }

    private void Next(GameObject obj)
    {
        // Next and Back only step nowIndex; the bounds come from ShowTask hiding the arrows at
        // either end.
        nowIndex++;
        ShowTask(nowIndex);
    }

    private void Back(GameObject obj)
    {
        nowIndex--;
        ShowTask(nowIndex);

    }

    private void CheckRedPoint(int nowNum)
    {
        m_leftRedPoint.SetActive(false);
        m_rightRedPoint.SetActive(false);

        // The left scan covers every chapter below nowNum. For example, nowNum 4 gives 3, 2 and 1,
        // while nowNum 1 gives none.
        int index = nowNum;

        List<int> keyList = new List<int>();
        while (index >= 2)
        {
            index--;
            keyList.Add(index);
        }
        for (int key = 0; key < keyList.Count; key++)
        {
            for (int i = 0; i < GameManager.TaskList.Count; i++)
            {
                TaskInfo info = GameManager.TaskList[i];
                T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt(info.taskId);
               
                // The two tests differ only in the first demand code. Together they light the
                // point for any completed, unclaimed target task in those chapters, the reward
                // task included.
                if (temp.task_type == 5 && temp.type == keyList[key] && temp.demand_list[0][0] != 17 && info.isComplete && info.repeatFinish != 1)
                {
                    m_leftRedPoint.SetActive(true);
                }
                if (temp.task_type == 5 && temp.type == keyList[key] && temp.demand_list[0][0] == 17&& info.isComplete && info.repeatFinish != 1)
                {
                    m_leftRedPoint.SetActive(true);
                    
                }
             
            }
        }

        keyList.Clear();


        // The right scan runs from nowNum + 1 up to nowIndexBack + 1. For example, nowNum 2 with
        // nowIndexBack 3 checks chapters 3 and 4, and nowNum 4 with nowIndexBack 3 checks none.
        int index1 = nowNum;

        while (index1 < (nowIndexBack + 1))
        {
            index1++;
            keyList.Add(index1);
        }
        for (int key = 0; key < keyList.Count; key++)
        {
            for (int i = 0; i < GameManager.TaskList.Count; i++)
            {
                TaskInfo info = GameManager.TaskList[i];
                T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt(info.taskId);
              
                if (temp.task_type == 5 && temp.type == keyList[key] && temp.demand_list[0][0] != 17 && info.isComplete && info.repeatFinish != 1)
                {
                 
                    m_rightRedPoint.SetActive(true);
                }
                if (temp.task_type == 5 && temp.type == keyList[key] && temp.demand_list[0][0] == 17 && info.isComplete && info.repeatFinish != 1)
                {
                    m_rightRedPoint.SetActive(true);
                }
            }
        }

        keyList = null;
    }



    /// <summary>
    /// A task update re-runs InitPage, which refreshes the model and redraws the current chapter.
    /// </summary>
    private void UpdateData(params object[] args)
    {
        InitPage();
    }

    //动态显示-领取物品
    private void ShowTaskReward(params object[] args)
    {
        // args[0] is the task id. The rewards of its template are collected into one list and
        // passed, with the hall view's transform, to GetShowRewardUI.
        int id = (int)args[0];
        List<ArenRewardItem> rewardList = new List<ArenRewardItem>();
        T_base_task_Template temp = XMLManager.GetBaseTaskDsTplt(id);
        int k = 0, rec = 0, itemId; 
        // Equip and item entries are [id, count] pairs, kept only when their template exists.
        if (temp.award_equip_list != null && temp.award_equip_list.Count > 0)
        {
            k = temp.award_equip_list.Count;

            for (int i = 0; i < k; i++)
            {
                itemId = temp.award_equip_list[i][0]; 

                if (XMLManager.baseEquipDS.HasTemplate(itemId))
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.type = RewardType.Equip;
                    item.id = temp.award_equip_list[i][0];
                    item.itemNum = temp.award_equip_list[i][1];
                    rewardList.Add(item);
                    rec++;
                }
            }
        }
        if (temp.award_item_list != null && temp.award_item_list.Count > 0)
        {
            k = temp.award_item_list.Count;

            for (int i = 0; i < k; i++)
            {
                itemId = temp.award_item_list[i][0]; 

                if (XMLManager.baseItemDS.HasTemplate(itemId))
                {
                    ArenRewardItem item = new ArenRewardItem();
                    item.type = RewardType.Item;
                    item.id = temp.award_item_list[i][0];
                    item.itemNum = temp.award_item_list[i][1];
                    rewardList.Add(item);
                    rec++;
                }
            }
        }
        // Resource rewards are read by position, and only when the list has at least five entries.
        // Each positive amount at position i becomes an entry whose type and id come from the
        // switch. For example, 30 at position 1 gives a Diamond entry with id 20000 and count 30.
        if (temp.award_resource_list.Count >= 5)
        {
            k = temp.award_resource_list.Count;
            for (int i = 0; i < k; i++)
            {
                int number = temp.award_resource_list[i];
                if (number > 0)
                {
                    int resourceType = 0;
                    RewardType type = RewardType.Gold;
                    switch (i)
                    {
                        case 0:
                            resourceType = 10000;
                            break;
                        case 1:
                            type = RewardType.Diamond;
                            resourceType = 20000;
                            break;
                        case 2:
                            type = RewardType.Honor;
                            resourceType = 30000;
                            break;
                        case 3:
                            type = RewardType.MagicStone;
                            resourceType = 40000;
                            break;
                        case 4:
                            type = RewardType.Essence;
                            resourceType = 60000;
                            break;
                        case 5:
                            type = RewardType.Vitality;
                            resourceType = 70000;
                            break;
                        case 6:
                            type = RewardType.SoulMark;
                            resourceType = 80000;
                            break;
                    }
                    ArenRewardItem item = new ArenRewardItem();
                    item.type = type;
                    item.id = resourceType;
                    item.itemNum = number;
                    rewardList.Add(item);
                }
            }
        }

        // award_active is added as a separate Vitality entry with the same id as resource position
        // 5, so both can appear in one list.
        if (temp.award_active > 0)
        {
            ArenRewardItem item = new ArenRewardItem();
            item.type = RewardType.Vitality;
            item.id = 70000;
            item.itemNum = temp.award_active;
            rewardList.Add(item);
        }
        GameManager.instrance.GetShowRewardUI(UIManager.instance.hallView.transform, rewardList);
    }




}
