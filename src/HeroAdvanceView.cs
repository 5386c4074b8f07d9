/*
 * Before-and-after popup for a hero advance. Awake caches the two head icons with their quality
 * frames and the three rows of the attribute table. Init copies life, defense and dps from the old
 * and new HeroInfo. A click on the button or on the mask returns the whole object to PoolManager
 * instead of destroying it.
 */
using UnityEngine;

public class HeroAdvanceView : MonoBehaviour {

    private UISprite m_leftIcon;
    private UISprite m_rightIcon;
    private UISprite m_preQuality;
    private UISprite m_upQuality;
    private UILabel m_preLifeLab;
    private UILabel m_upLifeLab;
    private UILabel m_preDefLab;
    private UILabel m_upDefLab;
    private UILabel m_preDpsLab;
    private UILabel m_upDpsLab;

	// Use this for initialization
    void Awake() {
        m_leftIcon = transform.FindChild("Panel/LeftIcon").GetComponent<UISprite>();
        m_rightIcon = transform.FindChild("Panel/RightIcon").GetComponent<UISprite>();
        m_preQuality = m_leftIcon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_upQuality = m_rightIcon.transform.FindChild("Quality").GetComponent<UISprite>();

        // Rows 0, 1 and 2 of the table hold life, defense and dps in that order, and each row has
        // a Pre and an Up label.
        string prefix = "Panel/AttributeTable/";
        m_preLifeLab = transform.FindChild(prefix + "0/Pre").GetComponent<UILabel>();
        m_preDefLab = transform.FindChild(prefix + "1/Pre").GetComponent<UILabel>();
        m_preDpsLab = transform.FindChild(prefix + "2/Pre").GetComponent<UILabel>();

        m_upLifeLab = transform.FindChild(prefix + "0/Up").GetComponent<UILabel>();
        m_upDefLab = transform.FindChild(prefix + "1/Up").GetComponent<UILabel>();
        m_upDpsLab = transform.FindChild(prefix + "2/Up").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("Panel/Button").gameObject).onClick = CloseUI;

        UIEventListener.Get(transform.FindChild("Mask").gameObject).onClick = CloseUI;
    }

    public void Init(HeroInfo pre_info, HeroInfo up_info) {
        m_leftIcon.spriteName = XMLManager.GetHeroTplt(pre_info.heroId).head_pic;
        m_preQuality.spriteName = UIManager.instance.getHeroQuality(pre_info.quality);
        m_rightIcon.spriteName = XMLManager.GetHeroTplt(up_info.heroId).head_pic;
        m_upQuality.spriteName = UIManager.instance.getHeroQuality(up_info.quality);

        m_preLifeLab.text = pre_info.life.ToString();
        // Defense is a fraction shown as a percentage with one decimal, so 0.2 becomes "20.0%".
        m_preDefLab.text = (pre_info.defAbility * 100).ToString("f1") + "%";
        m_preDpsLab.text = pre_info.dps.ToString();

        m_upLifeLab.text = up_info.life.ToString();
        m_upDefLab.text = (up_info.defAbility * 100).ToString("f1") + "%";
        m_upDpsLab.text = up_info.dps.ToString();
    }

    private void CloseUI(GameObject obj) {
        // Because the object is pooled, Init has to be called again each time it is reused.
        PoolManager.instrance.RecycleResource(gameObject, false);//回收
    }

}
