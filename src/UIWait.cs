/*
 * Watchdog for the wait indicator. Once it has stayed enabled for more than 30 seconds of scaled
 * time, it marks the game to go back to login, replaces the heartbeat tip with a one-button tip,
 * and recycles the shared wait object.
 */
using UnityEngine;

public class UIWait : MonoBehaviour
{
    private float waitTime;
    private GameObject tipOneBtnObj; //红色确认UI

    void OnEnable()
    {
        waitTime = 0;
    }

    void Update()
    {
        waitTime += Time.deltaTime;
        if (waitTime > 30f)
        {
            waitTime = 0;
            Debug.Log("抱歉，出错了。请重新登录，同步数据！");

            // The tip is spawned only while needToBackLogin is still unset, but the wait object is
            // recycled on every timeout.
            if (!GameManager.needToBackLogin)
            {
                GameManager.instrance.isWaitReceive = false;
                GameManager.needToBackLogin = true;

                if (null != GameManager.HeartBeatTip)
                {
                    PoolManager.instrance.RecycleResource(GameManager.HeartBeatTip, true);
                    GameManager.HeartBeatTip = null;
                }
                PoolManager.instrance.GetResource("UI_TipOneBtn", GuideManager.instance.transform, LayerMask.NameToLayer("BlurTip"));
            }

            if (null != GameManager.instrance.m_waitObj)
            {
                PoolManager.instrance.RecycleResource(GameManager.instrance.m_waitObj, true);
                GameManager.instrance.m_waitObj = null;
            }

        }

    }
}
