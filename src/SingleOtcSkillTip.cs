using UnityEngine;

/// <summary>
/// Target marker of a single-target out-of-combat skill while it is dragged over the field: the
/// normal marker over a target the skill can take, the error marker over one it cannot.
/// </summary>
public class SingleOtcSkillTip : MonoBehaviour
{
    public GameObject m_normalTip;
    public GameObject m_errorTip;

    /// <summary>
    /// canChoose true shows the normal marker, false the error marker.
    /// </summary>
    public void SetErrorTip(bool canChoose)
    {
        m_normalTip.SetActive(canChoose);
        m_errorTip.SetActive(!canChoose);
    }
}
