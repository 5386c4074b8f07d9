/*
 * Sets up a target icon: it binds press and drag-out to the ItemBase tip handlers and shows the
 * given id and parsed count.
 */
using UnityEngine;

public class EquipSyntheticIcon : ItemBase {

    public void Init(int id,string num)
    {
        m_icon = transform.GetComponent<UISprite>();
        UIEventListener.Get(m_icon.gameObject).onPress = ShowMsgTips;
        UIEventListener.Get(m_icon.gameObject).onDragOut = DoHideSkillMsg;
        m_showId = id;
        SetShowNum(int.Parse(num));
    }
}
