/*
 * Lets the player pick between the left entry, which opens the instance map, and the right entry,
 * which requests explore info. The right entry is locked below the ExploreOpenLv level read from
 * config in Awake. InitPage darkens it and shows the required level, and DoChoose refuses the
 * click with the same message.
 */
using UnityEngine;
using System;

public class CopyView : View {

    private int exploreOpenLv;//深渊开启所需等级
    private UILabel m_needLv;//当前等级不符合时显示当前提示
    private UITexture m_rightTex;//右侧的图片，要改变颜色
    private UITexture m_rightBgTex;//右侧的图片，要改变颜色
    private GameObject m_leftBg;//左侧背景，加新手引导箭头

    private void Awake() {
        m_rightTex = transform.FindChild("Panel/Right").GetComponent<UITexture>();
        m_rightBgTex = m_rightTex.transform.FindChild("bg").GetComponent<UITexture>();
        m_needLv = m_rightTex.transform.FindChild("Limit").GetComponent<UILabel>();
        m_leftBg = transform.FindChild("Panel/Left").gameObject;
        UIEventListener.Get(m_leftBg).onClick = DoChoose;
        UIEventListener.Get(m_rightTex.gameObject).onClick = DoChoose;
        // Only the first config value is used as the level threshold.
        exploreOpenLv = XMLManager.GetBaseConfigDSTplt("ExploreOpenLv").config_value[0];
    }

    public override void InitPage () {
        base.InitPage ();
        if (GameManager.uInfo.level < exploreOpenLv) {
            m_rightTex.color = Color.black;
            m_rightBgTex.color = Color.black;
            m_needLv.gameObject.SetActive(true);
            m_needLv.text = string.Format(XMLManager.GetContentDSTplt(439), exploreOpenLv);
        } else {
            m_rightTex.color = Color.white;
            m_rightBgTex.color = Color.white;
            m_needLv.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 选择副本还是深渊
    /// </summary>
    /// <param name="go"></param>
    private void DoChoose(GameObject go) {
        // Chosen by name: a sender whose name contains "Left" opens instances, and every other
        // sender is treated as the explore side.
        if (go.name.Contains("Left")) {
            if(GameManager.lineUpHeroList.Count == 0) {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(774));
                return;
            }
            Debugger.Log("战斗界面", "#00ff00");
            // When not returning from the map and the last game state's numeric value is 7 or
            // more, only the UI camera is enabled and the last state is set. Otherwise
            // OpenInstance runs, and it turns the camera back on after switching to the map panel.
            if (!GameManager.instrance.isMapBack) {
                if ((int)GameManager.instrance.lastState >= 7) {
                    UIManager.instance.UICam.SetActive(true);
                    GameManager.instrance.lastState = GameState.FuBen_ShaMo;
                } else {
                    UIManager.instance.UICam.SetActive(false);
                    OpenInstance();
                }
            } else {
                OpenInstance();
            }
        } else {            
            if (GameManager.uInfo.level < exploreOpenLv) {
                UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(439), exploreOpenLv));
                return;
            }
            Debug.Log("深渊调用");
            TcpSend.ReqExploreInfo(1);
        }
    }

    /// <summary>
    /// 打开副本界面
    /// </summary>
    public void OpenInstance() {
        UIManager.instance.SetState(UIState.UI_MapPanel_new);
        CityView.instance.InitHeroModel();
        GameManager.instrance.isMapBack = false;
        UIManager.instance.UICam.SetActive(true);
    }

    /// <summary>
    /// Adds the guide hand to the left entry only at guide path indices 7, 11, 17 and 19.
    /// </summary>
    void OnEnable() {
        if (GuideManager.instance.pathIndex == 7
            || GuideManager.instance.pathIndex == 19
            || GuideManager.instance.pathIndex == 11
            || GuideManager.instance.pathIndex == 17) {
            GuideManager.instance.AddHandTip(m_leftBg);
        }
    }
}
