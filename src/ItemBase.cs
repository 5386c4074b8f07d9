using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the icon cells (rewards, shop goods, materials): the icon sprite, the id it shows and
/// its count. Holding the icon for 0.15 s opens the item tip, releasing or dragging off hides it;
/// m_isLongPress tells a click handler that the press was a long one.
/// </summary>
public class ItemBase : MonoBehaviour
{
    [HideInInspector]
    public UISprite m_icon;
    [HideInInspector]
    public int m_showId;
    [HideInInspector]
    public int m_num;
    [HideInInspector]
    public bool m_isLongPress;

    /// <summary>
    /// Finds the "Icon" child and hooks its press and drag-out to the tip.
    /// </summary>
    public virtual void DoAwake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        UIEventListener.Get(m_icon.gameObject).onPress = ShowMsgTips;
        UIEventListener.Get(m_icon.gameObject).onDragOut = DoHideSkillMsg;
    }

    /// <summary>
    /// The count the tip shows.
    /// </summary>
    public void SetShowNum(int num)
    {
        m_num = num;
    }

    public void ShowMsgTips(GameObject go, bool ispress)
    {
        if (ispress)
        {
            m_isLongPress = false;
            StartCoroutine("CheckLongPress");
        }
        else
        {
            StopCoroutine("CheckLongPress");
            GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
        }
    }

    protected IEnumerator CheckLongPress()
    {
        yield return new WaitForSeconds(0.15f);
        m_isLongPress = true;
        UIManager.instance.ShowMsgTips(m_showId, false, 0, false, 0, string.Empty, 1, m_num, false);
    }

    public void DoHideSkillMsg(GameObject go)
    {
        StopCoroutine("CheckLongPress");
        GameManager.instrance.HideTip(ref UIManager.msgTipsObj);
    }
}
