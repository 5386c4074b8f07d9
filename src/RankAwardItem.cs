/*
 * Shows one reward entry: Awake runs the base setup and finds the count label, and SetInfo stores
 * the id, sets the icon and writes the count.
 */
using UnityEngine;

public class RankAwardItem : ItemBase
{

    private UISprite m_iconKuang;
    private UILabel m_numLbl;

    void Awake()
    {
        this.DoAwake();
        m_iconKuang = transform.FindChild("Icon/kuang").GetComponent<UISprite>();
        m_numLbl = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void SetInfo(ArenRewardItem item)
    {
        m_showId = item.id;
        UIManager.instance.SetRewardIcon(item,ref m_icon);
        m_numLbl.text = item.itemNum.ToString();
    }
}
