/*
 * Shows a friend's world tree details and lets the player gain from it once the wait time reaches
 * zero. InitPage fills the labels from selectFriendInfo and worldTreeInfo, then restarts the
 * StartCountTime coroutine, which counts gainTime down once per second and whitens the button at
 * the end. DoGain refuses while time remains and otherwise requests a gain for the other player in
 * the pair. The refresh notification, handled only while enabled, reruns InitPage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendWorldTreeView : InnerView
{
    private UISprite m_headIcon;
    private UILabel m_name;
    private UILabel m_level;
    private UILabel m_power;
    private UILabel m_treeLv;
    private UILabel m_growTimes;
    private UILabel m_getTimeLab;
    private UISprite m_getBtn;

    private int m_getTime = 0;

    /// <summary>
    /// Binds references and click handlers, and must run before InitPage.
    /// </summary>
    public override void DoAwake()
    {
        Transform playerInfo = transform.FindChild("PlayerInfo");
        m_headIcon = playerInfo.FindChild("Icon").GetComponent<UISprite>();
        m_name = playerInfo.FindChild("Name").GetComponent<UILabel>();
        m_level = playerInfo.FindChild("Lv").GetComponent<UILabel>();
        m_power = playerInfo.FindChild("Power").GetComponent<UILabel>();
        m_treeLv = transform.FindChild("Level").GetComponent<UILabel>();
        m_growTimes = transform.FindChild("GrowUpTimes").GetComponent<UILabel>();
        m_getTimeLab = transform.FindChild("GetTime").GetComponent<UILabel>();
        m_getBtn = transform.FindChild("Button").GetComponent<UISprite>();
        UIEventListener.Get(m_getBtn.gameObject).onClick = DoGain;
        UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = CloseUI;
    }

    private void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendWorldTree), RefreshWorldTree);
    }

    private void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshFriendWorldTree), RefreshWorldTree);
    }

    public override void InitPage()
    {
        // Without a selected friend, nothing is filled and no countdown starts.
        if (UIManager.instance.selectFriendInfo == null)
        {
            return;
        }
        m_treeLv.text = UIManager.instance.worldTreeInfo.treeLv.ToString();
        m_headIcon.spriteName = UIManager.instance.selectFriendInfo.friendHeadIcon;
        m_name.text = UIManager.instance.selectFriendInfo.friendName;
        m_level.text = "lv " + UIManager.instance.selectFriendInfo.friendLv;
        m_power.text = UIManager.instance.worldTreeInfo.friendPower.ToString();
        ComTool.SetReplaceLabel(m_growTimes, 888, UIManager.instance.worldTreeInfo.transmigrate);

        m_getTime = UIManager.instance.worldTreeInfo.gainTime;
        m_getBtn.color = m_getTime > 0 ? Color.black : Color.white;
        // Stopping by name before starting keeps a single countdown running when InitPage repeats
        // on refresh.
        StopCoroutine("StartCountTime");
        StartCoroutine("StartCountTime");
    }

    private void DoGain(GameObject obj)
    {
        // m_getTime keeps its first value until the countdown ends, so clicks are refused for the
        // whole wait.
        if (m_getTime > 0)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(961));
            return;
        }
        // Picks whichever of playerIdA and playerIdB is not the local player.
        TcpSend.RequestWorldTreeGain(UIManager.instance.selectFriendInfo.playerIdA == GameManager.uInfo.playerId? UIManager.instance.selectFriendInfo.playerIdB: UIManager.instance.selectFriendInfo.playerIdA);
    }

    private void CloseUI(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_CloseFriendMask));
        // Raises the mask close event before hiding this view.
        gameObject.SetActive(false);
    }

    private IEnumerator StartCountTime()
    {
        // Counts down a local copy. With gainTime 3 the label shows 3, 2 and 1 one second apart,
        // then 0, and the button turns white; a start of zero or less skips the loop.
        var time = m_getTime;
        while (time > 0)
        {
            m_getTimeLab.text = MyTool.TimeFormat(time, 3);
            yield return new WaitForSeconds(1);
            time--;
        }

        m_getTime = 0;
        m_getTimeLab.text = MyTool.TimeFormat(0, 3);
        m_getBtn.color = Color.white;
        yield return null;
    }

    private void RefreshWorldTree(params object[] args)
    {
        InitPage();
    }
}
