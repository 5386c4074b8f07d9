/*
 * Plays a sprite-sheet animation on the renderer's main texture. It scales the texture to one cell
 * and steps its offset through XCount by YCount cells at FrameRate frames per second, either
 * looping or once per enable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UVScrollerTimes :MonoBehaviour
{
	public int XCount = 2;
	public int YCount = 2;
	public int FrameRate = 10;

    private float m_secPerFrame;
	private List<Vector2> m_offsetList;
	private int m_index=0;
    public bool isLoop=false;


    void Awake(){
		m_secPerFrame = 1.0f/FrameRate;

        renderer.material.SetTextureScale("_MainTex", new Vector2(1.0f/XCount,1.0f/YCount));
		
		//将动画的UV坐标保存到链表中
		m_offsetList = new List<Vector2>();
		for(int j=0;j<YCount;j++)
		{
			for (int i = 0; i < XCount; i++)
			{
				// Cells are stored row by row from the top; with 2 by 2 the offsets are (0,0.5),
				// (0.5,0.5), (0,0), (0.5,0).
				m_offsetList.Add(new Vector2(i*1.0f/XCount, (YCount-1-j)*1.0f/YCount));
			}
		}
	}
    void OnEnable()
	{
        if (isLoop)
            InvokeRepeating("UVMove", 0, m_secPerFrame);
        else
            StartCoroutine(UVMoveOnce());
    }

    void OnDisable()
    {
        CancelInvoke("UVMove");
    }
    /// <summary>
    /// 控制循环类的特效的uv变化
    /// </summary>
    void UVMove()
    {
        if (m_index < m_offsetList.Count)
        {
            renderer.material.SetTextureOffset("_MainTex",m_offsetList[m_index]);
        }
		m_index++;
		// The index wraps to 0 after the last cell so the loop restarts.
		if (m_index> m_offsetList.Count-1)
		{
			m_index = 0;
		}
	}

    /// <summary>
    /// 播放一次的
    /// </summary>
    /// <returns></returns>
    IEnumerator UVMoveOnce()
    {
        int i = 0;
        while (i < m_offsetList.Count)
        {
            renderer.material.SetTextureOffset("_MainTex", m_offsetList[i]);
            yield return new WaitForSeconds(m_secPerFrame);

            i++;
        }
    }
}
