/*
 * Scrolls queued broadcast messages across a bar. Messages wait in
 * GameManager.instrance.mNoticList. ShowText takes the head of the queue when the bar is idle, and
 * may delay the first play by waitTime through DoWait. Each pass moves the label with a
 * TweenPosition; its finish event, SetFinishEvent, replays the message until rollNum passes are
 * done, then moves to the next queued message or hides the bar. For world-boss kill messages, the
 * CountTime coroutine cuts the rolling short at endTime. DoAwake must run before any of this,
 * because it caches the widgets and hooks the finish event.
 */
using UnityEngine;
using System.Collections;

public class Notice : MonoBehaviour {
    private const float destroyPosX = -662;
	private UILabel m_noticeLabe;
    private UITexture m_noticeBg;
	private TweenPosition m_Twp;
	private int playNum;
    private RollNoticeInfo curMsgInfo = null;
    private float m_durtimer = 3;
    private float timerDuration = 10;
    private float maxTextNum = 50;
	public int PLAYNUM
	{
		get
		{
			return playNum;
		}
		set
		{
			playNum = value;
		}
	}

	public void DoAwake()
	{
        m_noticeBg = transform.FindChild("Bg").GetComponent<UITexture>();
		m_noticeLabe = transform.FindChild("trumperInfo").GetComponent<UILabel>();
		m_Twp = m_noticeLabe.gameObject.GetComponent<TweenPosition>();
        EventDelegate.Add(m_Twp.onFinished, SetFinishEvent);
	}

    //显示喇叭内容
    void SetNoticText()
    {
        if (curMsgInfo == null)
        {
            return;
        }
        if (curMsgInfo.type == (int)TipType.BossTip)
        {
            m_noticeLabe.text = "[" + XMLManager.GetContentDSTplt((int)powerTipsEnum.bossTip) + "] " + curMsgInfo.msg;
        }
		else if (curMsgInfo.type == (int)TipType.WorldBossKillTip)
		{
			m_noticeLabe.text = "[" + XMLManager.GetContentDSTplt((int)powerTipsEnum.killTip) + "] " + curMsgInfo.msg;
		}
		else if (curMsgInfo.type == (int)TipType.ServerTip)
		{
			m_noticeLabe.text = "[" + XMLManager.GetContentDSTplt((int)powerTipsEnum.serverTip) + "] " + curMsgInfo.msg;
		}
        else if (curMsgInfo.type == (int)TipType.ChatTip)
        {
            m_noticeLabe.text = "[" + XMLManager.GetContentDSTplt((int)powerTipsEnum.chatTip) + "] " + curMsgInfo.msg;
        }

        // The scroll time grows with the message length: a 25-character message lasts 3 + 25/50*10
        // = 8 seconds. maxTextNum is a float, so the division keeps fractions.
        m_Twp.duration = m_durtimer + curMsgInfo.msg.Length / maxTextNum * timerDuration;
        
        // The end X is shifted left by the label's width, so the whole text leaves the bar.
        m_Twp.to = new Vector3(destroyPosX - m_noticeLabe.localSize.x, 0, 0);
        m_Twp.PlayForward();
    }

    //检测是否显示喇叭内容
    public void ShowText()
    {
        // Starts only when the bar is hidden and no delayed DoWait is pending. It expects at least
        // one queued message.
        if (!gameObject.activeSelf && !IsInvoking("DoWait"))
        {
            curMsgInfo = GameManager.instrance.mNoticList[0];
            if (curMsgInfo != null)
            {
                // The waitTime delay applies only before the first pass of a message, when playNum
                // is 0.
                if (curMsgInfo.waitTime > 0 && playNum == 0)
                {
                    Invoke("DoWait", curMsgInfo.waitTime);
                }
                else
                {
                    DoWait();
                }
            }
        }
    }

    void DoWait()
    {
        gameObject.SetActive(true);
        // The message is dequeued here, not in ShowText, so it stays in the queue during the
        // delay.
        if(GameManager.instrance.mNoticList.Count > 0)
        {
            GameManager.instrance.mNoticList.RemoveAt(0);
        }
        // ServerTip messages are dropped while the city panel is showing. The message has already
        // been removed from the queue, so it is not shown later.
        if (null != UIManager.instance&&UIManager.instance.uiState== UIState.UI_Citypanel&&curMsgInfo!=null&&curMsgInfo.type == (int)TipType.ServerTip)
        {
            gameObject.SetActive(false);
            return;
        }
        
        SetNoticText();
        // Any running countdown is stopped before one may be started for the new message.
        StopCoroutine("CountTime");
        if (curMsgInfo != null && curMsgInfo.type == (int)TipType.WorldBossKillTip && curMsgInfo.endTime > 0 && ((int)curMsgInfo.endTime - GameManager.instrance.curSysTime) > 0)
            StartCoroutine("CountTime");
    }
    void SetFinishEvent()
    {
        // The tween is rewound so the next PlayForward starts from the right edge. playNum counts
        // finished passes: with rollNum 3, passes 1 and 2 replay the text and the third moves on.
        m_Twp.ResetToBeginning();
        playNum++;
        if(curMsgInfo==null)
        {
            return;
        }
        if (playNum < curMsgInfo.rollNum)
        {
            SetNoticText();
        }
        else
        {
            playNum = 0;
            StopCoroutine("CountTime");
            if(GameManager.instrance.mNoticList.Count >0)
            {
                curMsgInfo = GameManager.instrance.mNoticList[0];
                GameManager.instrance.mNoticList.RemoveAt(0);
                SetNoticText();
                if (curMsgInfo.type == (int)TipType.WorldBossKillTip)
                {
                    if (curMsgInfo.endTime > 0 && ((int)curMsgInfo.endTime - GameManager.instrance.curSysTime) > 0)
                        StartCoroutine("CountTime");
                }
                

            }
            else
            {
                curMsgInfo = null;
                gameObject.SetActive(false);
            }
        }
    }
    public void SetTextActive(bool active)
    {
        // The label becomes fully visible or invisible, and the background copies its alpha.
        m_noticeLabe.alpha = active?1:0;
        m_noticeBg.alpha = m_noticeLabe.alpha;
    }
    IEnumerator CountTime()
    {
        // The count drops once per second, so it ends when the remaining seconds have passed: 10
        // seconds remaining ends after 10 waits.
        int seconds = (int)curMsgInfo.endTime - GameManager.instrance.curSysTime;
        while (seconds > 0)
        {
            seconds--;
            yield return new WaitForSeconds(1);
        }

        // Setting playNum to rollNum makes SetFinishEvent raise it past rollNum. It then ends this
        // message and moves to the next one or hides the bar.
        playNum = curMsgInfo.rollNum;
        SetFinishEvent();
        yield return null;
    }
    
}
