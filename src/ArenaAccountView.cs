/*
 * Shows the arena battle result page. InitPage reads BattleManager's state to pick the lose or win
 * layout, fills the win labels from GameManager's pvpResult, wires the button callbacks, reports
 * the outcome to TalkingDataManager, and on a win starts a delayed animation. When no
 * BattleManager instance exists it always uses the win layout and sets ArenaView.isSweep to 1.
 * Most click handlers set GameManager.switchId and then jump to the Loading state. ClickBack
 * instead recycles this page and requests arena info when no BattleControl exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArenaAccountView : View
{
    public UILabel resulitTitle;
    public UISprite resulitBg;
    public GameObject middletWin;
    public GameObject middleLose;
    public GameObject quitWin;
    public GameObject quitLose;
    public Animation resultAnim;
    public UILabel mRank;
    public UILabel getReputation;
    public UILabel getScore;
    public UILabel upRank;
    public UILabel resultTitle;
    public GameObject vectoryBtn;
    public GameObject raiseHero;
    public GameObject strengthEquip;
    /// <summary>
    /// 重新编辑上阵阵型按钮
    /// </summary>
    public GameObject reembattle;

    public GameObject failBtn;

    public GameObject raiseArmy;

    public GameObject raiseOtcSkill;

    public override void InitPage()
    {
        base.InitPage();
        // Stops whatever the game's audio source was playing before one of the result sounds
        // starts.
        GameManager.instrance.audioSource.Stop();
        // Cancels a PlayAnim still waiting from an earlier InitPage call, so reopening the page
        // within half a second does not play the animation twice.
        StopCoroutine("PlayAnim");
        // A null BattleManager means the page is shown without a live battle, and the else branch
        // treats that as a win.
        if (null != BattleManager.instrance)
        {
            // Any state other than Lose falls through to the win layout.
            if (BattleManager.instrance.state == BattleState.Lose)
            {
                GameManager.instrance.PlaySound("Pvpshibai");
                ComTool.SetLabel(resulitTitle, 976);
                resulitBg.color = Color.black;
                middletWin.SetActive(false);
                quitWin.SetActive(false);
                middleLose.SetActive(true);
                quitLose.SetActive(true);
                // In Unity an inactive parent hides its children, so quitLose's parent is switched
                // on here and off in both win paths.
                quitLose.transform.parent.gameObject.SetActive(true);

                // Assigning onClick with = rather than += replaces any earlier handler, so
                // repeated InitPage calls do not stack callbacks.
                UIEventListener.Get(raiseHero).onClick = ClickRaiseHero;
                UIEventListener.Get(strengthEquip).onClick = ClickStrengEquip;
                UIEventListener.Get(reembattle).onClick = ClickReembattle;
                UIEventListener.Get(failBtn).onClick = ClickBack;
                UIEventListener.Get(raiseArmy).onClick = ClickRaiseArmy;
                UIEventListener.Get(raiseOtcSkill).onClick = ClickRaiseOtcSkill;
                TalkingDataManager.instance.FailedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId,"挑战失败");
            }
            else
            {
                GameManager.instrance.PlaySound("Pvpshengli");
                ComTool.SetLabel(resulitTitle, 975);
                resulitBg.color = Color.white;
                quitLose.transform.parent.gameObject.SetActive(false);
                middleLose.SetActive(false);
                quitLose.SetActive(false);
                middletWin.SetActive(true);
                quitWin.SetActive(true);
                // These labels read GameManager's pvpResult, so it must be filled before InitPage
                // runs on a win.
                mRank.text = GameManager.instrance.pvpResult.mRank.ToString();
                getReputation.text = GameManager.instrance.pvpResult.reputation.ToString();
                getScore.text = GameManager.instrance.pvpResult.score.ToString();
                UIEventListener.Get(vectoryBtn).onClick = ClickBack;
                // The coroutine is started by its string name so that StopCoroutine("PlayAnim") at
                // the top can cancel it.
                StartCoroutine("PlayAnim");
                TalkingDataManager.instance.CompletedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
            }
         

        }
        else
        {
            // This flag on ArenaView is set only on this path, where the result appears without a
            // BattleManager.
            ArenaView.isSweep = 1;
            GameManager.instrance.PlaySound("Pvpshengli");
            ComTool.SetLabel(resulitTitle, 975);
            resulitBg.color = Color.white;
            quitLose.transform.parent.gameObject.SetActive(false);
            middleLose.SetActive(false);
            quitLose.SetActive(false);
            middletWin.SetActive(true);
            quitWin.SetActive(true);
            mRank.text = GameManager.instrance.pvpResult.mRank.ToString();
            getReputation.text = GameManager.instrance.pvpResult.reputation.ToString();
            getScore.text = GameManager.instrance.pvpResult.score.ToString();
            UIEventListener.Get(vectoryBtn).onClick = ClickBack;
            StartCoroutine("PlayAnim");
            TalkingDataManager.instance.CompletedBattle(GameManager.instrance.instanceType, GameManager.instrance.instanceId);
        }

    }

    /// <summary>
    /// resultAnim plays 0.5 s after StartCoroutine, and StopCoroutine in InitPage can cancel it
    /// within that window.
    /// </summary>
    IEnumerator PlayAnim()
    {
        yield return new WaitForSeconds(0.5f);
        resultAnim.Play();
    }


    void ClickRaiseHero(GameObject obj)
    {
        // switchId is assigned before JumpScene is called. The same order holds in every
        // navigation handler.
        GameManager.instrance.switchId = SwitchView.RaiseHero;
        GameManager.instrance.JumpScene(GameState.Loading);
    }

    void ClickStrengEquip(GameObject obj)
    {
        GameManager.instrance.switchId = SwitchView.StrengEquip;
        GameManager.instrance.JumpScene(GameState.Loading);
    }

    void ClickReembattle(GameObject obj)
    {
        GameManager.instrance.switchId = SwitchView.eembattle;
        GameManager.instrance.JumpScene(GameState.Loading);
    }

    void ClickBack(GameObject obj)
    {
        // With a BattleControl present, the page leaves through the Loading scene with
        // SwitchView.Back. Otherwise it recycles itself (second argument true) and sends a request
        // for the player's arena info.
        if (null != BattleControl.instrance)
        {
            GameManager.instrance.switchId = SwitchView.Back;
            GameManager.instrance.JumpScene(GameState.Loading);
        }
        else
        {
            PoolManager.instrance.RecycleResource(this.gameObject, true);
            TcpSend.ReqMyArenaInfo();
        }
        
    }
    void ClickRaiseArmy(GameObject obj)
    {
        // Unlike the first three handlers, this one and ClickRaiseOtcSkill also stop NGUI sounds
        // and recycle this page after requesting the jump.
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.RaiseArmy;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }
    void ClickRaiseOtcSkill(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.SkillPanel;
        GameManager.instrance.JumpScene(GameState.Loading);
        PoolManager.instrance.RecycleResource(this.gameObject);
    }
}
