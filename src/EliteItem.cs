/*
 * Each instance is one card in the elite stage list. Awake caches the card's child widgets, wires
 * the click, tween-finish and table-reposition callbacks, and takes two reward slots from the
 * pool. InitData fills the card from an instance template and GameManager.instanceEliteDic. An
 * unlocked card shows its challenge count, button tint and reward slots, and a locked card shows
 * only an unlock label. A background click raises Action_ShowEliteMsg, and EliteView answers by
 * calling SetPlayAnim or SetHideAtturbie, which slide the Atturibute panel with its TweenPosition
 * and spawn or recycle the boss model. While enabled, the card listens for
 * Action_RefreeElitChallegeTime to update its count and GameManager's eliteFightNum and
 * eliteFightlist, which the sweep button depends on.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 精英关卡的界面item
/// </summary>
public class EliteItem : MonoBehaviour {

    private UILabel m_ChallengeTimers;//挑战精英关卡的次数 

    private UISprite m_ChallengBtn;//挑战按钮

    private UITable m_Table;
    /// <summary>
    /// Key into GameManager.instanceEliteDic; dividing it by 100 gives the number shown in the
    /// locked text, so 511 shows 5.
    /// </summary>
    private int m_EliteInstanceId;//副本id
    private GameObject m_BgBtn;
    private GameObject m_Atturibute;
    private TweenPosition m_TwPos;
    /// <summary>
    /// Flipped by PlayEndEven each time the tween finishes, so it is true after a forward slide
    /// completes and false after a reverse one; SetHideAtturbie clears it directly.
    /// </summary>
    private bool m_PlayFlag = false;
    /// <summary>
    /// Set by InitData and gates OnFire and ShowEliteMsg; it keeps its previous value when the
    /// instance is unlocked but m_ShowModel already has children.
    /// </summary>
    private bool m_IsOpen;
    /// <summary>
    /// Starts with the two slots taken in Awake; InitData grows or shrinks it to the total number
    /// of reward items.
    /// </summary>
    private List<EliterRewardItem> m_RewardItemlis = new List<EliterRewardItem>();
    /// <summary>
    /// Becomes true the first time the reward table finishes a reposition; SetLineUp and
    /// SetHideAtturbie branch on it.
    /// </summary>
    private bool isReposition = false;
    /// <summary>
    /// Remaining attempts; 0 tints the button black and makes OnFire open the purchase UI instead
    /// of a fight.
    /// </summary>
    private int m_Timers;

    private UILabel m_OpenChapter;
    private UILabel m_ChapterTitle;

    private GameObject m_ShowModel;
    private GameObject m_ShowGround;
    private UIScrollView m_rewardScrollView;
    private UISprite m_bossTexture;

    /// <summary>
    /// Pooled model parented under m_ShowModel, created when the panel slides out and recycled when
    /// it slides back or is hidden.
    /// </summary>
    private GameObject m_bossModel;
    private T_base_instance_Template m_instanceTemp;
    private Transform m_passTip;
    private UIDragScrollView m_dragScroll;

    private void Awake()
    {
        m_Atturibute = transform.FindChild("Atturibute").gameObject;
        m_Table = transform.FindChild("Atturibute/ItemList/Table").GetComponent<UITable>();
        m_OpenChapter = transform.FindChild("OpenChapter").GetComponent<UILabel>();
        m_ChapterTitle = transform.FindChild("ChapterTitle").GetComponent<UILabel>();

        m_ChallengeTimers = transform.FindChild("ChallengeTimers").GetComponent<UILabel>();
        m_BgBtn = transform.FindChild("Bg").gameObject;
        m_ChallengBtn = transform.FindChild("Atturibute/ChallengeBtn").GetComponent<UISprite>();

        m_TwPos = transform.FindChild("Atturibute").GetComponent<TweenPosition>();

        m_ShowModel = transform.FindChild("ShowModel").gameObject;
        m_ShowGround = transform.FindChild("Ground").gameObject;

        m_rewardScrollView = transform.FindChild("Atturibute/ItemList").GetComponent<UIScrollView>();
        m_bossTexture = transform.FindChild("BossTexture").GetComponent<UISprite>();

        // The pass tip stays hidden until InitData finds the instance in state 2.
        m_passTip = m_ChapterTitle.transform.FindChild("Pass");
        m_passTip.gameObject.SetActive(false);

        m_dragScroll = m_BgBtn.GetComponent<UIDragScrollView>();

        // Every completed table layout collapses the panel through FinishRepositionEven.
        m_Table.onReposition = new UITable.OnReposition(FinishRepositionEven);
        // PlayEndEven runs after both forward and reverse plays, which is how m_PlayFlag tracks
        // the panel's side.
        m_TwPos.AddOnFinished(PlayEndEven);

        m_RewardItemlis.Clear();

        UIEventListener.Get(m_BgBtn).onClick = new UIEventListener.VoidDelegate(ShowEliteMsg);
        UIEventListener.Get(m_ChallengBtn.gameObject).onClick = new UIEventListener.VoidDelegate(OnFire);

        // Two slots are ready before any data arrives; InitData adds more only when an instance
        // has more items.
        for (int i = 0; i < 2; i++)
        {
            GameObject go = PoolManager.instrance.GetResource("UI_EliterRewardItem", m_Table.transform, LayerMask.NameToLayer("UI"));
            m_RewardItemlis.Add(go.GetComponent<EliterRewardItem>());
        }
        m_Table.repositionNow = true;
    }

    private void OnEnable()
    {
        // While the panel is out the boss model is shown instead of the sprite; OnDisable turns
        // the sprite back on.
        if (m_PlayFlag)
        {
            m_bossTexture.enabled = false;
        }

        // The handler is registered only while enabled and removed in OnDisable, so hidden cards
        // skip count updates.
        NotifyManager.AddEventHandle(FunctionAction.Action_RefreeElitChallegeTime.ToString(), RefreeEliteMsg);

        // Background dragging is off only while the guide is open at path index 25; every other
        // case turns it on.
        if (null != GuideManager.instance && GuideManager.instance.m_OpenGuide)
        {
            if (GuideManager.instance.pathIndex == 25)
            {
                m_dragScroll.enabled = false;
            }
            else
            {
                m_dragScroll.enabled = true;
            }
        }
        else
        {
            m_dragScroll.enabled = true;
        }
    }

    private void OnDisable()
    {
        if (m_PlayFlag)
        {
            m_bossTexture.enabled = true;
        }
        NotifyManager.RemoveEventHandle(FunctionAction.Action_RefreeElitChallegeTime.ToString(), RefreeEliteMsg);
    }

    void PlayEndEven() 
    {
        // Toggling the table off and on, then resetting the scroll view, puts the reward list back
        // at its start after each slide.
        m_PlayFlag = !m_PlayFlag;
        m_Table.gameObject.SetActive(false);
        m_Table.gameObject.SetActive(true);
        m_rewardScrollView.ResetPosition();
    }
    /// <summary>
    ///  初始化
    /// </summary>
    public void InitData(T_base_instance_Template temp, int width, Vector3 pos)
    {
        m_EliteInstanceId = temp.id;
        m_ChapterTitle.text = temp.name;
        m_instanceTemp = temp;

        // Width is used for both sides, so the boss sprite is always square.
        m_bossTexture.width = width;
        m_bossTexture.height = width;
        m_bossTexture.transform.localPosition = pos;

        int index = 0;
        int num;

        //根据精英副本唯一id来查找精英副本,存在已开启的精英副本
        if (GameManager.instanceEliteDic.ContainsKey(m_EliteInstanceId))
        {
            m_ChallengeTimers.enabled = true;
            m_ShowModel.gameObject.SetActive(true);

            // State 2 shows the Pass tip; nothing in this method hides it again.
            if (GameManager.instanceEliteDic[m_EliteInstanceId].state == 2)
            {
                m_passTip.gameObject.SetActive(true);
            }

            // This setup runs only while no boss model sits under m_ShowModel.
            if (m_ShowModel.transform.childCount == 0)
            {
                // The sprite name is the text before "@", so "Model_XueFaShi@model" gives
                // "Model_XueFaShi"; display_model must contain "@" or Substring throws on the -1
                // index.
                m_bossTexture.spriteName = temp.display_model.Substring(0, temp.display_model.IndexOf("@"));
                m_OpenChapter.gameObject.SetActive(false);
                m_ShowGround.SetActive(true);
                //可以挑战的精英副本
                m_Timers = GameManager.instanceEliteDic[m_EliteInstanceId].challengeTimes;  //挑战次数，挑战次数大于0则可以挑战

                // A cleared instance with attempts left is counted toward sweeping; EliteView
                // clears the list and zeroes the count before building the cards.
                if (GameManager.instanceEliteDic[m_EliteInstanceId].state == 2 && m_Timers > 0)
                {
                    GameManager.instrance.eliteFightNum++;
                    GameManager.instrance.eliteFightlist.Add(m_EliteInstanceId);
                }
                if (m_Timers == 0) //没有挑战次数
                {
                    m_ChallengBtn.color = Color.black;
                }
                else
                {
                    m_ChallengBtn.color = Color.white;
                }
                // Label is content template 116 followed by " : " and the count, for example
                // "<text 116> : 3".
                m_ChallengeTimers.text = XMLManager.GetContentDSTplt(116) + " : " + m_Timers.ToString();
                m_IsOpen = true;
            }
        }
        else
        {
            m_ChallengeTimers.enabled = false;
            m_ShowModel.gameObject.SetActive(false);
            m_OpenChapter.gameObject.SetActive(true);
            m_ShowGround.SetActive(false);
            // Template 1087 receives id / 100 as its replacement, for example 311 gives 3.
            ComTool.SetReplaceLabel(m_OpenChapter, 1087, m_EliteInstanceId / 100);
            m_IsOpen = false;
            m_bossTexture.enabled = false;
        }

        //剩余物品数量不够时动态补充
        if (m_IsOpen)
        {
            num = temp.award_id.Count;
            // The list is refilled whenever the chapter has award groups.
            if (num > 0)
            {
                // Example: groups of 3 and 2 items use slots 0-4, so the list grows from 2 to 5; a
                // later call with 4 items recycles slot 4 and leaves 4.
                for (int i = 0; i < num; i++) //物品组
                {
                    T_base_awards_Template award = XMLManager.GetBaseAwards(temp.award_id[i]);
                    int len = award.item_id.Count;
                    for (int j = 0; j < len; j++) //物品项
                    {                        
                        // One slot is used per item across all groups, and slots are pulled from
                        // the pool as index grows.
                        if (index >= m_RewardItemlis.Count)
                        {
                            GameObject go = PoolManager.instrance.GetResource("UI_EliterRewardItem", m_Table.transform, LayerMask.NameToLayer("UI"));
                            m_RewardItemlis.Add(go.GetComponent<EliterRewardItem>());
                        }
                        // item_id, type and num are read at the same index, so each award's three
                        // lists must be equally long.
                        m_RewardItemlis[index].Init(award.item_id[j], award.type[j], award.num[j]);
                        index++;
                    }
                }
                // Slots left over from an earlier chapter go back to the pool.
                while (m_RewardItemlis.Count > index)
                {
                    PoolManager.instrance.RecycleResource(m_RewardItemlis[index].gameObject, false);
                    m_RewardItemlis.RemoveAt(index);
                }
                // The reposition request later invokes FinishRepositionEven.
                m_Table.repositionNow = true;
            }
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void UpdateInfo() 
    {
        // The id must still be in instanceEliteDic, or the lookup throws.
        m_Timers = GameManager.instanceEliteDic[m_EliteInstanceId].challengeTimes;  //挑战次数，挑战次数大于0则可以挑战
        if (m_Timers == 0) //没有挑战次数
        {
            m_ChallengBtn.color = Color.black;
        }
        else
        {
            m_ChallengBtn.color = Color.white;
        }
        m_ChallengeTimers.text = XMLManager.GetContentDSTplt(116) + " : " + m_Timers.ToString();

    }

    public void SetLineUp(bool lineUp)
    {
        // Unlocked cards get their boss sprite back whenever the list page is initialised.
        if (GameManager.instanceEliteDic.ContainsKey(m_EliteInstanceId))
        {
            m_bossTexture.enabled = true;
        }
        // This step runs only when the page is not returning from the line-up screen and the table
        // has already been laid out.
        if (lineUp == false)
        {
            if (isReposition)
            {
                if (m_PlayFlag)
                {
                    // An expanded panel is snapped to the tween's end point before
                    // FinishRepositionEven collapses it.
                    m_Atturibute.transform.localPosition = m_TwPos.to;
                }
                int num = m_RewardItemlis.Count;
                for (int i = 0; i < num; i++)
                {
                    if (m_RewardItemlis[i].gameObject.activeSelf == false)
                    {
                        m_RewardItemlis[i].gameObject.SetActive(true);
                    }
                }
                // Because isReposition is true here, the collapse happens only if m_PlayFlag is
                // set.
                FinishRepositionEven();
            }
        }
    }
    /// <summary>
    /// 挑战
    /// </summary>
    /// <param name="obj"></param>
    void OnFire(GameObject obj)
    {
        // Locked cards ignore the challenge button.
        if (m_IsOpen)
        {            
            if (m_Timers != 0)
            {
                // An empty line-up blocks the fight and shows text 717 instead.
                if (GameManager.lineUpHeroList.Count != 0)
                {
                    GameManager.enter_fight_state = FightType.Mine;
                    GameManager.instrance.instanceId = m_EliteInstanceId;
                    StatusManager.EliteInfo.armyCD = 0f;
                    // Before the enter request is sent, the fight type, current instance id and
                    // army cooldown are reset on the shared managers.
                    TcpSend.RequestEnterPVE(m_EliteInstanceId);
                    GameManager.instrance.PlaySound("Zhandou");

                    // At guide path 25, step 6, the guide's click prompt and mask are closed once
                    // the fight starts.
                    if (null != GuideManager.instance && GuideManager.instance.pathIndex == 25
                    && GuideManager.instance.stepIndex == 6)
                    {
                        GuideManager.instance.CloseNeedClick();
                        GuideManager.instance.SetMaskSwitch(false);
                    }
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(717));
                    GameManager.instrance.PlaySound("changeGbtn");
                }
            }
            else  //购买挑战次数
            {
                // The instance id is stored on GameManager before HallView opens the attempt
                // purchase UI.
                GameManager.instrance.instanceId = m_EliteInstanceId;
                HallView.instance.GetChallegeTimeUI();
                GameManager.instrance.PlaySound("changeGbtn");
            }
        }
    }

    /// <summary>
    /// 完成排序
    /// </summary>
	void FinishRepositionEven()
    {      	
        // This runs from both the table callback and SetLineUp.
        SetHideAtturbie();
        isReposition = true;
    }

    /// <summary>
    /// 显示精英副本扩展框
    /// </summary>
    /// <param name="obj">item 副本item</param>
    void ShowEliteMsg(GameObject obj)
    {
        // A locked card only shows text 1087 with id / 100 and sends no event.
        if (m_IsOpen == false)
        {
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(1087), m_EliteInstanceId / 100));
            return;
        }
        // The tween duration travels with the card so EliteView can hold its busy lock for the
        // length of the slide.
        NotifyManager.RaiseEventHandle(FunctionAction.Action_ShowEliteMsg.ToString(), new object[] { gameObject, m_TwPos.duration });
    }

    public void SetPlayAnim()
    {
        // m_PlayFlag is not changed here; it flips only when the tween finishes, so a second call
        // before then repeats the same direction.
        if (m_PlayFlag == false)
        {
            m_TwPos.PlayForward();
            m_bossTexture.enabled = false;
            CheckIfBossModelCreate();
        }
        else
        {
            m_TwPos.PlayReverse();
            m_bossTexture.enabled = true;
            if (null != m_bossModel)
            {
                PoolManager.instrance.RecycleResource(m_bossModel, false);
                m_bossModel = null;
            }
        }
    }

    private void CheckIfBossModelCreate()
    {
        if (null == m_bossModel)
        {
            int uiLayer = LayerMask.NameToLayer("UI");
            // If the pool returns nothing for display_model, Model_XueFaShi@model is used instead;
            // the local transform is then reset to identity.
            m_bossModel = PoolManager.instrance.GetResource(m_instanceTemp.display_model, m_ShowModel.transform, uiLayer);
            if (null == m_bossModel)
            {
                m_bossModel = PoolManager.instrance.GetResource("Model_XueFaShi@model", m_ShowModel.transform, uiLayer);
            }
            m_bossModel.transform.localEulerAngles = Vector3.zero;
            m_bossModel.transform.localPosition = Vector3.zero;
            m_bossModel.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void SetHideAtturbie()
    {
        // The panel collapses at once, with no tween, when it is out or before the first layout;
        // since no finish callback fires, the flag is cleared here.
        if (m_PlayFlag || isReposition == false)
        {
            m_PlayFlag = false;
            m_TwPos.ResetToBeginning();
            m_Atturibute.transform.localPosition = m_TwPos.from;
            if (null != m_bossModel)
            {
                PoolManager.instrance.RecycleResource(m_bossModel, false);
                m_bossModel = null;
            }
        }
    }

    /// <summary>
    /// 刷新挑战次数
    /// </summary>
    /// <param name="args"></param>
    void RefreeEliteMsg(params object[] args)
    {
        // args[0] is the instance id and args[1] the new count, both boxed ints.
        int instanceId = (int)args[0];
        if (m_EliteInstanceId == instanceId)
        {
            m_Timers = (int)args[1];
            // A cleared card with attempts left is counted once; it is removed when none are left.
            bool counted = GameManager.instrance.eliteFightlist.Contains(instanceId);
            if (m_Timers > 0 && !counted && GameManager.instanceEliteDic.ContainsKey(instanceId)
                && GameManager.instanceEliteDic[instanceId].state == 2)
            {
                GameManager.instrance.eliteFightNum++;
                GameManager.instrance.eliteFightlist.Add(instanceId);
            }
            else if (m_Timers == 0 && counted)
            {
                GameManager.instrance.eliteFightNum--;
                GameManager.instrance.eliteFightlist.Remove(instanceId);
            }
            m_ChallengeTimers.text = XMLManager.GetContentDSTplt(116) + " : " + m_Timers.ToString();

            //红点
            if (m_Timers != 0)
            {
                m_ChallengBtn.color = Color.white;
            }
            // The red point is refreshed only while the elite panel is the current UI, through the
            // EliteView on m_lastPanel.
            if (UIManager.instance.uiState == UIState.UI_ElitePlane)
            {
                UIManager.instance.m_lastPanel.GetComponent<EliteView>().RefreshRedPoint();
            }
        }    
    }
}
