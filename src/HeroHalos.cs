/*
 * Shows one hero's halo slot and lets the player activate or replace it. DoShow looks up the hero,
 * its hero template and its random-halo template. If the hero owns a halo, it shows the icon,
 * name, power, attribute text and replace cost; otherwise it shows the tips group and the activate
 * cost. DoClickButton sends a request chosen by m_btnType, which DoShow and RefreshGold set. A
 * halo-change notification plays an effect, and RefreshData then re-runs DoShow after a delay.
 * m_doEffect holds the blank quality frame during that delay.
 */
using UnityEngine;

public class HeroHalos : MonoBehaviour
{
    UISprite m_icon;
    UILabel m_name;
    UILabel m_powerLab;
    UILabel m_attrDesp;
    GameObject m_tips;
    UILabel m_needGold;
    UISprite m_button;
    UILabel m_btnLab;
    /// <summary>
    /// Chosen by DoShow and RefreshGold from whether the hero owns a halo and whether gold covers
    /// the cost; DoClickButton acts only on this value.
    /// </summary>
    HalosButtonType m_btnType;
    HeroInfo m_heroInfo = null;
    T_base_hero_Template m_heroTempl;
    T_base_halos_Template m_halosTempl;
    T_base_halos_random_Template m_randomTempl;
    /// <summary>
    /// Effect instance taken from the pool by ChangeHeroHalo and parented to the icon; RemoveEffect
    /// returns it and nulls it, so at most one is held at a time.
    /// </summary>
    GameObject m_efftct = null;
    int m_effectType = 0;
    GameObject m_effectMask;
    UISprite m_iconQuality;
    int m_quality;
    /// <summary>
    /// True from a halo-change notification until RefreshData; while set, DoShow keeps the quality
    /// frame on "Talent_back" instead of the quality sprite.
    /// </summary>
    bool m_doEffect = false;
    UILabel m_godAddLab;
    UILabel m_godAddAttr;
    static System.Action adc = null;
    /// <summary>
    /// Caches child widgets by path, so a missing child throws here. The click handler is assigned
    /// rather than added, so it is set only once.
    /// </summary>
    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_name = m_icon.transform.FindChild("Name").GetComponent<UILabel>();
        m_attrDesp = m_icon.transform.FindChild("AttrDesp").GetComponent<UILabel>();
        m_powerLab = m_icon.transform.FindChild("Power").GetComponent<UILabel>();
        m_tips = transform.FindChild("Tips").gameObject;
        m_needGold = transform.FindChild("Gold").GetComponent<UILabel>();
        m_button = transform.FindChild("Button").GetComponent<UISprite>();
        m_btnLab = m_button.transform.FindChild("Label").GetComponent<UILabel>();
        m_effectMask = transform.FindChild("EffectMask").gameObject;
        m_iconQuality = transform.FindChild("Quality").GetComponent<UISprite>();
        m_godAddLab = m_powerLab.transform.FindChild("Add").GetComponent<UILabel>();
        m_godAddAttr = m_powerLab.transform.FindChild("AddAttr").GetComponent<UILabel>();
        UIEventListener.Get(m_button.gameObject).onClick = DoClickButton;
    }

    /// <summary>
    /// Handlers are subscribed only while enabled; OnDisable removes the same pair.
    /// </summary>
    void OnEnable()
    {
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroHalosChange), ChangeHeroHalo);
        NotifyManager.AddEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalos), RefreshGold);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroHalosChange), ChangeHeroHalo);
        NotifyManager.RemoveEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_HeroRefreshHalos), RefreshGold);
        // Pending effect removal is cancelled and done at once so a pooled effect is not left on a
        // hidden icon. m_doEffect is cleared so the next DoShow shows the quality sprite again.
        CancelInvoke("RemoveEffect");
        RemoveEffect();
        m_effectMask.SetActive(false);
        m_doEffect = false;
    }

    //设置数据
    public void DoShow(int hero_id)
    {
        m_heroInfo = null;
        // IsContain gives null for a hero not in heroDic; then only the god-equipment label is
        // hidden below, and the other widgets keep what they last showed.
        m_heroInfo = GameManager.instrance.IsContain(hero_id, GameManager.heroDic);
        m_heroTempl = XMLManager.GetHeroTplt(hero_id);
        // Both activate and replace costs come from this random template, so it is loaded even
        // when no halo is owned.
        m_randomTempl = XMLManager.GetHalosRandom(m_heroTempl.hero_halos);
        //光环确认有没有
        if (m_heroInfo != null)
        {
            if (m_heroInfo.halosId > 0)
            {
                m_halosTempl = XMLManager.GetHalos(m_heroInfo.halosId);
                // The last decimal digit of the random template id is the quality, used as both
                // the sprite name and the name color. For example, id 1023 gives 3.
                m_quality = m_randomTempl.id % 10;
                if (m_doEffect)
                {
                    m_iconQuality.spriteName = "Talent_back";
                }
                else
                {
                    m_iconQuality.spriteName = m_quality.ToString();
                }
                ComTool.SetLabel(m_btnLab, 857);
                m_needGold.text = m_randomTempl.replace_cost.ToString();
                // Gold equal to the cost is enough, the same rule as in RefreshGold.
                if (GameManager.uInfo.gold >= m_randomTempl.replace_cost)
                {
                    m_button.color = Color.white;
                    m_needGold.color = Color.white;
                    m_btnType = HalosButtonType.HaloActive;
                }
                else
                {
                    m_button.color = Color.black;
                    m_needGold.color = Color.red;
                    m_btnType = HalosButtonType.GoldNotEnough;
                }
                m_icon.spriteName = m_halosTempl.halos_pic;
                m_name.text = m_halosTempl.halos_name;
                m_name.color = UIManager.instance.getColor(m_randomTempl.id % 10);
                int halosLv = 0;
                // halosLv comes from the first equipment at this hero's site whose strengthenLv is
                // negative. Its id is looked up with GetGodequip, and promote_haloslv is used;
                // with no such entry, halosLv stays 0.
                if (GameManager.EnEquipList.ContainsKey(m_heroInfo.siteId))
                {
                    for (int i = 0; i < GameManager.EnEquipList[m_heroInfo.siteId].Count; i++)
                    {
                        if (GameManager.EnEquipList[m_heroInfo.siteId][i].strengthenLv < 0)
                        {
                            halosLv = XMLManager.GetGodequip(GameManager.EnEquipList[m_heroInfo.siteId][i].id).promote_haloslv;
                            break;
                        }
                    }
                }
                if (halosLv > 0)
                {
                    m_godAddLab.enabled = true;
                    m_godAddLab.text = "+" + halosLv;
                }
                else
                {
                    m_godAddLab.enabled = false;
                }
                // The bonus is counted in tenths: halosLv 2 and add_growth 15 give godAdd 3.0.
                // With add_value 50, the description then shows 5 + 3 = 8. Power is add_power plus
                // halosLv times add_growth_power.
                float godAdd = (halosLv * m_halosTempl.add_growth) / 10.0f;
                m_powerLab.text = (m_halosTempl.add_power + (halosLv * m_halosTempl.add_growth_power)).ToString();
                // The middle text id is 1302 offset by halos_type; for example, halos_type 2 reads
                // text 1304.
                ComTool.SetReplaceLabel(m_attrDesp, 1302, XMLManager.GetContentDSTplt(1302 + m_halosTempl.halos_type),
                    XMLManager.GetBaseFightattrnameDSTplt(m_halosTempl.add_attribute).desc, (m_halosTempl.add_value / 10.0f + godAdd));
                if (godAdd > 0)
                {
                    m_godAddAttr.gameObject.SetActive(true);
                    ComTool.SetReplaceLabel(m_godAddAttr, 1643, godAdd);
                }
                else
                {
                    m_godAddAttr.gameObject.SetActive(false);
                }
                // Owned halo: the icon group is shown and the tips group hidden; the other branch
                // does the reverse.
                if (!m_icon.gameObject.activeSelf)
                {
                    m_icon.gameObject.SetActive(true);
                }
                if (m_tips.activeSelf)
                {
                    m_tips.gameObject.SetActive(false);
                }
            }
            else
            {
                // No halo yet: the button shows the activate cost, and a click asks for
                // activation.
                m_iconQuality.spriteName = "Talent_back";
                m_button.color = Color.black;
                ComTool.SetLabel(m_btnLab, 765);
                m_godAddLab.enabled = false;
                m_needGold.text = m_randomTempl.activate_cost.ToString();
                if (GameManager.uInfo.gold >= m_randomTempl.activate_cost)
                {
                    m_btnType = HalosButtonType.HaloInactive;
                    m_button.color = Color.white;
                    m_needGold.color = Color.white;
                }
                else
                {
                    m_button.color = Color.black;
                    m_needGold.color = Color.red;
                    m_btnType = HalosButtonType.GoldNotEnough;
                }
                if (m_icon.gameObject.activeSelf)
                {
                    m_icon.gameObject.SetActive(false);
                }
                if (!m_tips.activeSelf)
                {
                    m_tips.gameObject.SetActive(true);
                }
            }
            // Resizes the quality sprite to the native size of its new sprite.
            m_iconQuality.MakePixelPerfect();
        }
        else
        {
            m_godAddLab.enabled = false;
        }
    }

    //点击按钮
    void DoClickButton(GameObject obj)
    {
        // Clicking before any hero is shown only flies a text.
        if (m_heroInfo == null)
        {
            UIManager.instance.CreateFlyText(XMLManager.GetContentDSTplt(1300));
            return;
        }
        switch (m_btnType)
        {
            case HalosButtonType.HaloActive:
                TcpSend.ReqHeroHalos(m_heroInfo.uId, (int)HeroHalosChangeType.HeroHalosChange);
                break;
            case HalosButtonType.HaloInactive:
                TcpSend.ReqHeroHalos(m_heroInfo.uId, (int)HeroHalosChangeType.HeroHalosActive);
                break;
            case HalosButtonType.GoldNotEnough:
                // Not enough gold: the tip's confirm action opens the hall's add-gold interface.
                UIManager.instance.ShowButtonTips(XMLManager.GetContentDSTplt(707), () =>
                {
                    UIManager.instance.hallView.DoOpenInterface(UIManager.instance.hallView.m_AddGoldBtn);
                });
                break;
        }
    }

    //设置华丽特效
    void ChangeHeroHalo(params object[] args)
    {
        // args[0] is the HeroHalosChangeType as an int; activation and replacement differ in
        // effect, sound and refresh delay.
        m_effectType = (int)args[0];
        m_effectMask.SetActive(true);
        m_doEffect = true;
        if (m_effectType == (int)HeroHalosChangeType.HeroHalosActive)
        {
            // Cancelling and removing first stops a second notification from leaving two effects,
            // or the older timer from removing the new one. The mask is turned back on because
            // RemoveEffect hides it.
            CancelInvoke("RemoveEffect");
            RemoveEffect();
            m_effectMask.SetActive(true);
            m_attrDesp.enabled = false;
            m_name.enabled = false;
            // Labels and the icon sprite are hidden while the icon object is made active. The
            // effect parented to it then plays on an empty slot until RefreshData runs at 0.8 s.
            m_icon.enabled = false;
            m_powerLab.gameObject.SetActive(false);
            m_icon.gameObject.SetActive(true);
            m_efftct = PoolManager.instrance.GetResource("FX_Ui_GuangHuanJiHuo", m_icon.transform, LayerMask.NameToLayer("UI"));
            GameManager.instrance.PlaySound("Guanghuanjihuo");
            Invoke("RefreshData", 0.8f);
            Invoke("RemoveEffect", 2.0f);
        }
        else
        {
            // Replacement hides the icon and shows the blank quality frame until RefreshData runs
            // at 0.5 s; the effect is removed at 2 s.
            m_icon.enabled = false;
            m_iconQuality.spriteName = "Talent_back";
            m_iconQuality.MakePixelPerfect();
            CancelInvoke("RemoveEffect");
            RemoveEffect();
            m_effectMask.SetActive(true);
            m_efftct = PoolManager.instrance.GetResource("FX_Ui_GuangHuanTiHuan", m_icon.transform, LayerMask.NameToLayer("UI"));
            GameManager.instrance.PlaySound("Guanghuantihuan");
            Invoke("RefreshData", 0.5f);
            Invoke("RemoveEffect", 2.0f);
        }
    }

    /// <summary>
    /// Restores what ChangeHeroHalo hid and clears m_doEffect before DoShow, so the redraw shows
    /// the new halo with its quality sprite. It relies on m_heroInfo from the last DoShow.
    /// </summary>
    void RefreshData()
    {
        m_attrDesp.enabled = true;
        m_name.enabled = true;
        m_icon.enabled = true;
        m_powerLab.gameObject.SetActive(true);
        m_doEffect = false;
        m_icon.enabled = true;
        DoShow(m_heroInfo.heroId);
    }

    /// <summary>
    /// Recomputes only the button state after a gold change. It uses the same cost and threshold as
    /// DoShow and m_randomTempl from the last DoShow; labels and icons are left as they are.
    /// </summary>
    void RefreshGold(params object[] args)
    {
        if (m_heroInfo == null)
        {
            return;
        }
        int goldNum = 0;
        if (m_heroInfo.halosId > 0)
        {
            goldNum = m_randomTempl.replace_cost;
        }
        else
        {
            goldNum = m_randomTempl.activate_cost;
        }
        if (GameManager.uInfo.gold >= goldNum)
        {
            m_button.color = Color.white;
            m_needGold.color = Color.white;
            if (m_heroInfo.halosId > 0)
            {
                m_btnType = HalosButtonType.HaloActive;
            }
            else
            {
                m_btnType = HalosButtonType.HaloInactive;
            }
        }
        else
        {
            m_button.color = Color.black;
            m_needGold.color = Color.red;
            m_btnType = HalosButtonType.GoldNotEnough;
        }
    }

    /// <summary>
    /// Nulling the reference makes any later call only hide the mask, which every call does.
    /// </summary>
    void RemoveEffect()
    {
        if (null != m_efftct)
        {
            PoolManager.instrance.RecycleResource(m_efftct, false);
            m_efftct = null;
        }
        m_effectMask.SetActive(false);
    }
}
