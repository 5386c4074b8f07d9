/*
 * Horizontal drag with inertia for a map object. Dragging shifts mapObj along x by the drag delta
 * and keeps that delta as the speed. Releasing starts a slide that each Update slows toward zero
 * while still moving the map. CheckBoard clamps x to the range -1920 to 0 and ends the slide at
 * either bound.
 */
using UnityEngine;

public class MapOnDrag : MonoBehaviour
{
    //地图
    public GameObject mapObj;
	
	protected float m_lastXSpeed = 0;
	//滑动状态
	protected bool m_slider;
    void Update()
    {
        LerpMove();
    }

    void OnDrag(Vector2 vect)
    {
        DragAction(vect);
    }
    void OnPress(bool isPress)
    {        
        PressAction(isPress);
	}
	
	
	
	public virtual void LerpMove()
	{
        //滑动状态
        if (m_slider)
        {
            // With t = deltaTime*10 at 60fps, t is about 0.167, so a speed of 30 drops to 25 after
            // one frame. It never reaches exactly zero, so the slide goes on until a press or a
            // bound stops it.
            m_lastXSpeed = Mathf.Lerp(m_lastXSpeed, 0, Time.deltaTime * 10);
            mapObj.transform.localPosition += new Vector3(m_lastXSpeed, 0, 0);
            CheckBoard();
        }
	}
	
	public virtual void DragAction(Vector2 vect)
	{
		mapObj.transform.localPosition += new Vector3(vect.x, 0, 0);
        CheckBoard();
        m_lastXSpeed = vect.x;
	}
	
	
	
	public virtual void PressAction(bool isPress)
	{
		if (!isPress)
        {
            m_slider = true;
        }
        else m_slider = false;
	}

    /// <summary>
    /// 边界检测
    /// </summary>
    public virtual void CheckBoard()
    {
        if (mapObj.transform.localPosition.x > 0)
        {
            // This resets the whole position, y and z included, to zero.
            mapObj.transform.localPosition = Vector3.zero;
            m_slider = false;
        }
        if (mapObj.transform.localPosition.x < -1920)
        {
            mapObj.transform.localPosition = new Vector3(-1920, 0, 0);
            m_slider = false;
        }
    }
	
}
