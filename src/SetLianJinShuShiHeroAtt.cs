using UnityEngine;

/// <summary>
/// Skins of the alchemist hero: its own look and the look its skill changes it into.
/// RestChangeSkin puts its own look back.
/// </summary>
public class SetLianJinShuShiHeroAtt : MonoBehaviour
{
    public GameObject m_normalSkin;
    public GameObject m_changeSkin;

    public void RestChangeSkin()
    {
        m_changeSkin.SetActive(false);
        m_normalSkin.SetActive(true);
    }
}
