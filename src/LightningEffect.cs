/*
 * Draws a two-point line between the attack points of two controllers on each game tick, through a
 * delegate that SetInitData registers. The object removes that delegate and returns itself to the
 * pool once either controller is null or dead, or 0.6 seconds have passed.
 */
using UnityEngine;

/// <summary>
/// 闪电效果。
/// </summary>
public class LightningEffect : MonoBehaviour
{
	private LineRenderer m_LineRender;

	public GameObject lineStarObj;
	public GameObject lineEndObj;
	
	private Controller m_SControl;
	private Controller m_EControl;

	private float m_CurrentTime;
	
	private void Awake()
	{
		this.m_LineRender = base.gameObject.GetComponent<LineRenderer>();
	}

	public void SetInitData(Controller start, Controller end)
	{
		m_SControl = start;
		m_EControl = end;
		m_CurrentTime = 0;

		MyBattleTool.AddInGameDelegate(this.SetLineEffect);

		this.lineStarObj = start.gameObject;
		this.lineEndObj = end.gameObject;
    }

	private void SetLineEffect()
	{
		// The timer counts from the reset in SetInitData, so each reuse gets its own 0.6-second
		// life.
		m_CurrentTime += Time.deltaTime;
		
		if (null != m_SControl &&
		    m_SControl.state != RState.death &&
		    null != m_EControl &&
		    m_EControl.state != RState.death)
		{
			m_LineRender.SetPosition(0, m_SControl.mAttackPoint.transform.position);
			m_LineRender.SetPosition(1, m_EControl.mAttackPoint.transform.position);
		}
		else
		{
			MyBattleTool.RemoveGameDelegate(SetLineEffect);
			PoolManager.instrance.RecycleResource(gameObject);
		}

		if (m_CurrentTime > 0.6f)
		{
			MyBattleTool.RemoveGameDelegate(SetLineEffect);
			PoolManager.instrance.RecycleResource(gameObject);
        }
	}

	void OnDisable()
	{
		// Both points are reset so a pooled line does not keep its old endpoints when it is taken
		// out again.
		m_LineRender.SetPosition(0, Vector3.zero);
		m_LineRender.SetPosition(1, Vector3.zero);
	}
}
