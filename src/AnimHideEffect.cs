/*
 * Shows or hides parenObj from an int flag, and reactivates it whenever this component is
 * disabled.
 */
using UnityEngine;

public class AnimHideEffect : MonoBehaviour {

    //碰撞检测生成的特效
    public GameObject parenObj;

    //攻击时特效与人物的显示与隐藏
    //flag 标志隐藏 、显示
    public void SetDeathActiveAction(int flag)
    {
        // Zero hides; any other value shows.
        bool showOrDis = flag == 0 ? false : true;
        if (null != parenObj)
        {
            parenObj.SetActive(showOrDis);
        }
    }

    void OnDisable()
    {
        if (null != parenObj)
        {
            parenObj.SetActive(true);
        }
    }

}   
