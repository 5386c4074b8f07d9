/*
 * Shows one selectable instance type and, on click, raises the Action_ChooseInsType event with its
 * check-mark object and type id.
 */
using System;
using UnityEngine;

public class TeamRoomTypeItem : MonoBehaviour
{
 
    private UISprite m_bg;
    private UILabel m_typeName;
    private UISprite m_choose;

    private int m_typeId;


    private void Awake()
    {
      

    }

    /// <summary>
    /// The children are looked up here rather than in Awake, so Init must run before any click;
    /// calling it again replaces the handler instead of adding a second one.
    /// </summary>
    public void Init(T_base_team_map_type_Template info)
    {
        m_bg = transform.FindChild("Bg").GetComponent<UISprite>();
        m_typeName = transform.FindChild("Type").GetComponent<UILabel>();
        m_choose = transform.FindChild("Yes").GetComponent<UISprite>();

        UIEventListener.Get(m_bg.gameObject).onClick = chooseFun;

        m_typeName.text = info.type_name;

        m_typeId = info.type;
    }

    private void chooseFun(GameObject obj)
    {
        // The event name is the enum member's name string; listeners receive the "Yes" sprite's
        // GameObject and the type id stored in Init.
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ChooseInsType), m_choose.gameObject,m_typeId);
    }

  
}
