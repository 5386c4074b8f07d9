using UnityEngine;

/// <summary>
/// One icon of a stage or player detail: the boss, a hero, an army or a skill of a lineup. An id
/// of 0 leaves the slot empty.
/// </summary>
public class FBMonsterItem : MonoBehaviour
{
    private UISprite m_icon;
    private GameObject m_choose;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_choose = transform.FindChild("Choose").gameObject;
        m_choose.SetActive(false);
    }

    /// <summary>
    /// Boss of the stage, by monster id.
    /// </summary>
    public void SetData(int monster_id)
    {
        ShowIcon(0 == monster_id ? null : XMLManager.GetMonsterTplt(monster_id).head_pic);
    }

    public void SetHeroData(int hero_id)
    {
        ShowIcon(0 == hero_id ? null : XMLManager.GetHeroTplt(hero_id).head_pic);
    }

    public void SetArmyData(int army_id)
    {
        ShowIcon(0 == army_id ? null : XMLManager.GetArmyTplt(army_id).head_pic);
    }

    /// <summary>
    /// skill_id carries the level in its last two digits, like every skill id of the lineup.
    /// </summary>
    public void SetSkillData(int skill_id)
    {
        ShowIcon(0 == skill_id ? null : XMLManager.GetSkillCommonDSTplt(skill_id / 100).pic);
    }

    /// <summary>
    /// Marks the hero that gets the stage's restraint bonus.
    /// </summary>
    public void setChoose(bool choose)
    {
        m_choose.SetActive(choose);
    }

    private void ShowIcon(string sprite_name)
    {
        m_icon.enabled = null != sprite_name;
        if (null != sprite_name)
        {
            m_icon.spriteName = sprite_name;
        }
    }
}
