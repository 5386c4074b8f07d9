/*
 * Scrolls this renderer's main texture sideways while HallModelView's turn flags are set. The left
 * flag adds m_Speed per second to the x offset and the right flag subtracts it.
 */
using UnityEngine;

public class BgUVController : MonoBehaviour
{
    public float m_Speed;
    Vector2 m_Offset;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (HallModelView.instrance.m_TurnLef)
        {
            MoveUVAnim(m_Speed);
        }
        if (HallModelView.instrance.m_TurnRiight)
        {
            MoveUVAnim(-m_Speed);
        }
	}

    void MoveUVAnim(float speed)
    {
        m_Offset.x += speed * Time.deltaTime;

        if (1f <= m_Offset.x)
        {
            m_Offset.x = 0f;
        }

        renderer.material.mainTextureOffset = m_Offset;
    }
}
