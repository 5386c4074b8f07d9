/*
 * Grows a target object's scale toward a given size for a set time, then shrinks it back to 1 and
 * returns this object to the pool. SetInfo registers SetModelBigSize with MyBattleTool, and on
 * timeout it swaps in SetModelSmallSize; both ease with Lerp, using a speed that changes by 0.5 on
 * each call.
 */
using UnityEngine;

public class ModelChangeSize : MonoBehaviour {

    private Vector3 maxVect3 = new Vector3(1.5f, 1.5f, 1.5f);
    private Vector3 m_OriginalVect3 = new Vector3(1, 1, 1);

	private AttackTarget mAttackTarget;
	private float speed = 2;
	private float recordTimer = 0.0f;
	private float m_CurrentTime = 0.0f;
    private GameObject m_GetObj;
    private float m_BigValue;

    public void SetInfo(GameObject obj, float timer, float bigValue)
    {
        if (null != obj)
        {
            m_BigValue = bigValue;
            m_GetObj = obj;
            recordTimer = timer;
            m_CurrentTime = 0.0f;
            // Growth starts from a scale of 1, not from the object's current scale.
            m_OriginalVect3 = new Vector3(1, 1, 1);
            maxVect3 = new Vector3(m_BigValue, m_BigValue, m_BigValue);
            MyBattleTool.AddInGameDelegate(SetModelBigSize);
        }
    }

	private void SetModelBigSize()
	{
        m_CurrentTime += Time.deltaTime;
		if(m_CurrentTime<recordTimer)
		{
            if (null != m_GetObj)
            {
                // Starting from 2, speed climbs to 2.5 and then 3 and stays there; in the shrink
                // phase it drops by 0.5 per call down to 1.
                if (speed < 3)
                {
                    speed += 0.5f;
                }
                // At a deltaTime of 0.02 and a speed of 2.5, t is 0.05, so a scale of 1 moves to
                // 1.025 on its way to a target of 1.5.
                m_OriginalVect3 = Vector3.Lerp(m_OriginalVect3, maxVect3, Time.deltaTime * speed);
                m_GetObj.transform.localScale = m_OriginalVect3;
            }
            else
            {
                // A destroyed target ends the effect at once.
                MyBattleTool.RemoveGameDelegate(SetModelBigSize);
                PoolManager.instrance.RecycleResource(this.gameObject, false);
            }
		}
		else
		{
            MyBattleTool.RemoveGameDelegate(SetModelBigSize);
            m_OriginalVect3 = new Vector3(m_BigValue, m_BigValue, m_BigValue);
            maxVect3 = new Vector3(1, 1, 1);
			MyBattleTool.AddInGameDelegate(SetModelSmallSize);
		}
	}



    private void SetModelSmallSize()
    {
        // Only x is checked, so when bigValue is at or below 1.01 the shrink ends on its first
        // call.
        if (m_OriginalVect3.x > maxVect3.x + 0.01f)
        {
            if (null != m_GetObj)
            {
                if (speed > 1)
                {
                    speed -= 0.5f;
                }

                m_OriginalVect3 = Vector3.Lerp(m_OriginalVect3, maxVect3, Time.deltaTime * speed);
                m_GetObj.transform.localScale = m_OriginalVect3;
            }
            else
            {
                MyBattleTool.RemoveGameDelegate(SetModelSmallSize);
                PoolManager.instrance.RecycleResource(this.gameObject, false);
            }
        }
        else
        {
            if (null != m_GetObj)
            {
                m_GetObj.transform.localScale = new Vector3(1, 1, 1);
            }
            MyBattleTool.RemoveGameDelegate(SetModelSmallSize);
            PoolManager.instrance.RecycleResource(this.gameObject, false);
        }
    }
}
