/*
 * Flips a UISprite through sprites named "1" to m_num at roughly FPS frames per second while
 * enabled.
 */
using UnityEngine;

// 在UISprite上每FPS帧播放下一张，帧动画播放
public class UpdateEffect : MonoBehaviour
{
	public UISprite m_effectIcon;	// 挂载circleEffect的UISprite
	public int m_num;	// 动画切图数量
	public float FPS;
	bool m_start = false;
	int m_index;
	float m_time;

	void OnEnable()
	{
		if (null != m_effectIcon && m_num > 0)
		{
			m_index = 1;
			m_time = 0;
			m_start = true;
		}
	}

	void OnDisable()
	{
		m_start = false;
	}

	void FixedUpdate()
	{
		if (m_start)
		{
			// Overshoot is dropped on reset, so each frame lasts at least 1/FPS. An FPS of zero
			// never advances.
			float waitTime = 1 / FPS;
			if (m_time < waitTime)
				m_time += Time.fixedDeltaTime;
			else
			{
				m_time = 0;
				m_effectIcon.spriteName = m_index.ToString();
				m_index++;
				if (m_index > m_num) m_index = 1;
			}
		}
	}
}
