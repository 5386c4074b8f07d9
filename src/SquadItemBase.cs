using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of a line-up slot (army or partner): the "Born" part shows the unit, the "UnBorn" part the
/// empty slot with its choose button, or the level text while the slot is locked below m_limitLv.
/// </summary>
public class SquadItemBase : MonoBehaviour
{
    /// <summary>
    /// Player level that opens the slot.
    /// </summary>
    public int m_limitLv;

    protected UITexture m_icon;
    protected UISprite m_camp;
    protected UILabel m_name;
    protected UILabel m_lv;
    protected UILabel m_unBornLab;
    protected GameObject m_born;
    protected GameObject m_unBorn;
    protected UISprite m_unBornBtn;
    protected List<UISprite> m_skillList = new List<UISprite>();

    protected void DoAwake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UITexture>();
        m_born = transform.FindChild("Born").gameObject;
        m_name = transform.FindChild("Born/Name").GetComponent<UILabel>();
        m_lv = transform.FindChild("Born/Level").GetComponent<UILabel>();
        m_unBorn = transform.FindChild("UnBorn").gameObject;
        m_unBornLab = transform.FindChild("UnBorn/Label").GetComponent<UILabel>();
        m_unBornBtn = transform.FindChild("UnBorn/Button").GetComponent<UISprite>();
    }

    public virtual void CheckOpenGrid()
    {
    }

    public virtual void DoChoose(GameObject go)
    {
    }

    public virtual void DoEnterDetail(GameObject go)
    {
    }

    /// <summary>
    /// args[0] is the unit shown, null for an empty slot.
    /// </summary>
    public virtual void SetInfo(params object[] args)
    {
    }
}
