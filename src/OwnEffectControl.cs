using UnityEngine;

/// <summary>
/// The own effect of a shown model (god equipment, hero): SetScale fits it to the size the model
/// is shown at and turns it on, SetInit turns it off at its first size.
/// </summary>
public class OwnEffectControl : MonoBehaviour
{
    public GameObject m_ObjEffect;
    private Vector3 m_initScale = Vector3.one;

    void Awake()
    {
        m_initScale = m_ObjEffect.transform.localScale;
    }

    /// <summary>
    /// size is the model's display size in percent, e.g. 350 shows the effect 3.5 times as large.
    /// </summary>
    public void SetScale(int size, string model_name = null)
    {
        m_ObjEffect.transform.localScale = m_initScale * (size * 0.01f);
        m_ObjEffect.SetActive(true);
    }

    public void SetInit()
    {
        m_ObjEffect.transform.localScale = m_initScale;
        m_ObjEffect.SetActive(false);
    }

    public void SetEffectOpen(bool open)
    {
        m_ObjEffect.SetActive(open);
    }
}
