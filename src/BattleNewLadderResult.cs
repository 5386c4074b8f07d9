/*
 * Shows the result panel for a new ladder battle. Awake finds the child widgets by path and wires
 * the buttons. SetRsult then picks the win or lose layout from the sign of the score, and compares
 * the new rank with the stored current rank to show an up or down arrow. The navigation handlers
 * stop sound, set switchId, jump to the Loading state and recycle the panel. ClickBack leaves
 * through NewLadder, or, when no BattleControl exists, recycles the panel and requests ladder
 * data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleNewLadderResult : MonoBehaviour
{

    UILabel m_WinScore;
    UILabel m_LoseScore;
    UILabel m_CurrentRank;
    GameObject m_WinObj;
    GameObject m_LoseObj;
    Animation m_WinresultAnim;
    UILabel m_Result;
    GameObject failBtn;
    UILabel m_LoseRank;
    UISprite m_Up;
    UISprite m_Down;

    void Awake()
    {
        // Every child path here must exist in the panel's hierarchy, because the .gameObject or
        // GetComponent call is made straight on FindChild's result.
        m_WinObj = transform.FindChild("win").gameObject;
        m_LoseObj = transform.FindChild("lose").gameObject;

        m_WinScore = transform.FindChild("win/Table/score").GetComponent<UILabel>();
        m_CurrentRank = transform.FindChild("win/Table/rank").GetComponent<UILabel>();
        m_Up = transform.FindChild("win/Table/rank/Up").GetComponent<UISprite>();
        // The Animation sits on the panel's own object, and PlayAnim plays it only on wins.
        m_WinresultAnim = transform.GetComponent<Animation>();
        m_Result = transform.FindChild("Result").GetComponent<UILabel>();

        m_LoseScore = transform.FindChild("lose/score").GetComponent<UILabel>();
        m_LoseRank = transform.FindChild("lose/rank").GetComponent<UILabel>();
        m_Down = transform.FindChild("lose/rank/Down").GetComponent<UISprite>();

        UIEventListener.Get(transform.FindChild("lose/Table/raiseHero").gameObject).onClick = ClickRaiseHero;
        UIEventListener.Get(transform.FindChild("lose/Table/raiseArmy").gameObject).onClick = ClickRaiseArmy;
        UIEventListener.Get(transform.FindChild("lose/Table/strengthquip").gameObject).onClick = ClickStrengEquip;
        UIEventListener.Get(transform.FindChild("lose/Table/reembattle").gameObject).onClick = ClickReembattle;
        UIEventListener.Get(transform.FindChild("lose/loseBtn/Sprite").gameObject).onClick = ClickBack;
        UIEventListener.Get(transform.FindChild("win/BtnPanel/win/Sprite").gameObject).onClick = ClickBack;
    }

    public void SetRsult(int score, int rank)
    {

        GameManager.instrance.audioSource.Stop();
        // Cancels a pending PlayAnim from an earlier SetRsult call, so a repeated result does not
        // play the win animation twice.
        StopCoroutine("PlayAnim");
        // A score of 0 counts as a loss. For example, 15 shows " + 15" in the win layout, while 0
        // or -10 shows "0" or "-10" in the lose layout.
        if (score > 0)
        {
            GameManager.instrance.PlaySound("Pvpshengli");
            m_Result.text = XMLManager.GetContentDSTplt(6030);
            m_WinObj.SetActive(true);
            m_LoseObj.SetActive(false);
            StartCoroutine("PlayAnim");
            m_WinScore.text = " + " + score.ToString();
            m_CurrentRank.text = rank.ToString();
            // The up arrow shows only when the new rank is numerically greater than
            // m_newladderBattleInfo.currentRank: rank 12 against 10 shows it, and 10 against 10
            // hides it.
            if(rank > GameManager.m_newladderBattleInfo.currentRank)
            {
                m_Up.enabled = true;
            }
            else
            {
                m_Up.enabled = false;
            }
            
        }
        else
        {
            GameManager.instrance.PlaySound("Pvpshibai");
            m_Result.text = XMLManager.GetContentDSTplt(6031);
            m_LoseScore.text = score.ToString();
            m_LoseRank.text = rank.ToString();
            m_WinObj.SetActive(false);
            m_LoseObj.SetActive(true);
            // The down arrow shows only when the new rank is numerically smaller, for example rank
            // 8 against a current rank of 10.
            if (rank < GameManager.m_newladderBattleInfo.currentRank)
            {
                m_Down.enabled = true;
            }
            else
            {
                m_Down.enabled = false;
            }
            
        }

    }
    
    void ClickRaiseHero(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.RaiseHero;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }

    void ClickStrengEquip(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.StrengEquip;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }

    void ClickReembattle(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.eembattle;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }

    void ClickBack(GameObject obj)
    {
        // With a BattleControl present, the panel leaves through Loading with
        // SwitchView.NewLadder. Otherwise it recycles itself with the second argument true and
        // sends a ladder data request.
        if (null != BattleControl.instrance)
        {
            GameManager.instrance.switchId = SwitchView.NewLadder;
            GameManager.instrance.JumpScene(GameState.Loading);
            PoolManager.instrance.RecycleResource(this.gameObject);
        }
        else
        {
            PoolManager.instrance.RecycleResource(this.gameObject, true);
            TcpSend.ReqLadderData();
        }
    }
    void ClickRaiseArmy(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.RaiseArmy;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }

    /// <summary>
    /// Plays the win animation 0.5 s after being started; StopCoroutine in SetRsult can cancel it
    /// before then.
    /// </summary>
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(0.5f);
        m_WinresultAnim.Play();
    }
  
}
