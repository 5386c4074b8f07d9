/*
 * Shows one bag material in a hero level-up list. Init fills the icon, quality frame and count
 * from a bag entry and its item template. Clicking the icon marks the entry selected and raises
 * the use-item event with this component as its argument, so a listener can consume it.
 */
using System;
using UnityEngine;

public class HeroLevelUpItem : ItemBase
{
    private GameObject m_Select;
    private UILabel m_numLab;
    private UISprite m_quality;
    private Boolean m_isPress = false;
    private Boolean m_isMaxLevel = false; //道具栏中的材料是否已是最大级
    [HideInInspector]
    public int uid;
    [HideInInspector]
    public int num;
    [HideInInspector]
    public int id;
    private bool isSelect=false;
    /// <summary>
    /// Setting the flag also shows or hides the Select child, so assign through this property
    /// rather than the field.
    /// </summary>
    public  bool IsSelect
    {
        get
        {
            return isSelect;
        }
        set
        {
            isSelect = value;
            m_Select.SetActive(isSelect);
        }
    }
    private void Awake()
    {
        DoAwake();
        // Base setup runs first, then m_icon is taken from the Icon child, and the other lookups
        // hang under it.
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_numLab = m_icon.transform.FindChild("Num").GetComponent<UILabel>();
        m_quality = m_icon.transform.FindChild("Quality").GetComponent<UISprite>();
        m_Select = transform.FindChild("Select").gameObject;
        IsSelect = false;
        UIEventListener.Get(m_icon.gameObject).onClick = Use;
        
    }
    public void Init(BagItemInfo info)
    {
        uid = info.uId;
        num = info.num;
        m_showId = id = info.id;
        m_numLab.text = info.num.ToString();
        m_quality.spriteName = "quality"+XMLManager.GetBaseItemSDTplt(info.id).quality;
        m_icon.spriteName =  XMLManager.GetBaseItemSDTplt(info.id).pic_id;
        // A selected entry keeps its marker when refilled; only unselected ones are forced hidden.
        if (!isSelect)
        {
            m_Select.SetActive(false);
        }
    }



    private void Use(GameObject obj)
    {
        IsSelect = true;
        NotifyManager.RaiseEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_UseUpdateItem), this);
    }
}
