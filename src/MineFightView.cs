/*
 * Runs the tap-the-goblin fight screen. InitPage resets the round and spawns the goblin model
 * once. Update walks the goblin back and forth, and after m_dizzyNum counted hits it holds the
 * goblin stunned for a configured time before resetting the count. DoClick counts a hit only when
 * the configured interval has passed since the last counted one, and sends a battle request for
 * each counted hit. Hit and gold totals arrive through the Action_UpdateGoblinData event, and
 * DoResult stops play, runs the ending animations, shows rewards and leaves through ReturnToMine.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineFightView : View {

    private GameObject m_boss;//小地鼠
    private float m_spaceTime;//间隔时间
    private int m_clickNum;//一次战斗被点击次数
    private float m_stunTime;//眩晕时间
    private UILabel m_tip;//提示
    private int m_stunTotalTime;//眩晕时间配置

    private bool m_LeftOrRight = true;//位移方向
    private PlayAnimation m_playAni;//播放动画

    private int m_dizzyNum = 0;//眩晕需要击打次数

    private bool m_isHit = false;
    /// <summary>
    /// This stays -1 while the fight runs; DoResult stores the result type here, which freezes
    /// Update and makes clicks do nothing.
    /// </summary>
    private int m_result_type = -1;

    private GameObject m_guide;

    private UILabel m_sumHit;
    private UILabel m_hit;
    private int m_hitNum;

    private UILabel m_getGold;

    private List<ArenRewardItem> m_item = new List<ArenRewardItem>();

    private GameObject m_fx;
    private int m_playerGold;

    private GameObject m_mask;
	// Use this for initialization
    void Awake()
    {
        m_tip = transform.FindChild("Panel/Tip").GetComponent<UILabel>();
        m_stunTotalTime = XMLManager.GetBaseConfigDSTplt("GoblinDizzyTime").config_value[0];

        m_sumHit = transform.FindChild("Panel/SumHitNum").GetComponent<UILabel>();
        m_hit = transform.FindChild("Panel/HitNum").GetComponent<UILabel>();
        m_getGold = transform.FindChild("Panel/GetGold").GetComponent<UILabel>();

        m_mask = transform.FindChild("Panel/Mask").gameObject;
	}

    void OnEnable()
    {
       // The handler is subscribed only while enabled and removed in OnDisable, so a hidden view
       // gets no updates.
       NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateGoblinData), UpdateGoblinData);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UpdateGoblinData), UpdateGoblinData);
    }

    public override void InitPage()
    {
        m_mask.SetActive(false);
        TcpSend.ReqGoblinLife();
        m_isHit = false;

        m_hit.text = "0";
        m_sumHit.text = "0";
        m_hitNum = 0;

        if (null == m_boss)
        {
            // The model is taken from the pool once and reused across rounds; each round resets
            // only its pose and click handler.
            m_boss = PoolManager.instrance.GetResource("Model_JinBiDiJing@model", transform, LayerMask.NameToLayer("UI"));
        }

        m_playAni = m_boss.GetComponent<PlayAnimation>();

        m_boss.transform.localEulerAngles = new Vector3(0, 90, 0);
        m_boss.transform.localPosition = new Vector3(0, -360, -100);
        m_boss.transform.localScale = new Vector3(200, 200, 200);
        UIEventListener.Get(m_boss).onClick = DoClick;

        Invoke("WaitToCreateGuide", 1.5f);
        // Starting at the full interval lets the first click of a round count at once.
        m_spaceTime = XMLManager.GetBaseConfigDSTplt("GoblinValidHitsTime").config_value[0];
        m_clickNum = 0;
        m_stunTime = 0;

        m_tip.gameObject.SetActive(false);
        m_LeftOrRight = true;

        m_playAni.PlayCrossFade("run");

        m_dizzyNum = XMLManager.GetBaseConfigDSTplt("GoblinDizzyNeedTime").config_value[0];
        m_result_type = -1;
    }

    private void WaitToCreateGuide()
    {
        if (null == m_guide)
        {
            m_guide = PoolManager.instrance.GetResource("UI_GuideType_1", transform, LayerMask.NameToLayer("UI"));
        }
    }

	// Update is called once per frame
	void Update () 
    {
        if (m_result_type == -1)
        {

            if (m_clickNum < m_dizzyNum)
            {
                m_spaceTime += Time.deltaTime;
                // Movement pauses while the hit animation plays; PlayRun or the end of stun clears
                // m_isHit.
                if (!m_isHit)
                {
                    if (m_LeftOrRight)
                    {
                        m_boss.transform.localEulerAngles = new Vector3(0, 90, 0);
                    }
                    else
                    {
                        m_boss.transform.localEulerAngles = new Vector3(0, -90, 0);
                    }

                    // Past x 760 or -760 the direction flips, the yaw set above turns the model on
                    // the next frame, and Translate moves it along its own forward axis.
                    if (m_boss.transform.localPosition.x >= 760)
                    {
                        m_LeftOrRight = false;
                    }
                    else if (m_boss.transform.localPosition.x <= -760)
                    {
                        m_LeftOrRight = true;
                    }

                    m_boss.transform.Translate(Vector3.forward * Time.deltaTime * 0.5f);
                }
            }
            else
            {
                // The tip's active state guards stun entry, so the sound, animation and stun
                // effect start once per stun.
                if (!m_tip.gameObject.activeSelf)
                {
                    m_playAni.FXSwitch(false);
                    m_tip.gameObject.SetActive(true);
                    Debug.Log("地精被击晕,进入晕眩时间");

                    GameManager.instrance.PlaySound("Dijingxuanyun");

                    m_playAni.PlayCrossFade("xuanyun");

                    m_fx = PoolManager.instrance.GetResource("Fx_Ui_XuanYun", transform);
                    m_fx.transform.localPosition = new Vector3(m_boss.transform.localPosition.x, 0, -200);

                    
                }

                if (m_stunTime < m_stunTotalTime)
                {
                    m_stunTime += Time.deltaTime;
                    // The time left is truncated to whole seconds: a total of 5 with 1.3 elapsed
                    // shows 3.
                    m_tip.text = string.Format(XMLManager.GetContentDSTplt(697), MyTool.TimeFormat((int)(m_stunTotalTime - m_stunTime), 2));
                }
                else
                {
                    m_isHit = false;
                    m_playAni.FXSwitch(true);

                    m_playAni.PlayCrossFade("run");
                    m_tip.gameObject.SetActive(false);
                    // Leaving stun restores the click interval and counters, so the next click
                    // counts at once.
                    m_spaceTime = XMLManager.GetBaseConfigDSTplt("GoblinValidHitsTime").config_value[0];
                    m_clickNum = 0;
                    m_stunTime = 0;
                }
            }

            if (null != m_guide)
            {
                // The guide icon follows the goblin's x position.
                m_guide.transform.localPosition = new Vector3(m_boss.transform.localPosition.x, -200, -300);
            }
        }
        else
        {
            m_playAni.FXSwitch(false);
        }
	}

    private void DoClick(GameObject go)
    {
        Debug.Log("飞金币");

        // m_stunTime stays 0 outside stun, so this branch admits clicks only while the goblin runs
        // and no result has arrived; clicks during stun get fly text 140.
        if (m_stunTime == 0 && m_result_type == -1)
        {

            GameObject agi = PoolManager.instrance.GetResource("Fx_Ui_DiJingJinBi", transform);
            agi.transform.localPosition = new Vector3(m_boss.transform.localPosition.x, -80, -200);

            // A click counts only when m_spaceTime, which Update accumulates, has reached the
            // configured interval. With 1 second, a click 0.4 seconds after a counted one plays
            // only the miss sound.
            if (m_spaceTime >= XMLManager.GetBaseConfigDSTplt("GoblinValidHitsTime").config_value[0] && m_result_type == -1)
            {
                m_playAni.FXSwitch(false);
                m_isHit = true;
                m_playAni.PlayCrossFade("hit");
                m_spaceTime = 0;
                m_clickNum++;
                m_hitNum++;

                // The last hit before stun schedules no PlayRun, so m_isHit stays true until
                // Update ends the stun.
                if (m_clickNum < m_dizzyNum)
                {
                    Invoke("PlayRun", 0.5f);
                }

                Debug.Log("发送协议");
                TcpSend.ReqGoblinBossBattle();

                GameManager.instrance.PlaySound("Dijingshouji");

            }
            else
            {
                GameManager.instrance.PlaySound("Dadijing");
            }

            // Each click cancels the pending reshow and schedules a new one, so the guide returns
            // only after 5 seconds without clicks.
            CancelInvoke("OpenGuideIcon");
            if (null != m_guide)
            {
                m_guide.SetActive(false);
            }
            Invoke("OpenGuideIcon", 5f);


        }
        else if (m_result_type == -1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(140));
        }
    }

    /// <summary>
    /// 开启引导ICON
    /// </summary>
    void OpenGuideIcon()
    {
        if (null != m_guide)
        {
            m_guide.SetActive(true);
        }
    }

    void PlayRun()
    {
        m_isHit = false;
        m_playAni.ReturnRun();
        m_playAni.FXSwitch(true);
    }

    public void DoResult(int type, List<ArenRewardItem> item)
    {
        // The mask stays up for the rest of the round; InitPage lowers it.
        m_mask.SetActive(true);

        CancelInvoke("OpenGuideIcon");
        if (null != m_guide)
        {
            PoolManager.instrance.RecycleResource(m_guide);
            m_guide = null;
        }

        m_result_type = type;
        m_item = item;
        m_tip.gameObject.SetActive(false);
        m_spaceTime = XMLManager.GetBaseConfigDSTplt("GoblinValidHitsTime").config_value[0];
        m_clickNum = 0;
        m_stunTime = 0;

        // Types 2 and 4 play "guidi", then "qiurao" a second later, then ShowTip two seconds after
        // that. Type 3 shows fly text 131 and returns after a second. Other types only stop play.
        switch (type)
        {
            case 2:
            case 4:
            m_playAni.PlayCrossFade("guidi");
            Invoke("DoQiuyao", 1f);
                break;
            case 3:
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(131));
                Invoke("ReturnToMine", 1f);
                break;
        }
    }
    void DoQiuyao()
    {
        m_playAni.PlayCrossFade("qiurao");
        Invoke("ShowTip", 2f);
    }

    void ShowTip()
    {
        switch (m_result_type)
        {
            case 2:
                PoolManager.instrance.GetResource("Fx_Ui_QuanPinJinBi", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
                // Type 2 first shows the server's reward list. When that list closes, the gold
                // label is parsed and the gold reward follows 0.1 seconds later, even when the
                // parsed value is 0.
                GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, m_item, () => 
                {
                    m_playerGold = int.Parse(m_getGold.text);
                    LateShowPlayerReward(); 
                }, XMLManager.GetContentDSTplt(137));
                break;
            case 4:
                m_playerGold = int.Parse(m_getGold.text);
                // Type 4 shows only the gold reward; with no gold, it shows fly text 130 and
                // returns.
                if (m_playerGold > 0)
                {
                    ShowPlayerReward();
                }
                else
                {
                    UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(130));
                    Invoke("ReturnToMine", 1f);
                }
                break;

        }

    }
    /// <summary>
    /// 返回矿场
    /// </summary>
    public void ReturnToMine()
    {
        // The pooled guide and stun effect are returned before the "CloudPanel" resource is
        // spawned under the UI root.
        CancelInvoke("OpenGuideIcon");
        if (null != m_guide)
        {
            PoolManager.instrance.RecycleResource(m_guide);
            m_guide = null;
        }

        if (null != m_fx)
        {
            PoolManager.instrance.RecycleResource(m_fx);
            m_fx = null;
        }
        PoolManager.instrance.GetResource("CloudPanel", UIManager.instance.uiParent);
    }

    void ShowPlayerReward()
    {
        ArenRewardItem item = new ArenRewardItem();
        // Gold earned is wrapped as a single Gold reward with id 10000, and closing the reward UI
        // leads to ReturnToMine.
        item.id = 10000;
        item.type = RewardType.Gold;
        item.itemNum = m_playerGold;
        List<ArenRewardItem> playeritem = new List<ArenRewardItem>();
        playeritem.Add(item);

        PoolManager.instrance.GetResource("Fx_Ui_QuanPinJinBi", GuideManager.instance.transform, LayerMask.NameToLayer("Guide"));
        GameManager.instrance.GetShowRewardUI(GuideManager.instance.transform, playeritem, () => 
        {
            ReturnToMine();
         }, XMLManager.GetContentDSTplt(1068));

        playeritem = null;
        item = null;
    }

    void LateShowPlayerReward()
    {
        Invoke("ShowPlayerReward", 0.1f);
    }

    /// <summary>
    /// 跟新打地精历史点击量
    /// </summary>
    /// <param name="sumHit"></param>
    public void UpdateHitData(int sumHit)
    {
        // Sets the separate total label, which InitPage resets to 0.
        m_sumHit.text = sumHit.ToString();
    }

    /// <summary>
    /// 更新地精历史数据
    /// </summary>
    /// <param name="args"></param>
    private void UpdateGoblinData(params object[] args)
    {
        // args must hold two boxed ints in this order: hits for m_hit, then gold for the label
        // that ShowTip later parses.
        int sumHit = (int)args[0];
        m_hit.text = sumHit.ToString();
        int sumGold = (int)args[1];
        m_getGold.text = sumGold.ToString();
    }
}
