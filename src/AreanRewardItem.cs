/*
 * Shows one arena reward entry. Score rewards appear as a text label, and other reward types
 * appear as an icon with an "x count" caption.
 */
using UnityEngine;

public class AreanRewardItem : ItemBase
{
    //奖励个数
    private UILabel m_RewarkDesc;
    private UILabel m_attribute;

    /// <summary>
    /// DoAwake from ItemBase runs before this class looks up its own labels.
    /// </summary>
    void Awake()
    {
        DoAwake();
        m_RewarkDesc = transform.FindChild("RewarkDesc").GetComponent<UILabel>();
        m_attribute = transform.FindChild("Attr").GetComponent<UILabel>();
    }

    public void InitData(ArenRewardItem rewardItem)
    {
        m_showId = rewardItem.id;
        SetShowNum(rewardItem.itemNum);

        // Score rewards hide the icon and show a localized line followed by the amount. The amount
        // is wrapped in NGUI's [RRGGBB] colour markup.
        if (rewardItem.type == RewardType.Score)
        {
            m_icon.enabled = false;
            m_RewarkDesc.enabled = false;
            m_attribute.enabled = true;
            m_attribute.text = XMLManager.GetContentDSTplt(1359) + "\n[0194FE]" + rewardItem.itemNum;
        }
        else
        {
            m_attribute.enabled = false;
            m_icon.enabled = true;
            m_RewarkDesc.enabled = true;
            UIManager.instance.SetRewardIcon(rewardItem, ref m_icon);
            m_RewarkDesc.text = "x" + rewardItem.itemNum;
        }
    }

    /// <summary>
    /// The icon gets at most two UIDragScrollView components added here. When two already exist,
    /// the second one is pointed at the new scroll view instead of adding another.
    /// </summary>
    public void AddSecondDrag(UIScrollView scroll_view)
    {
        if (m_icon.GetComponents<UIDragScrollView>().Length < 2)
        {
            UIDragScrollView second_drag = m_icon.gameObject.AddComponent<UIDragScrollView>();
            second_drag.scrollView = scroll_view;
        }
        else
        {
            m_icon.GetComponents<UIDragScrollView>()[1].scrollView = scroll_view;
        }
    }
}
