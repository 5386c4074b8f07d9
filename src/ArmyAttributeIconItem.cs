/*
 * A clickable army entry in a list: Awake caches the child widgets and hooks the background click,
 * SetData fills the icon and name from the army template and tints the icon black when inactive,
 * and a click raises the show-army event with the stored id and this item's object.
 */
using UnityEngine;

public class ArmyAttributeIconItem : MonoBehaviour {
    int m_id;
    UISprite m_icon;
    GameObject m_selectIcon;
    bool m_isSelect;
    UILabel m_nameLab;
    public bool m_isActive;

    public bool IsSelect
    {
        get { return m_isSelect; }
        // Keeps the flag and the Select child's visibility in step, so Awake must have found that
        // child before this is set.
        set
        {
            m_isSelect = value;
            m_selectIcon.SetActive(m_isSelect);
        }
    }

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_selectIcon = transform.FindChild("Select").gameObject;
        m_nameLab = transform.FindChild("Name").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Bg").gameObject).onClick = ChangeArmyAttr;
    }

    public void SetData(int id, bool active)
    {
        m_id = id;
        m_isActive = active;
        if (active)
            m_icon.color = Color.white;
        else
            m_icon.color = Color.black;

        T_base_army_Template army = XMLManager.GetArmyTplt(m_id);
        m_icon.spriteName = army.head_pic;
        m_nameLab.text = army.name;
    }

    void ChangeArmyAttr(GameObject obj)
    {
        NotifyManager.RaiseEventHandle(System.Enum.GetName(typeof(FunctionAction), FunctionAction.Action_ShowArmy), m_id, gameObject);
    }
}
