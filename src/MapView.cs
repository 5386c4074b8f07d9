using System;
using UnityEngine;

/// <summary>
/// Chapter map screen (UI_MapPanel). It shows the stages of GameManager.curChapterMapId through its
/// inner MapSectionPanelView and opens the stage detail (fbObj) when the sweep reply of a tapped
/// stage arrives; the chapter star reward panel and the chapter sweep are reached from here too.
/// </summary>
public class MapView : View
{
    /// <summary>
    /// The open stage detail popup (a pooled UI_FBDetail), null while none is open. It is static
    /// because the servers and the energy panel reach it without the map view.
    /// </summary>
    public static GameObject fbObj;

    private MapSectionPanelView m_sectionView;
    private GameObject m_awardPanel;
    private UILabel m_starLab;
    private GameObject m_supplementSweepTimes;
    private int m_sweepTimes;

    void Awake()
    {
        m_sectionView = transform.FindChild("MapSectionPanel").GetComponent<MapSectionPanelView>();
        m_sectionView.DoAwake();
        m_awardPanel = transform.FindChild("AwardPanel").gameObject;
        m_starLab = m_awardPanel.transform.FindChild("Star").GetComponent<UILabel>();
        m_supplementSweepTimes = transform.FindChild("SupplementSweepTimes").gameObject;
        UIEventListener.Get(transform.FindChild("AwardBtn").gameObject).onClick = ShowAward;
        UIEventListener.Get(m_awardPanel.transform.FindChild("GetBtn").gameObject).onClick = GetAward;
        UIEventListener.Get(m_awardPanel.transform.FindChild("CloseBtn").gameObject).onClick = CloseAward;
        UIEventListener.Get(transform.FindChild("SweepBtn").gameObject).onClick = SweepChapter;
    }

    void OnEnable()
    {
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenFBDetail), OpenFBDetail);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshAward), RefreshAward);
        NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes), UpdateSweepTimes);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_MapOpenFBDetail), OpenFBDetail);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_RefreshAward), RefreshAward);
        NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_FBChapterSweepTimes), UpdateSweepTimes);
        SetFbObjHide();
    }

    public override void InitPage()
    {
        m_awardPanel.SetActive(false);
        m_supplementSweepTimes.SetActive(false);
        m_sectionView.InitPage();
    }

    /// <summary>
    /// Sweep reply for the stage in GameManager.instanceId: args are the sweep count left and the
    /// seconds until the next free one.
    /// </summary>
    private void OpenFBDetail(params object[] args)
    {
        m_sweepTimes = (int)args[0];
        if (null == fbObj)
        {
            fbObj = PoolManager.instrance.GetResource("UI_FBDetail", transform, LayerMask.NameToLayer("UI"));
        }
        fbObj.GetComponent<FBDetail>().Init((int)args[0], (int)args[1]);
    }

    public void SetFbObjHide()
    {
        GameManager.instrance.HideTip(ref fbObj);
    }

    public bool IsFbObjActive()
    {
        return null != fbObj && fbObj.activeSelf;
    }

    public bool IsAwardActive()
    {
        return m_awardPanel.activeSelf;
    }

    public bool IsSupplementSweepActive()
    {
        return m_supplementSweepTimes.activeSelf;
    }

    private void ShowAward(GameObject obj)
    {
        m_awardPanel.SetActive(true);
        RefreshAward();
    }

    private void CloseAward(GameObject obj)
    {
        m_awardPanel.SetActive(false);
    }

    /// <summary>
    /// Stars won in the chapter out of GlobelManager.CHAPTER_STAR.
    /// </summary>
    private void RefreshAward(params object[] args)
    {
        m_starLab.text = GetChapterStar() + "/" + GlobelManager.CHAPTER_STAR;
    }

    private void GetAward(GameObject obj)
    {
        TcpSend.RequestChapterStarMsg(GameManager.instrance.curChapterMapId, GetChapterStar());
    }

    private int GetChapterStar()
    {
        int star = 0;
        T_base_chapterinfo_Template chapter = XMLManager.GetBaseChapterInfoDSTplt(GameManager.instrance.curChapterMapId);
        for (int i = 0; i < chapter.instance_id.Count; i++)
        {
            InstacneInfo info = GameManager.instrance.GetInstanceInfo(chapter.instance_id[i]);
            if (null != info)
            {
                star += GameManager.instrance.GetStarNum(info.scoreStar);
            }
        }
        return star;
    }

    /// <summary>
    /// Sweeps every stage of the chapter; without sweeps left the buy-sweep popup opens instead.
    /// </summary>
    private void SweepChapter(GameObject obj)
    {
        if (m_sweepTimes <= 0)
        {
            m_supplementSweepTimes.SetActive(true);
            m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().Init(0);
            m_supplementSweepTimes.GetComponent<SupplementSweepTimes>().AddHideEnvent(HideSupplementSweep);
            return;
        }
        TcpSend.RequestAllChapterSweepMsg(GameManager.instrance.curChapterMapId);
    }

    private void UpdateSweepTimes(params object[] args)
    {
        m_sweepTimes = (int)args[0];
    }

    private void HideSupplementSweep()
    {
        m_supplementSweepTimes.SetActive(false);
    }
}
