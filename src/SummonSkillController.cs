using UnityEngine;

/// <summary>
/// Life timer of a summoned unit. SetInfo (local battles) gives the summon a share of its owner's
/// life, attack and armour and lets it die when its time is up; SetLadderInfo (server-driven
/// battles) only keeps the time, because there the server reports the death.
/// </summary>
public class SummonSkillController : MonoBehaviour
{
    private Controller m_controller;
    private float m_leftTime;
    private float m_range;       // 召唤范围
    private long m_ownerUid;
    private bool m_dieByTime;    // 本地战斗到时自行死亡

    public void SetInfo(Controller controller, float duration, Status owner, float rate, float range)
    {
        m_controller = controller;
        m_leftTime = duration;
        m_range = range;
        m_dieByTime = true;
        controller.status.statusCal.life = (int)(owner.statusCal.life * rate);
        controller.status.statusCal.attact = (int)(owner.statusCal.attact * rate);
        controller.status.statusCal.armor = owner.statusCal.armor * rate;
    }

    /// <summary>
    /// isReconnect is true when the summon is rebuilt from the server's battle state.
    /// </summary>
    public void SetLadderInfo(Controller controller, float duration, long owner_uid, int index, float range, bool isReconnect = false)
    {
        m_controller = controller;
        m_leftTime = duration;
        m_range = range;
        m_ownerUid = owner_uid;
        m_dieByTime = false;
    }

    void Update()
    {
        if (null == m_controller || m_leftTime <= 0)
        {
            return;
        }
        m_leftTime -= Time.deltaTime;
        if (m_leftTime <= 0 && m_dieByTime && !m_controller.isDeath)
        {
            m_controller.Death();
        }
    }
}
