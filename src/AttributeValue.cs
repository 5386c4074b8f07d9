using UnityEngine;

/// <summary>
/// Display formulas for combat power, DPS, armor and the stats of a hero not yet owned. "Per" values
/// are per mille, as the attribute labels show them (value / 10 %); attack and armor follow the
/// battle's hurt formula (CombatCalculation): attack × (1 + arp − armor) × (1 − reduceHurt) ×
/// (1 + campRate), with armor as a fraction (armor points / 1000, as Status keeps it).
/// </summary>
public static class AttributeValue
{
    /// <summary>
    /// Power of one attribute: its value weighted by the fight parameter of the same name (per
    /// mille); an attribute without a weight counts at face value.
    /// </summary>
    public static int GetCombatPower(string attrName, int value)
    {
        if (XMLManager.baseFightParameter.HasTemplate(attrName))
        {
            return (int)((long)value * XMLManager.GetFightParameter(attrName).value / 1000);
        }
        return value;
    }

    /// <summary>
    /// Sum of the power of the equipment's base attributes.
    /// </summary>
    public static int GetEquipCombatPower(int equipId)
    {
        T_base_equip_Template equip = XMLManager.GetBaseEquipDSTplt(equipId);
        int power = 0;
        for (int i = 0; i < equip.attr_name.Count && i < equip.attr_base_value.Count; i++)
        {
            power += GetCombatPower(equip.attr_name[i], (int)float.Parse(equip.attr_base_value[i], System.Globalization.CultureInfo.InvariantCulture));
        }
        return power;
    }

    /// <summary>
    /// Life of the hero at level 1 with its own quality.
    /// </summary>
    public static int GetUnactiveHeroLife(int heroId)
    {
        T_base_hero_Template hero = XMLManager.GetHeroTplt(heroId);
        return (int)(hero.init_life * (1 + XMLManager.GetBaseQualityDSTplt(hero.quality).ap_life_per / 1000f));
    }

    public static int GetUnactiveHeroAttack(int heroId)
    {
        T_base_hero_Template hero = XMLManager.GetHeroTplt(heroId);
        return (int)(hero.init_attack * (1 + XMLManager.GetBaseQualityDSTplt(hero.quality).ap_attack_per / 1000f));
    }

    public static int GetUnactiveHeroArmor(int heroId)
    {
        T_base_hero_Template hero = XMLManager.GetHeroTplt(heroId);
        return (int)(hero.init_armor * (1 + XMLManager.GetBaseQualityDSTplt(hero.quality).ap_armor_per / 1000f));
    }

    public static int GetUnactiveHeroPower(int heroId)
    {
        return GetCombatPower("apHp", GetUnactiveHeroLife(heroId))
            + GetCombatPower("apAttact", GetUnactiveHeroAttack(heroId))
            + GetCombatPower("apDef", GetUnactiveHeroArmor(heroId));
    }

    /// <summary>
    /// Attacks per second from the attack interval (ms), raised by the speed points and the speed
    /// per mille; held between 0.5 and 3 as the hero screens do.
    /// </summary>
    public static float GetAttackTimesPerSecond(int level, float speed, float attackTime, float speedPer)
    {
        float times = 1000f / attackTime * (1 + (speed * level + speedPer) / 1000f);
        return Mathf.Clamp(times, 0.5f, 3f);
    }

    /// <summary>
    /// Hurt per second: the attack (points plus level growth, raised per mille) through the hurt
    /// formula, with the expected critical bonus, times the attacks per second.
    /// </summary>
    public static float GetDps(int level, float speed, float attackTime, float speedPer,
        float attack, float attackGrow, float attackAdd, float attackPer,
        float critical, float criticalHurt, float arp, float targetArmor, float targetReduceHurt,
        float campRate, float hurtPer, float skillHurt, float skillHurtPer)
    {
        float atk = (attack + attackGrow * (level - 1) + attackAdd) * (1 + attackPer / 1000f);
        float hurt = atk * (1 + arp / 1000f - targetArmor / 1000f) * (1 - targetReduceHurt / 1000f) * (1 + campRate / 1000f);
        hurt = hurt * (1 + critical / 1000f * criticalHurt / 1000f) * (1 + hurtPer / 1000f);
        hurt += skillHurt * (1 + skillHurtPer / 1000f);
        return hurt * GetAttackTimesPerSecond(level, speed, attackTime, speedPer);
    }

    /// <summary>
    /// Share of hurt the armor takes away (0..1): armor points (plus level growth, raised per mille)
    /// / 1000, plus the flat reduce-hurt share.
    /// </summary>
    public static float GetDefAbility(int level, float armor, float armorGrow, float armorAdd, float armorPer,
        float reduceHurt, float reduceHurtPer, float parry, float parryHurt, float dodge, float targetArp,
        float campRate, float defCutHurtPer)
    {
        float def = (armor + armorGrow * (level - 1) + armorAdd) * (1 + armorPer / 1000f) / 1000f;
        def = def - targetArp / 1000f + reduceHurt / 1000f * (1 + reduceHurtPer / 1000f);
        def = def + parry / 1000f * parryHurt / 1000f + dodge / 1000f + defCutHurtPer / 1000f;
        def = def * (1 + campRate / 1000f);
        return Mathf.Clamp01(def);
    }
}
