/*
 * Runs a second pot page with the same layout and flow: Awake binds widgets and the pooled pot
 * model, OnEnable and OnDisable manage the two notification handlers, and InitPage fills the feed
 * and the cost and reward labels. It differs in reading rebate templates under second key 1 and in
 * sending the put-in through RequestSuperRebateActivityInfo. Its feed reads and writes the same
 * GameManager message list and the same pending result on UIManager as the other pot page, so both
 * pages see the same eight lines. A reveal runs from the Action_ShowCornucopia notification
 * through ShowEffect and the ShowDiamondGain coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 聚宝盆主界面
/// </summary>
public class SuperCornucopiaView :  View
{

    private UILabel m_timeLab;		// 活动持续天数
    private UILabel m_limitDesp;		// 次数限制文字描述
    private UISprite m_btn;			// 转入键
    private UILabel m_needDiaLab;		// 转入键钻石数量标签
    private GameObject m_tipsObj;		// 不开放提示

    private List<UILabel> m_msgList = new List<UILabel>();	// 消息列表
    private UILabel m_maxGetDiamond;	// 最多获得钻石
    private UILabel m_minGetDiamond;	// 最少获得钻石

    private Transform m_effectPanel;	// 效果父容器
    private GameObject m_effect;		// 聚宝盆效果
    private GameObject m_effectMask;      // 用于屏蔽操作

    private int m_needDiamond;			// 聚宝盆转入钻石数量
    private int m_gainDiamond;          // 聚宝盆获得钻石数量
    private UIGrid m_msgTable;          // 消息列表
    private UITexture m_titleBg;        // 头部背景图


    /// <summary>
    /// Pot model animation. "shuijing" is the resting clip, used on enable and by RemoveEffect, and
    /// "shuijing2" plays during a reveal.
    /// </summary>
    private Animation m_effectAnim;

    private void Awake()
    {
        // Every lookup needs the named child to exist; otherwise FindChild returns null and the
        // call chained onto it throws.
        m_timeLab = transform.FindChild("Time").GetComponent<UILabel>();
        m_limitDesp = transform.FindChild("LimitDesp").GetComponent<UILabel>();
        m_btn = transform.FindChild("Btn").GetComponent<UISprite>();
        m_needDiaLab = transform.FindChild("Num").GetComponent<UILabel>();
        m_tipsObj = transform.FindChild("Tips").gameObject;
        m_maxGetDiamond = transform.FindChild("Top/MaxGet").GetComponent<UILabel>();
        m_minGetDiamond = transform.FindChild("Top/MinGet").GetComponent<UILabel>();
        m_effectMask = transform.FindChild("EffectMask").gameObject;

        m_effectPanel = transform.FindChild("Model");
        m_msgTable = transform.FindChild("TopLeft/Msg").GetComponent<UIGrid>();
        m_titleBg = transform.FindChild("Tree").GetComponent<UITexture>();

        // Resources are used only when the prefab has no header texture assigned.
        if (m_titleBg.mainTexture == null)
        {
            m_titleBg.mainTexture = Resources.Load("NewUI/Active/Jubaopen") as Texture;
        }

        // The pot model and its idle effect come from the pool once and stay under Model for the
        // component's lifetime.
        GameObject beast = PoolManager.instrance.GetResource("FX_Ui_JuBaoPan_Model", m_effectPanel, LayerMask.NameToLayer("UI"));
        m_effectAnim = beast.transform.FindChild("shuijing").GetComponent<Animation>();
        PoolManager.instrance.GetResource("FX_Ui_JuBaoPan1", m_effectPanel, LayerMask.NameToLayer("UI"));
        // Expects eight grid children named "0" to "7", which sets the feed size that AddOwnResult
        // also enforces on the shared list.
        for (int i = 0; i < 8; i++)
        {
            m_msgList.Add(m_msgTable.transform.FindChild(i.ToString()).GetComponent<UILabel>());
        }

        UIEventListener.Get(m_btn.gameObject).onClick = DoPutDiamond;
    }

    void OnDisable()
    {
        // Unity stops coroutines when the GameObject is deactivated, so a cut-off reveal would
        // leave the mask on. It is cleared here.
        m_effectMask.SetActive(false);
        // A reveal cut off by the page closing still adds the player's own result to the feed.
        AddOwnResult();
        // The hidden labels are refilled by InitPage from the shared list, which already holds any
        // own result added just above.
        m_msgList.ForEach(p => p.gameObject.SetActive(false));

        NotifyManager.RemoveEventHandle(FunctionAction.Action_ShowCornucopia.ToString(), ShowEffect);
        NotifyManager.RemoveEventHandle(FunctionAction.Action_CornucopiaAddMsg.ToString(), AddMsg);
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(FunctionAction.Action_ShowCornucopia.ToString(), ShowEffect);
        NotifyManager.AddEventHandle(FunctionAction.Action_CornucopiaAddMsg.ToString(), AddMsg);
        m_effectAnim.Play("shuijing");
    }

    public override void InitPage()
    {
        //读取活动消息
        int count = GameManager.instrance.cornucopiaMsgList.Count;
        // Fills labels oldest first. m_msgList has eight entries, so the shared list must not hold
        // more than eight.
        for (int i = 0; i < count; i++)
        {
            m_msgList[i].gameObject.SetActive(true);
            CornucopiaMsg msg = GameManager.instrance.cornucopiaMsgList[i];
            m_msgList[i].text = string.Format(XMLManager.GetContentDSTplt(996), msg.playerName, msg.putinDiamond, msg.gainDiamond);
        }

        //读取活动描述
        ComTool.SetReplaceLabel(m_timeLab, 937, UIManager.instance.cornucopiaRemainDay);

        // Key pair: the next put-in number, cornucopiaPutNum + 1, and 1 for this page. With no
        // template, the else branch closes the page's controls and shows the tip.
        if (XMLManager.baseActivityRebate.HasTemplate(UIManager.instance.cornucopiaPutNum + 1, 1))
        {
            m_tipsObj.SetActive(false);
            m_timeLab.enabled = true;
            m_limitDesp.enabled = true;
            m_btn.gameObject.SetActive(true);
            T_base_activity_rebate_Template tplt = XMLManager.GetActivityRebate(UIManager.instance.cornucopiaPutNum + 1, 1);

            m_needDiamond = tplt.put_in; //需求钻石值

            //判断是否符合条件
            m_btn.color = GameManager.uInfo.diamond >= m_needDiamond ? Color.white : Color.black;

            m_maxGetDiamond.gameObject.SetActive(true);
            m_maxGetDiamond.text = tplt.max_reward.ToString();

            m_minGetDiamond.gameObject.SetActive(true);
            m_minGetDiamond.text = tplt.min_reward.ToString();

            // Half of the data set's entry count is taken as the total. For example, 20 entries
            // and 4 put-ins done give 6 remaining of 10.
            int totalNum = XMLManager.baseActivityRebate.DataSet.Count / 2;
            ComTool.SetReplaceLabel(m_limitDesp, 939, totalNum - UIManager.instance.cornucopiaPutNum, totalNum);
            m_needDiaLab.text = m_needDiamond.ToString();
        }
        else
        {
            m_tipsObj.SetActive(true);
            m_timeLab.enabled = false;
            m_limitDesp.enabled = false;
            m_maxGetDiamond.gameObject.SetActive(false);
            m_minGetDiamond.gameObject.SetActive(false);
            m_btn.gameObject.SetActive(false);
        }

        // The cost label is shown exactly when the button is.
        m_needDiaLab.gameObject.SetActive(m_btn.gameObject.activeSelf);
    }

    void DoPutDiamond(GameObject obj)
    {
        // m_needDiamond is the cost cached by the last InitPage.
        if (GameManager.uInfo.diamond < m_needDiamond)
        {
			// When the player lacks diamonds, confirming the tip opens the recharge panel and, if
			// the last panel has a RechargeView, sets its entry target to 0.
			UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(1163),()=>{
				UIManager.instance.SetState (UIState.UI_RechargePanel,false);
				if (UIManager.instance.m_lastPanel.GetComponent<RechargeView> ()) {
					UIManager.instance.m_lastPanel.GetComponent<RechargeView> ().SetEnterTaget (0);
				}
			});

        }
        else
        {
            // The reveal does not start here. It waits for the Action_ShowCornucopia notification.
            TcpSend.RequestSuperRebateActivityInfo(1);
            TalkingDataManager.instance.CustomEvent("购买聚宝盆", new string[] { "happenTime#" + DateTime.Now.ToString() });
        }
    }

    /// <summary>
    /// 开启聚宝盆效果
    /// </summary>
    void ShowEffect(object[] args)
    {
        // args[0] must be a boxed int for this cast to succeed.
        m_gainDiamond = (int)args[0];
        // Input stays blocked until ShowDiamondGain's final step. For a two-digit gain that is 1 +
        // 2 × 0.6 + 2 + 0.5 = 4.7 s.
        m_effectMask.SetActive(true);
        m_effect = PoolManager.instrance.GetResource("FX_Ui_JuBaoPan2", m_effectPanel, LayerMask.NameToLayer("UI"));
        GameManager.instrance.PlaySound("Jubaopen1");
        // After 3 s the burst effect is recycled and the pot cross-fades back to its resting clip,
        // whatever stage the coroutine has reached.
        Invoke("RemoveEffect", 3);

        // The coroutine reads m_gainDiamond, which was set above.
        StartCoroutine("ShowDiamondGain");
    }

    /// <summary>
    /// 添加消息
    /// </summary>
    /// <param name="args"></param>
    void AddMsg(object[] args)
    {
        var obj = (CornucopiaMsg)args[0];
        int count = m_msgList.Count;
        // The last label is active only when all eight are, since activation fills from slot 0.
        if (m_msgList[count - 1].gameObject.activeSelf)
        {
            // Full feed: texts scroll up one slot, slot 0's text is lost, and the new line goes
            // into slot 7.
            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {
                    m_msgList[i].text = string.Format(XMLManager.GetContentDSTplt(996), obj.playerName, obj.putinDiamond, obj.gainDiamond);
                }
                else
                {
                    m_msgList[i].text = m_msgList[i + 1].text;
                }
            }
        }
        else
        {
            // Otherwise the first hidden label is activated for the new line.
            for (int i = 0; i < count; i++)
            {
                if (!m_msgList[i].gameObject.activeSelf)
                {
                    m_msgList[i].gameObject.SetActive(true);
                    m_msgList[i].text = string.Format(XMLManager.GetContentDSTplt(996), obj.playerName, obj.putinDiamond, obj.gainDiamond);
                    break;
                }
            }
        }
        // The grid re-arranges its children, which covers a label activated just above.
        m_msgTable.repositionNow = true;
    }

    void RemoveEffect()
    {
        // Nulling after recycling makes a second call only cross-fade the animation.
        if (null != m_effect)
        {
            PoolManager.instrance.RecycleResource(m_effect, false);
            m_effect = null;
        }

        m_effectAnim.CrossFade("shuijing");
    }

    void AddOwnResult()
    {
        // The player's own result joins the feed after every digit has been shown, or when the page
        // closes first, and it is cleared afterwards so it is added only once.
        if (UIManager.instance.m_myCornucopiaPutIn != null)
        {
            // The pending result is copied field by field into a new message that the shared list
            // owns.
            var msg = new CornucopiaMsg();
            msg.playerName = UIManager.instance.m_myCornucopiaPutIn.playerName;
            msg.gainDiamond = UIManager.instance.m_myCornucopiaPutIn.gainDiamond;
            msg.putinDiamond = UIManager.instance.m_myCornucopiaPutIn.putinDiamond;
            GameManager.instrance.cornucopiaMsgList.Add(msg);
            // Caps the shared list at eight to match the feed. The ninth entry pushes out the
            // oldest, at index 0.
            if (GameManager.instrance.cornucopiaMsgList.Count > 8)
            {
                GameManager.instrance.cornucopiaMsgList.RemoveAt(0);
            }
            // Writes the new line straight into the visible labels.
            AddMsg(new object[] { msg });
            UIManager.instance.m_myCornucopiaPutIn = null;
        }
    }

    IEnumerator ShowDiamondGain()
    {
        m_effectAnim.CrossFade("shuijing2");
        // The second pot clip plays alone for 1 s before the first digit.
        yield return new WaitForSeconds(1);
        List<CornucopiaEffectItem> list = new List<CornucopiaEffectItem>();
        string numStr = m_gainDiamond.ToString();
        int count = numStr.Length;
        // Digits sit 0.07 apart, centred on x = 0. For 2 digits initPosX is -0.035, giving -0.035
        // and 0.035; for 5 digits the slots run from -0.14 to 0.14.
        float initPosX = -0.07f * ((count - 1) / 2.0f);
        for (int i = 0; i < count; i++)
        {
            GameObject obj = PoolManager.instrance.GetResource("UI_CornucopiaEffectItem", m_effectPanel, LayerMask.NameToLayer("UI"));
            CornucopiaEffectItem item = obj.GetComponent<CornucopiaEffectItem>();
            item.transform.localPosition = new Vector3(initPosX + i * 0.07f, 0.0f, 0.0f);
            // Index i counts from the left of the string, so the most significant digit is
            // placed at the left slot and shown first. One digit appears every 0.6 s.
            item.InitNum(numStr[i].ToString());
            list.Add(item);
            yield return new WaitForSeconds(0.6f);
        }

        AddOwnResult();

        // After a 2 s hold every digit fades at once, and 0.5 s later the mask is removed.
        yield return new WaitForSeconds(2);
        count = list.Count;
        for (int i = 0; i < count; i++)
        {
            list[i].DoAlphaChange();
        }
        yield return new WaitForSeconds(0.5f);
        m_effectMask.SetActive(false);
        list = null;
    }
}
