using System;
using UnityEngine;

/// <summary>
/// Head button of one hero in the hero detail list. Heroes not yet owned are drawn dark; a tap
/// shows that hero (Action_ShowHero).
/// </summary>
public class HeroIconButton : MonoBehaviour
{
    public int m_heroId;
    private UISprite m_icon;
    private GameObject m_inLine;
    private GameObject m_choose;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_inLine = transform.FindChild("InLine").gameObject;
        m_choose = transform.FindChild("Choose").gameObject;
        UIEventListener.Get(gameObject).onClick = DoChoose;
    }

    public void Init(int hero_id, bool active, bool in_line)
    {
        m_heroId = hero_id;
        m_icon.spriteName = XMLManager.GetHeroTplt(hero_id).head_pic;
        m_icon.color = active ? Color.white : Color.black;
        m_inLine.SetActive(in_line);
        m_choose.SetActive(false);
    }

    public void ChooseSwitch(bool choose)
    {
        m_choose.SetActive(choose);
    }

    private void DoChoose(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowHero), m_heroId);
    }
}
