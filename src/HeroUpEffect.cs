/*
 * Shows the hero's head icon and name and turns on exactly one of three effect objects. It then
 * fills the before and after labels with quality, star or nothing, depending on which Show method
 * was called. A Show method can be called again on the open panel, and every call overwrites all
 * labels and effects.
 */
using UnityEngine;

/// <summary>
/// Full-screen effect after a hero advances in quality, gains a star or activates a fatalism:
/// the hero with its value before and after. A tap on the mask closes it; the hero screen recycles
/// the object.
/// </summary>
public class HeroUpEffect : MonoBehaviour
{
    private UISprite m_icon;
    private UILabel m_nameLab;
    private UILabel m_beforeLab;
    private UILabel m_afterLab;
    private GameObject m_advanceEffect;
    private GameObject m_starUpEffect;
    private GameObject m_fatalismEffect;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        m_beforeLab = transform.FindChild("Before").GetComponent<UILabel>();
        m_afterLab = transform.FindChild("After").GetComponent<UILabel>();
        m_advanceEffect = transform.FindChild("AdvanceEffect").gameObject;
        m_starUpEffect = transform.FindChild("StarUpEffect").gameObject;
        m_fatalismEffect = transform.FindChild("FatalismEffect").gameObject;
        UIEventListener.Get(transform.FindChild("Mask").gameObject).onClick = DoClose;
    }

    public void ShowHeroAdvanceEffect(HeroInfo pre_info, HeroInfo info)
    {
        // ShowHero runs first and sets the icon, name and effect; the labels are filled after it.
        ShowHero(info, m_advanceEffect);
        m_beforeLab.text = pre_info.quality.ToString();
        m_afterLab.text = info.quality.ToString();
    }

    public void ShowHeroStarUpEffect(HeroInfo pre_info, HeroInfo info)
    {
        ShowHero(info, m_starUpEffect);
        m_beforeLab.text = pre_info.star.ToString();
        m_afterLab.text = info.star.ToString();
    }

    public void ShowFatalismEffect(HeroInfo info)
    {
        ShowHero(info, m_fatalismEffect);
        // Cleared so that numbers from an earlier advance or star-up don't linger.
        m_beforeLab.text = string.Empty;
        m_afterLab.text = string.Empty;
    }

    private void ShowHero(HeroInfo info, GameObject effect)
    {
        T_base_hero_Template temp = XMLManager.GetHeroTplt(info.heroId);
        m_icon.spriteName = temp.head_pic;
        m_nameLab.text = temp.name;
        // Comparing by reference keeps exactly one effect child active. For example, passing
        // m_starUpEffect switches off the other two.
        m_advanceEffect.SetActive(effect == m_advanceEffect);
        m_starUpEffect.SetActive(effect == m_starUpEffect);
        m_fatalismEffect.SetActive(effect == m_fatalismEffect);
    }

    private void DoClose(GameObject obj)
    {
        // The guide's UI camera effect is turned off on every close, whichever effect was shown.
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        gameObject.SetActive(false);
    }
}
