using UnityEngine;

/// <summary>
/// The item an army break needs: its icon and "owned/needed" for the given break level.
/// </summary>
public class ArmyBreakItem : MonoBehaviour
{
    private UISprite m_icon;
    private UILabel m_numLab;

    void Awake()
    {
        m_icon = transform.FindChild("Icon").GetComponent<UISprite>();
        m_numLab = transform.FindChild("Num").GetComponent<UILabel>();
    }

    public void SetData(int army_id, int break_lv)
    {
        int item_id = XMLManager.GetArmyTplt(army_id).need_item;
        int need = XMLManager.GetBaseArmyBreakDSTplt(break_lv).need_item_num;
        int have = GameManager.instrance.GetItemNum(item_id);
        m_icon.spriteName = XMLManager.GetBaseItemSDTplt(item_id).pic_id;
        m_numLab.text = have + "/" + need;
        m_numLab.color = have >= need ? Color.white : Color.red;
    }
}
