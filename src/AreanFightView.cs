/*
 * Builds the confirm panel shown before fighting one arena opponent. Init must run once first: it
 * caches the child widgets and the sweep button's starting position, and wires the three buttons.
 * SetInfo then fills the panel from GameManager.instrance.ArenaEnemy at the chosen index. It also
 * sets m_state, which DoSweep reads to choose between a hint, a VIP prompt or a sweep request.
 * ReqChallenge sends the challenge request and ignores repeated clicks for two seconds through the
 * isBattle flag and the SetBattleTime coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AreanFightView : MonoBehaviour
{

    #region UI组件

    private Transform m_heroParent;
    //英雄图标
    List<UISprite> m_heroIcon = new List<UISprite>();
    //关闭按钮
    private UISprite m_closeBtn;
    //挑战按钮
    private UISprite m_fightBtn;

    private UISprite m_sweepBtn;
    //玩家姓名
    private UILabel m_name;
    //战力
    private UILabel m_fightLbl;
    //积分
    private UILabel m_scoreLbl;
    //声望
    private UILabel m_prestigeLbl;
    /// <summary>
    /// Starting position of the sweep button, read in Init so SetInfo can move it back after
    /// centring it for a sweep-only layout.
    /// </summary>
    Vector3 m_sweepBtnPos;
    //发起挑战的对手
    private int m_selectHeroIndex;
    private GameObject m_mask;

    /// <summary>
    /// True for two seconds after a challenge is sent, so extra clicks do not send more requests.
    /// </summary>
    bool isBattle;

    /// <summary>
    /// Set by SetInfo: 1 means the VIP level is met but the opponent is too strong, 2 means the VIP
    /// level is too low, and 3 means a sweep is allowed. It stays 0 until SetInfo runs.
    /// </summary>
    private int m_state;
    #endregion
    public void Init()
    {
        m_heroParent = transform.FindChild("Hero");
        // Exactly three icon slots, named hero0 to hero2, are expected under the Hero child.
        for (int i = 0; i < 3; i++)
        {
            m_heroIcon.Add(m_heroParent.FindChild("hero" + i).GetComponent<UISprite>());
        }
        m_closeBtn = transform.FindChild("Close").GetComponent<UISprite>();
        m_fightBtn = transform.FindChild("ChallengeBtn").GetComponent<UISprite>();
        m_sweepBtn = transform.FindChild("SweepBtn").GetComponent<UISprite>();

        m_sweepBtnPos = m_sweepBtn.transform.localPosition;

        m_name = transform.FindChild("name").GetComponent<UILabel>();
        m_fightLbl = transform.FindChild("battlePower").GetComponent<UILabel>();
        m_scoreLbl = transform.FindChild("score").GetComponent<UILabel>();
        m_prestigeLbl = transform.FindChild("reputation").GetComponent<UILabel>();

        UIEventListener.Get(m_closeBtn.gameObject).onClick = CloseTipView;

        UIEventListener.Get(m_fightBtn.gameObject).onClick = ReqChallenge;

        UIEventListener.Get(m_sweepBtn.gameObject).onClick = DoSweep;
    }

    /// <summary>
    /// Call after Init. The mask is kept so that CloseTipView can hide it together with this panel.
    /// </summary>
    public void SetInfo(int selectHeroIndex, ref GameObject mask)
    {
        m_selectHeroIndex = selectHeroIndex;
        m_mask = mask;

        // Clears any debounce left from an earlier opponent so the new one can be challenged at
        // once.
        isBattle = false;

        int heroNum = GameManager.instrance.ArenaEnemy[m_selectHeroIndex].heroId.Count;

        // Icons are shown for the first three heroes at most, and unused slots are hidden. For
        // example, an opponent with 2 heroes shows hero0 and hero1 and hides hero2.
        for (int i = 0; i < 3; i++)
        {
            if (i < heroNum)
            {
                var template = XMLManager.GetHeroTplt(GameManager.instrance.ArenaEnemy[m_selectHeroIndex].heroId[i]);

                m_heroIcon[i].spriteName = template.head_pic;
                m_heroIcon[i].gameObject.SetActive(true);
            }
            else
            {
                m_heroIcon[i].gameObject.SetActive(false);
            }
        }

        m_name.text = GameManager.instrance.ArenaEnemy[m_selectHeroIndex].name;
        m_fightLbl.text = GameManager.instrance.ArenaEnemy[m_selectHeroIndex].heroFightPower.ToString();
        m_scoreLbl.text = GameManager.instrance.ArenaEnemy[m_selectHeroIndex].rewardInfo.score.ToString();
        m_prestigeLbl.text = GameManager.instrance.ArenaEnemy[m_selectHeroIndex].rewardInfo.reputation.ToString();


        if (GameManager.uInfo.vipLv >= int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedVip"]))//vip等级满足
        {
            // The capacity config is read as thousandths of the player's power. For example, a
            // config value of 800 with a player power of 10000 gives a limit of 8000, so an
            // opponent at 7500 can be swept.
            if (GameManager.instrance.ArenaEnemy[m_selectHeroIndex].heroFightPower <
                GameManager.uInfo.fightCapacity * (int.Parse(GameManager.ReceivedConfig["LadderArenaSweepNeedCapacity"]) / 1000f))//战力满足
            {
                m_state = 3;
                m_fightBtn.gameObject.SetActive(false);
                // With only a sweep option, the challenge button is hidden and the sweep button is
                // centred at x = 0.
                Vector3 tmpVec = m_sweepBtn.transform.localPosition;
                tmpVec.x = 0;
                m_sweepBtn.transform.localPosition = tmpVec;

                m_sweepBtn.color = Color.white;

            }
            else//战力不满足
            {
                m_state = 1;
                m_fightBtn.gameObject.SetActive(true);
                m_sweepBtn.transform.localPosition = m_sweepBtnPos;

                m_sweepBtn.color = Color.black;

            }
        }
        else//vip等级不够
        {
            m_state = 2;
            m_sweepBtn.color = Color.black;
        }
    }

    private void CloseTipView(GameObject obj)
    {
        gameObject.SetActive(false);
        m_mask.SetActive(false);
    }

    //扫荡
    void DoSweep(GameObject go)
    {
        // State 1 only shows a hint and state 2 offers the recharge panel. Any other state,
        // including 3, sends the sweep request.
        if (m_state == 1)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(2027));
            return;
        }
        else if (m_state == 2)
        {
            Debugger.Log("VIP界面", "#00ff00");
            UIManager.instance.ShowButtonTips(string.Format(XMLManager.GetContentDSTplt(2028), GameManager.ReceivedConfig["LadderArenaSweepNeedVip"]),
                () =>
                {
                    // The callback opens the recharge panel. If the panel that opens has a
                    // RechargeView, it is pointed at its MONEYTREE target.
                    UIManager.instance.SetState(UIState.UI_RechargePanel, false);                    
                    
                    if (UIManager.instance.m_lastPanel.GetComponent<RechargeView>())
                    {
                        UIManager.instance.m_lastPanel.GetComponent<RechargeView>().SetEnterTaget(RechargeViewTarget.MONEYTREE);
                    }
                });
            return;
        }

        TcpSend.ReqArenaResult(ArenaView.selectHeroIndex, 1, 1);

    }

    //决斗
    void ReqChallenge(GameObject obj)
    {
        if (!isBattle)
        {
            isBattle = true;
            // The coroutine is started by its name as a string, so renaming SetBattleTime breaks
            // this call without a compile error.
            StartCoroutine("SetBattleTime");
            GameManager.instrance.PlaySound("Zhandou");
            GameManager.enter_fight_state = FightType.PVP;
            TcpSend.ReqChallengePlayer(m_selectHeroIndex);
        }
        else
        {
            Debug.Log("无法进入");
        }
    }
    IEnumerator SetBattleTime()
    {
        yield return new WaitForSeconds(2);
        isBattle = false;
    }
}
