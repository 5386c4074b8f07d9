/*
 * Keeps a guide marker over a world target: after SetPos, it projects the target's world position
 * into UI space every thirtieth frame.
 */
using UnityEngine;

public class GuideType : MonoBehaviour
{
    Transform aimTran;//目的目标位置
    bool m_canFixed = false;//是否能够修正
    void OnEnable()
    {
        m_canFixed = false;
    }

    void Update()
    {
        if (m_canFixed && Time.frameCount % 30 == 0)
            transform.position = UITool.SetWorldToUIPoint(aimTran.position, 0);
    }

    /// <summary>
    /// 设定位置
    /// </summary>
    public void SetPos(Transform tran)
    {
        aimTran = tran;
        m_canFixed = true;
    }
}
