/*
 * Shows one squad member's details in a reusable info panel, with one overload for a hero and one
 * for an army unit. The hero view fills name, quality colour, level, stars and, if the hero has a
 * halo, the halo's name, colour and icon. The army view fills name, level, consume value and
 * attack-type icon. It then lists up to three halo icons, taken from heroes in the lineup that
 * matches the current squad state, whose halo targets this army's attack type. Because the panel
 * is reused, each call switches off whatever the previous call turned on but does not need now.
 */
using UnityEngine;

public class SquadModelInfoItem : MonoBehaviour {
    public UILabel mName;
    public UILabel mLevel;
    public UILabel mConsume;
    public UISprite mType;
    public UITable m_table;
    public UILabel halosTitle;
    public UILabel m_haloName;
    public UISprite m_haloIcon;
    public UISprite[] mheroStar = new UISprite[5];
    public UISprite[] heroHalos = new UISprite[3];
    /// <summary>
    /// Fills the hero fields from the hero template looked up by heroId. The army-only fields
    /// (mConsume, mType, heroHalos) are left as they are.
    /// </summary>
    public void ShowInfo(HeroInfo tHero)
    {
        T_base_hero_Template heroTemplate = XMLManager.GetHeroTplt(tHero.heroId);
        mName.text = heroTemplate.name;
        mName.color = UIManager.instance.getHeroColor(tHero.quality);
        mLevel.text = tHero.level.ToString();
        UIManager.instance.SetStar(mheroStar, tHero.star);
        // Asks the NGUI table to re-lay its children on its next update, since the halo row below
        // may appear or disappear.
        m_table.repositionNow = true;
        if (tHero.halosId > 0)
        {
            // The active state is only toggled when it differs, so calling ShowInfo again for a
            // hero with a halo keeps the label as it is.
            if (!m_haloName.gameObject.activeSelf)
            {
                m_haloName.gameObject.SetActive(true);
            }
            T_base_halos_Template tempData = XMLManager.GetHalos(tHero .halosId );
            T_base_halos_random_Template tRandom = XMLManager.GetHalosRandom(heroTemplate.hero_halos);
            // The random-halo id packs two values. The quotient by 10 is added to a fixed content
            // id to pick the name text, and the last digit picks the colour. For example, id 23
            // gives text id 1302 + 2 = 1304 and colour index 3.
            m_haloName.text = XMLManager.GetContentDSTplt(1302 + tRandom.id / 10);
            m_haloName.color = UIManager.instance.getColor(tRandom.id % 10);
            m_haloIcon.spriteName = tempData.halos_pic;
        }
        else
        {
            if (m_haloName.gameObject.activeSelf)
            {
                m_haloName.gameObject.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// The halo match uses the same id / 10 quotient that picks the halo name in the hero overload.
    /// A lineup hero's halo is listed here when that quotient equals this army's attack type.
    /// </summary>
    public void ShowInfo(ArmyInfo tHero)
    {
        T_base_army_Template armyTemplate = XMLManager.GetArmyTplt(tHero.armyId);
        mName.text = armyTemplate.name;
        mLevel.text = tHero.armyLv.ToString();
        mConsume.text = armyTemplate.consume.ToString();
        mType.spriteName = UIManager.instance.GetAttackTypeIcon(armyTemplate.attact_type);
        // Counts how many halo slots have been filled. heroHalos holds three, so matching stops
        // once every slot has been filled.
        int index = 0;
        // Each branch runs the same scan over a different hero list, chosen by the squad state. A
        // hero counts only if halosId > 0. The match is tested with the hero template's
        // hero_halos, but the icon comes from the hero's own halosId.
        if (UIManager.instance.m_squadState == SquadState.RelicAttack)
        {
            for (int i = 0; i < GameManager.instrance.m_relicAttackHeroUpList.Count && index < heroHalos.Length; i++)
            {
                T_base_hero_Template tTemplate = XMLManager.GetHeroTplt(GameManager.instrance.m_relicAttackHeroUpList[i].heroId);
                if (GameManager.instrance.m_relicAttackHeroUpList[i].halosId > 0)
                {
                    if (armyTemplate.attact_type == XMLManager.GetHalosRandom(tTemplate.hero_halos).id / 10)
                    {
                        heroHalos[index].gameObject.SetActive(true);
                        heroHalos[index].spriteName = XMLManager.GetHalos(GameManager.instrance.m_relicAttackHeroUpList[i].halosId).halos_pic;
                        index++;
                    }
                }
            }
        }
        else if (UIManager.instance.m_squadState == SquadState.RelicDefence)
        {
            for (int i = 0; i < GameManager.instrance.m_relicDefHeroUpList.Count && index < heroHalos.Length; i++)
            {
                T_base_hero_Template tTemplate = XMLManager.GetHeroTplt(GameManager.instrance.m_relicDefHeroUpList[i].heroId);
                if (GameManager.instrance.m_relicDefHeroUpList[i].halosId > 0)
                {
                    if (armyTemplate.attact_type == XMLManager.GetHalosRandom(tTemplate.hero_halos).id / 10)
                    {
                        heroHalos[index].gameObject.SetActive(true);
                        heroHalos[index].spriteName = XMLManager.GetHalos(GameManager.instrance.m_relicDefHeroUpList[i].halosId).halos_pic;
                        index++;
                    }
                }
            }
        }
        else if (UIManager.instance.m_squadState == SquadState.ArenaDefence)
        {
            for (int i = 0; i < GameManager.instrance.m_arenaDefHeroUpList.Count && index < heroHalos.Length; i++)
            {
                T_base_hero_Template tTemplate = XMLManager.GetHeroTplt(GameManager.instrance.m_arenaDefHeroUpList[i].heroId);
                if (GameManager.instrance.m_arenaDefHeroUpList[i].halosId > 0)
                {
                    if (armyTemplate.attact_type == XMLManager.GetHalosRandom(tTemplate.hero_halos).id / 10)
                    {
                        heroHalos[index].gameObject.SetActive(true);
                        heroHalos[index].spriteName = XMLManager.GetHalos(GameManager.instrance.m_arenaDefHeroUpList[i].halosId).halos_pic;
                        index++;
                    }
                }
            }
        }
        else if (UIManager.instance.m_squadState == SquadState.LadderDefence)
        {
            for (int i = 0; i < GameManager.instrance.m_ladderDefHeroUpList.Count && index < heroHalos.Length; i++)
            {
                T_base_hero_Template tTemplate = XMLManager.GetHeroTplt(GameManager.instrance.m_ladderDefHeroUpList[i].heroId);
                if (GameManager.instrance.m_ladderDefHeroUpList[i].halosId > 0)
                {
                    if (armyTemplate.attact_type == XMLManager.GetHalosRandom(tTemplate.hero_halos).id / 10)
                    {
                        heroHalos[index].gameObject.SetActive(true);
                        heroHalos[index].spriteName = XMLManager.GetHalos(GameManager.instrance.m_ladderDefHeroUpList[i].halosId).halos_pic;
                        index++;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < GameManager.lineUpHeroList.Count && index < heroHalos.Length; i++)
            {
                T_base_hero_Template tTemplate = XMLManager.GetHeroTplt(GameManager.lineUpHeroList[i].heroId);
                if (GameManager.lineUpHeroList[i].halosId > 0)
                {
                    if (armyTemplate.attact_type == XMLManager.GetHalosRandom(tTemplate.hero_halos).id / 10)
                    {
                        heroHalos[index].gameObject.SetActive(true);
                        heroHalos[index].spriteName = XMLManager.GetHalos(GameManager.lineUpHeroList[i].halosId).halos_pic;
                        index++;
                    }
                }
            }
        }
        // The "halos" title shows only when at least one halo matched.
        halosTitle.enabled = index > 0;

        // Hides every slot past the last one filled, clearing icons left over from an earlier
        // call. With two matches, slot 2 is hidden.
        for (int i = index; i < heroHalos.Length; i++)
        {
            heroHalos[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-lays the "Halos" child table at once, if that child has a UITable.
    /// </summary>
    public void SortHalo()
    {
        if (transform.FindChild("Halos").GetComponent<UITable>() != null)
        {
            transform.FindChild("Halos").GetComponent<UITable>().Reposition();
        }
    }
}
