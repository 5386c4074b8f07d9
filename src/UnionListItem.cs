/*
 * One row of the union list, filled by SetInfo with the union's name, leader, hall, boss and shop
 * levels, and member count.
 */
using UnityEngine;

public class UnionListItem : MonoBehaviour
{
    UISprite m_bg;
    UILabel m_unionName, m_playerName, m_hallLv, m_bossLv, m_shopLv, m_member;

    void Awake()
    {
        m_bg = GetComponent<UISprite>();
        m_unionName = transform.FindChild("UnionName").GetComponent<UILabel>();
        m_playerName = transform.FindChild("PlayerName").GetComponent<UILabel>();
        m_hallLv = transform.FindChild("HallLv").GetComponent<UILabel>();
        m_bossLv = transform.FindChild("BossLv").GetComponent<UILabel>();
        m_shopLv = transform.FindChild("ShopLv").GetComponent<UILabel>();
        m_member = transform.FindChild("MemberNum").GetComponent<UILabel>();
    }

    /// <summary>
    /// 设置公会信息
    /// </summary>
    /// <param name="index"></param>
    /// <param name="info"></param>
    public void SetInfo(int index, selvavel.proto.message.GangSimpleInfoMsg info)
    {
        // Rows alternate backgrounds by index: even indexes use common_black_bg2 and odd ones use
        // common_black_bg.
        m_bg.spriteName = index % 2 == 0 ? "common_black_bg2" : "common_black_bg";
        m_unionName.text = info.gangName;
        m_playerName.text = info.presidentName;
        m_hallLv.text = info.level.ToString();
        m_bossLv.text = info.bossLevel.ToString();
        m_shopLv.text = info.shopLevel.ToString();
        m_member.text = info.menberNum.ToString();
    }
}
