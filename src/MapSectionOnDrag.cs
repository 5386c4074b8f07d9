/*
 * Scrolls a map object horizontally while dragged and lets it glide after release, with a speed
 * that eases toward zero each frame. Dragging is ignored while a guide is open, and every move is
 * clamped by CheckBoard to the range given in SetInfo.
 */
using UnityEngine;

public class MapSectionOnDrag : MapOnDrag
{
    private float m_XMin;
    private float m_XMax;
    public float speed;
    public bool m_dragX;
    void Update()
    {
        LerpMove();
    }
    void OnDrag(Vector2 vect)
    {
        if (GuideManager.instance.m_OpenGuide)
            return;
        DragAction(vect);
    }
    void OnPress(bool isPress)
    {
        PressAction(isPress);
    }

    public void SetInfo(Vector3 minpos, Vector3 maxpos)
    {
        m_XMin = minpos.x;
        m_XMax = maxpos.x;
    }

    public override void LerpMove()
    {
        if (m_slider)
        {
            // Each frame the glide speed moves 5·deltaTime of the way to zero, about 8% per frame
            // at 60 fps.
            m_lastXSpeed = Mathf.Lerp(m_lastXSpeed, 0, Time.deltaTime * 5);
            mapObj.transform.localPosition += new Vector3(m_lastXSpeed * Time.deltaTime * speed, 0, 0);
            CheckBoard();
        }
    }

    public override void DragAction(Vector2 vect)
    {
        // With m_dragX the negated vertical drag component drives the x movement; otherwise the
        // horizontal one does.
        if (m_dragX)
            mapObj.transform.localPosition += new Vector3(-vect.y, 0, 0) * Time.deltaTime * speed;
        else
            mapObj.transform.localPosition += new Vector3(vect.x, 0, 0) * Time.deltaTime * speed;
        CheckBoard();
        if (m_dragX)
            m_lastXSpeed = -vect.y;
        else
            m_lastXSpeed = vect.x;
    }

    public override void PressAction(bool isPress)
    {
        if (!isPress)
        {
            m_slider = true;
        }
        else
        {
            m_slider = false;
        }
    }

    /// <summary>
    /// m_XMin acts as the upper limit and m_XMax as the lower: with 90 and 2, x 95 snaps to 90 and
    /// x -5 to 2, and either clamp stops the glide.
    /// </summary>
    public override void CheckBoard()
    {
        if(mapObj.transform.localPosition.x > m_XMin)
        {
            mapObj.transform.localPosition = new Vector3(m_XMin, mapObj.transform.localPosition.y, mapObj.transform.localPosition.z);
            m_slider = false;
        }
        if (mapObj.transform.localPosition.x < m_XMax)
        {
            mapObj.transform.localPosition = new Vector3(m_XMax, mapObj.transform.localPosition.y, mapObj.transform.localPosition.z);
            m_slider = false;
        }
    }
}
