/*
 * Shows the end-of-battle result panel for the abyss mode and routes the player out of it. Awake
 * caches the win and lose subtrees and wires each exit button to a handler. SetBattleEndUI must
 * then be called to pick which subtree is visible, play the matching sound and fill in the texts.
 * Each handler stops NGUI sound, writes a target view into GameManager.instrance.switchId,
 * requests the Loading scene and returns this object to the pool, so the next scene can read
 * switchId to decide where to land.
 */
using UnityEngine;
public class AbyssSettlementView : MonoBehaviour {
    private GameObject m_LoseObj;
    private GameObject m_WinObj;
    private UILabel m_EndTips;
    private UILabel rewardTips;
    private GameObject m_Loseback;
    private GameObject m_SureBtn;
    private GameObject m_TimerOutBtn;
    /// <summary>
    /// The child paths are fixed strings. If a child is missing, FindChild returns null and the
    /// following .gameObject or GetComponent call throws, so the prefab hierarchy must match these
    /// paths.
    /// </summary>
    void Awake() {
        m_LoseObj = transform.FindChild("Panel/Lose").gameObject;
        m_WinObj = transform.FindChild("Panel/Win").gameObject;
        m_EndTips = transform.FindChild("Panel/Result").GetComponent<UILabel>();
        rewardTips = transform.FindChild("Panel/Win/Reward").GetComponent<UILabel>();
        m_Loseback = transform.FindChild("Panel/Lose/Back").gameObject;
        m_TimerOutBtn = transform.FindChild("Panel/Lose/TimerOutBack").gameObject;
        m_SureBtn = transform.FindChild("Panel/Win/SureBtn").gameObject;

        // Three buttons share DoEnterUnion, so the back button, the confirm button and the timeout
        // button all lead to the same exploration view.
        UIEventListener.Get(m_Loseback).onClick = DoEnterUnion;
        UIEventListener.Get(m_SureBtn).onClick = DoEnterUnion;
        UIEventListener.Get(m_TimerOutBtn).onClick = DoEnterUnion;
        UIEventListener.Get(transform.FindChild("Panel/Lose/SecondPanel/0").gameObject).onClick = ClickRaiseHero;
        UIEventListener.Get(transform.FindChild("Panel/Lose/SecondPanel/1").gameObject).onClick = ClickRaiseArmy;
        UIEventListener.Get(transform.FindChild("Panel/Lose/SecondPanel/3").gameObject).onClick = ClickStrengEquip;
        UIEventListener.Get(transform.FindChild("Panel/Lose/SecondPanel/4").gameObject).onClick = ClickReembattle;
    }

    /// <summary>
    /// A resoult of 1 means a win; any other value, including 0 or a negative number, takes the
    /// lose branch. tCount is shown only on a win, as "X" plus the count, so 3 becomes "X3".
    /// </summary>
    public void SetBattleEndUI(int resoult, int tCount) {
        // The current background track is stopped before the result jingle plays, so the two do
        // not overlap.
        if (null != GameManager.instrance.audioSource)
        {
            GameManager.instrance.audioSource.Stop();
        }
        if (resoult == 1) {
            m_WinObj.SetActive(true);
            m_LoseObj.SetActive(false);
            GameManager.instrance.PlaySound("Pveshengli");
            m_EndTips.text = XMLManager.GetContentDSTplt(1405);
            rewardTips.text = "X" + tCount.ToString();
        }
        else {
            m_WinObj.SetActive(false);
            m_LoseObj.SetActive(true);
            GameManager.instrance.PlaySound("Pveshibai");
            // On a loss the regular back button is shown and the timeout button hidden, so only
            // one exit is visible.
            m_Loseback.SetActive(true);
            m_EndTips.text = XMLManager.GetContentDSTplt(1406);
            m_TimerOutBtn.SetActive(false);
        }
    }

    private void DoEnterUnion(GameObject btn) {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.AbyssExploration;
        // Among the handlers shown, only this exit sets fightChoose; the lose-path shortcuts below
        // set only switchId.
        GameManager.instrance.fightChoose = 1;
        GameManager.instrance.JumpScene(GameState.Loading);
        // The view goes back to the pool after the scene jump has been requested, with false
        // passed through to the pool unchanged.
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    private void ClickRaiseHero(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.AbyssRaiseHero;
        GameManager.instrance.JumpScene(GameState.Loading);
        // Each lose-path shortcut also logs a custom analytics event carrying the instance id in a
        // "happenTime#" field, using the same format in every handler.
        TalkingDataManager.instance.CustomEvent("提升英雄", new string[] { "happenTime#" + GameManager.instrance.instanceId });
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    private void ClickStrengEquip(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.AbyssStrengEquip;
        GameManager.instrance.JumpScene(GameState.Loading);
        TalkingDataManager.instance.CustomEvent("提升强化装备", new string[] { "happenTime#" + GameManager.instrance.instanceId });
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    private void ClickReembattle(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.Abysseembattle;
        GameManager.instrance.JumpScene(GameState.Loading);
        TalkingDataManager.instance.CustomEvent("重新布阵", new string[] { "happenTime#" + GameManager.instrance.instanceId });
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    private void ClickRaiseArmy(GameObject obj)
    {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.AbyssRaiseArmy;
        GameManager.instrance.JumpScene(GameState.Loading);
        TalkingDataManager.instance.CustomEvent("提升小兵", new string[] { "happenTime#" + GameManager.instrance.instanceId });
        PoolManager.instrance.RecycleResource(gameObject, false);
    }

    private void ClickRaiseOtcSkill(GameObject obj) {
        NGUITools.StopSound();
        GameManager.instrance.switchId = SwitchView.SkillPanel;
        GameManager.instrance.JumpScene(GameState.Loading);
        TalkingDataManager.instance.CustomEvent("提升技能", new string[] { "happenTime#" + GameManager.instrance.instanceId });
        PoolManager.instrance.RecycleResource(gameObject, false);
    }
}
