/*
 * Hosts the copter screen. Awake finds the left and right controllers, the attribute reward panel
 * and the double-reward tip, and InitPage has both controllers redraw themselves each time the
 * page opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class CopterView : View {
    private CopterLeftController m_leftController;
    private CopterRightController m_rightController;
    private CopterAttrReward m_attReward;
    private DailyDoubleTip doubleTip;
    private void Awake() {
        m_leftController = transform.FindChild("Panel/LeftPanel").GetComponent<CopterLeftController>();
        m_rightController = transform.FindChild("Panel/RightPanel").GetComponent<CopterRightController>();
        m_attReward = transform.FindChild("Panel/CopterAttrReward").GetComponent<CopterAttrReward>();
        doubleTip = transform.FindChild("Panel/LeftPanel/UI_DailyDoubleTip").GetComponent<DailyDoubleTip>();
    }

    public override void InitPage()
    {
        base.InitPage();
        m_leftController.DoAwake();
        m_rightController.DoAwake();
        // The add-attribute request is sent only when a GuideManager exists and the player's
        // isRankNature flag is 1.
        if (null != GuideManager.instance && GameManager.uInfo.isRankNature == 1) {
            TcpSend.ReqCopterAddAttribute();
        }
        doubleTip.Init(5);
    }

    public void OpenAttReward(int guan, int rank, List<AttributionInfo> list) {
        // Activated before SetInfo so the panel is live when it receives the level, rank and
        // attribute list.
        m_attReward.gameObject.SetActive(true);
        m_attReward.SetInfo(guan, rank, list);
    }
}
