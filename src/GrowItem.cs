/*
 * Shows one growth fund row. Init fills the level, the award and a slider scaled to the largest
 * award. RefreshBtn sets the claim button from purchase state, player level and the status passed
 * by GrowFundView. DoGetReward sends the claim for this row's level.
 */
using UnityEngine;

public class GrowItem : MonoBehaviour
{
    private UILabel m_levelLab;
    private UILabel m_diamondLab;
    private UISprite m_btnSpr;
    private UISlider m_slider;
    private GameObject m_getFlag;
    private bool m_canGet;
    /// <summary>
    /// Public because GrowFundView matches it against growFundData.lssList.
    /// </summary>
    public int m_needLv;
    private int m_id;

    void Awake()
    {
        m_levelLab = transform.FindChild("Title").GetComponent<UILabel>();
        m_diamondLab = transform.FindChild("Thumb/Num").GetComponent<UILabel>();
        m_btnSpr = transform.FindChild("Btn").GetComponent<UISprite>();
        m_slider = transform.FindChild("Slider").GetComponent<UISlider>();
        m_getFlag = transform.FindChild("GetFlag").gameObject;
        UIEventListener.Get(m_btnSpr.gameObject).onClick = DoGetReward;
    }

    public void Init(T_base_activity_fund_Template template, int max)
    {
        m_id = template.id;
        m_levelLab.text ="LV " + template.lv;
        m_diamondLab.text = template.award_diamond.ToString();
        // For example, an award of 500 with a max of 2000 sets the slider to 0.25.
        m_slider.value = ((float)template.award_diamond / (float)max);
        m_needLv = template.lv;
    }

    public void RefreshBtn(int status)
    {
        // If the fund is not bought, the button is hidden and nothing is claimable. If it is
        // bought but the level is too low, the button shows black and is still not claimable. Once
        // the level is reached, the row is claimable only for status 0 and shows a white button;
        // otherwise the button hides and GetFlag shows.
        if (UIManager.instance.growFundData.status == 0)
        {
            m_btnSpr.gameObject.SetActive(false);
            m_canGet = false;
        }
        else
        {
            m_btnSpr.gameObject.SetActive(true);
            //自己等级不够，灰化按钮
            if (GameManager.uInfo.level < m_needLv)
            {
                m_canGet = false;
                m_getFlag.SetActive(false);
                m_btnSpr.color = Color.black;
            }
            else
            {
                m_canGet = (status == 0) ? true : false;
                m_getFlag.SetActive(!m_canGet);
                m_btnSpr.gameObject.SetActive(m_canGet);
                m_btnSpr.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 获取成长基金
    /// </summary>
    /// <param name="obj"></param>
    private void DoGetReward(GameObject obj)
    {
        // Only the not-bought and low-level cases show a message; a row that is otherwise not
        // claimable returns silently.
        if (!m_canGet)
        {
            if (UIManager.instance.growFundData.status == 0)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(948));
            }
            else if (GameManager.uInfo.level < m_needLv)
            {
                UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1025));
            }
            return;
        }
        // The template id is stored on UIManager before sending, since the request itself carries
        // only the player id and level.
        UIManager.instance.growUpRewardId = m_id;
        TcpSend.RequestFundReward(GameManager.uInfo.playerId, m_needLv);
    }
}
