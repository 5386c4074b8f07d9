/*
 * A confirmation tip for one-key gem compounding that shows its gold cost. SetShowHandleData
 * stores the cost, enables the tweens and colours the cost red when the player has less gold.
 * Confirm sends ResOneKeyCompoundStoneMsg(2) only when the gold covers the cost, and otherwise
 * shows content 635. Confirm, cancel and close all end in CloseTip, which resets the tweens and
 * hides the tip through GameManager.HideTip.
 */
using UnityEngine;
using selvavel.proto.message;

public class BagOnkeyHandle : MonoBehaviour {
    UILabel m_NeedGold;
    TweenScale m_twSclae;
    TweenAlpha m_twAlpha;
    private GameObject m_rightBtn;
    private GameObject m_leftBtn;
    private GameObject m_CloseBtn;
    private int m_getGold;
    void Awake()
    {

        m_NeedGold = transform.FindChild("TweenScale/NeedGlod").GetComponent<UILabel>();
        m_twSclae = transform.FindChild("TweenScale").GetComponent<TweenScale>();
        m_twAlpha = transform.FindChild("Mask").GetComponent<TweenAlpha>();
        m_rightBtn = transform.FindChild("TweenScale/Btn").gameObject;
        m_leftBtn = transform.FindChild("TweenScale/Btn2").gameObject;
        m_CloseBtn = transform.FindChild("TweenScale/CloseBtn").gameObject;
        UIEventListener.Get(m_rightBtn).onClick = DoSureAction;
        UIEventListener.Get(m_leftBtn).onClick = DoCancleAction;
        UIEventListener.Get(m_CloseBtn).onClick = DoCancleAction;
                
    }

    /// <summary>
    /// This colour is used for the cost when the player can afford it.
    /// </summary>
    private Color m_labeColor = new Color(0.09836066f, 161.0f / 255.0f, 250.0f / 255.0f);
    public void SetShowHandleData(int glod)
    {
        m_getGold = glod;
        if (!m_twSclae.enabled)
        {
            m_twSclae.enabled = true;
        }
        if (!m_twAlpha.enabled)
        {
            m_twAlpha.enabled = true;
        }
        m_NeedGold.text = glod.ToString();
        // The colour reflects the gold held when the tip opens; DoSureAction checks the gold again
        // at click time.
        m_NeedGold.color = GameManager.uInfo.gold < m_getGold ? Color.red : m_labeColor;
    }

    void DoSureAction(GameObject go)
    {
        if (GameManager.uInfo.gold < m_getGold)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(635));
        }
        else
        { 
            
       TcpSend.ResOneKeyCompoundStoneMsg(2);
        }
        // The tip closes in both branches, so a refused confirm also dismisses it.
        CloseTip();
       
    }

    void DoCancleAction(GameObject go)
    {
        CloseTip();
    }

    void CloseTip()
    {
        m_twSclae.ResetToBeginning();
        m_twAlpha.ResetToBeginning();
        GameManager.instrance.HideTip(ref UIManager.showTip);
    }

    



}
