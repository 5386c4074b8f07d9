/*
 * Drives the quality-advance panel for the hero whose id is in UIManager.instance.selectId. It
 * shows current stats beside next-quality stats, the stone cost against the amount owned, and an
 * advance button. Awake caches the child widgets and wires the stone icon and button clicks.
 * DoShow fills them and stores the hero, the owned count and the required count in fields that
 * DoAdvance reads, so DoShow has to run before a click means anything. Next-quality life, dps and
 * armor come from the HeroDetailView model on UIManager's last panel, while the rate comes from
 * the quality table.
 */
using UnityEngine;

public class HeroAdvance : MonoBehaviour {

    //当前属性
    private UILabel m_nameLab;
    private UILabel m_curLifeLab;
    private UILabel m_nextLiftLab;
    private UILabel m_curDpsLab;
    private UILabel m_nextDpsLab;
    private UILabel m_curDefLab;
    private UILabel m_nextDefLab;
    private UILabel m_curUpRateLab;
    private UILabel m_nextUpRateLab;

    //消耗材料
    private UISprite m_itemIcon;
    private UILabel m_itemNum;
    //按钮精灵
    private UISprite m_btnSpr;

    //最大品阶提示
    private GameObject m_tips;

    /// <summary>
    /// Hero shown by the last DoShow. It is null when the selected id is not in
    /// GameManager.heroDic, which makes DoAdvance return at once.
    /// </summary>
    private HeroInfo m_info;
    /// <summary>
    /// m_ownNum and m_upNum hold the stones owned and the stones the next quality needs. They are
    /// refreshed only when a next quality exists.
    /// </summary>
    private int m_ownNum;
    private int m_upNum;

    void Awake() {
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_curLifeLab = transform.FindChild("Life").GetComponent<UILabel>();
        m_nextLiftLab = m_curLifeLab.transform.FindChild("Next").GetComponent<UILabel>();
        m_curDpsLab = transform.FindChild("Dps").GetComponent<UILabel>();
        m_nextDpsLab = m_curDpsLab.transform.FindChild("Next").GetComponent<UILabel>();
        m_curDefLab = transform.FindChild("Def").GetComponent<UILabel>();
        m_nextDefLab = m_curDefLab.transform.FindChild("Next").GetComponent<UILabel>();
        m_curUpRateLab = transform.FindChild("UPRate").GetComponent<UILabel>();
        m_nextUpRateLab = m_curUpRateLab.transform.FindChild("Next").GetComponent<UILabel>();

        m_itemIcon = transform.FindChild("Stone").GetComponent<UISprite>();
        m_itemNum = transform.FindChild("StoneNum").GetComponent<UILabel>();
        m_btnSpr = transform.FindChild("Btn").GetComponent<UISprite>();

        m_tips = transform.FindChild("Tips").gameObject;

        UIEventListener.Get(m_itemIcon.gameObject).onClick = DoGetStone;
        UIEventListener.Get(m_btnSpr.gameObject).onClick = DoAdvance;
    }

    public void DoShow() {
        m_info = GameManager.instrance.IsContain(UIManager.instance.selectId, GameManager.heroDic);
        // An unowned hero returns here, leaving every label as the previous call set it.
        if (m_info == null)
        {
            return;
        }

        T_base_hero_Template heroTplt = XMLManager.GetHeroTplt(UIManager.instance.selectId);

        m_nameLab.color = UIManager.instance.getHeroColor(m_info.quality);
        m_nameLab.text = heroTplt.name;
        m_curLifeLab.text = m_info.life.ToString();
        m_curDpsLab.text = m_info.dps.ToString();
        // defAbility is a fraction: 0.125 becomes 12.5 and is shown as "12.5%".
        m_curDefLab.text = (m_info.defAbility * 100).ToString("f1") + "%";
        // ap_attack_per is added to 1000 and read in tenths of a percent: a value of 200 gives
        // (1000 + 200) / 10 = 120, shown as "120%".
        m_curUpRateLab.text = ((1000 + XMLManager.GetBaseQualityDSTplt(m_info.quality).ap_attack_per) / 10f).ToString() + "%";

        // A quality table entry for quality + 1 means the hero can still advance. Otherwise the
        // else branch hides the next column, the cost and the button, and shows the max-quality
        // tip.
        if (XMLManager.baseQualityDS.HasTemplate(m_info.quality + 1))
        {
            m_nextLiftLab.gameObject.SetActive(true);
            m_nextDpsLab.gameObject.SetActive(true);
            m_nextDefLab.gameObject.SetActive(true);
            m_nextUpRateLab.gameObject.SetActive(true);
            m_nextLiftLab.text = UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().model.nextQualityAttribute.life.ToString();
            m_nextDpsLab.text = UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().model.nextQualityAttribute.dps.ToString();
            m_nextDefLab.text = (UIManager.instance.m_lastPanel.GetComponent<HeroDetailView>().model.nextQualityAttribute.armor * 100).ToString("f1") + "%";
            m_nextUpRateLab.text = ((1000 + XMLManager.GetBaseQualityDSTplt(m_info.quality + 1).ap_attack_per) / 10f).ToString() + "%";
            m_tips.SetActive(false);

            m_itemIcon.gameObject.SetActive(true);
            m_itemNum.gameObject.SetActive(true);
            m_btnSpr.gameObject.SetActive(true);

            T_base_item_Template itemTplt = XMLManager.GetBaseItemSDTplt(heroTplt.need_item);
            m_itemIcon.spriteName = itemTplt.pic_id;
            m_ownNum = GameManager.instrance.GetItemNum(itemTplt.id);
            // The cost is taken from the target quality's row, not the current one.
            m_upNum = XMLManager.GetBaseQualityDSTplt(m_info.quality + 1).up_need_stone;
            m_itemNum.text = m_ownNum + "/" + m_upNum;
            // The button stays clickable when tinted black; DoAdvance then shows the shortage text
            // instead of sending a request.
            m_btnSpr.color = (m_ownNum >= m_upNum ? Color.white : Color.black);
        }
        else
        {
            m_nextLiftLab.gameObject.SetActive(false);
            m_nextDpsLab.gameObject.SetActive(false);
            m_nextDefLab.gameObject.SetActive(false);
            m_nextUpRateLab.gameObject.SetActive(false);
            m_tips.SetActive(true);

            m_itemIcon.gameObject.SetActive(false);
            m_itemNum.gameObject.SetActive(false);
            m_btnSpr.gameObject.SetActive(false);
        }
    }

    //材料不足 都是弹文字提醒
    private void DoAdvance(GameObject obj) {
        if (m_info == null)
        {
            return;
        }
        if (m_ownNum < m_upNum)
        {
            // Content 723 is used as a format string whose {0} receives the required stone count.
            UIManager.instance.CreateFlyText(string.Format(XMLManager.GetContentDSTplt(723), m_upNum));
        }
        else
        {
            // Only the request is sent here; stats and labels are not changed locally.
            TcpSend.RequestHeroUpQuality(m_info.uId);

            // Under the special guide flag, the game manager is also marked as waiting for a
            // reply.
            if (GuideManager.instance.m_OpebSpecialGuide == true)
                GameManager.instrance.isWaitReceive = true;
        }
    }

    /// <summary>
    /// Reads the stone's drop_tip list. A single "0" entry does nothing, and a single entry that
    /// does not parse as an integer is shown as fly text. Any other case opens the instance info
    /// view for the stone.
    /// </summary>
    private void DoGetStone(GameObject obj) {
        T_base_hero_Template heroTplt = XMLManager.GetHeroTplt(UIManager.instance.selectId);

        T_base_item_Template itemTplt = XMLManager.GetBaseItemSDTplt(heroTplt.need_item);
        int probCount = itemTplt.drop_tip.Count;

        if (probCount == 1)
        {
            int probNum = 0;

            // probNum stays 0 when parsing fails, which is how a text tip is told apart from a
            // number. A single entry "5" parses to 5 and falls through to OpenInstanceInfo.
            int.TryParse(itemTplt.drop_tip[0], out probNum);

            if (itemTplt.drop_tip[0] == "0")
            {
                return;
            }
            else if (probNum == 0)
            {
                UIManager.instance.CreateFlyText(itemTplt.drop_tip[0]);
                return;
            }
        }
        
        Debugger.Log("弹出副本选择框,或者购买", "#00ff00");
        
        UIManager.instance.OpenInstanceInfo(itemTplt.id, 0);
    }
}
