/*
 * Fills one row of the seven-day reward table: a level-range label, an alternating background, and
 * two pooled reward icons for the row's diamond and gold amounts.
 */
using UnityEngine;

public class GameNoticeSevenAward : MonoBehaviour
{

    private UILabel mAccountLevel;
    private UITable m_Table;
    private UnityEngine.GameObject obj;
    private UISprite mbg;
    void Awake()
    {
        mAccountLevel = transform.FindChild("AccountLevel").GetComponent<UILabel>();
        m_Table = transform.FindChild("Table").GetComponent<UITable>();
        mbg = transform.FindChild("Bg").GetComponent<UISprite>();
    }

    public void SetData(T_base_activity_level_Template temp,int Index)
    {
        mAccountLevel.text = string.Format(XMLManager.GetContentDSTplt(1413), temp.start_level, temp.end_level);
        // Even rows use the plain background and odd rows the variant with a 2 suffix; index 3
        // gives common_black_bg2.
        mbg.spriteName = "common_black_bg" + ((Index % 2) == 0 ? "" : "2");
        // Each call adds two new icons without clearing older ones; GameNotice calls it once per
        // row, and only on its first build.
        obj = PoolManager.instrance.GetResource("UI_SevenAwardItem", m_Table.transform, LayerMask.NameToLayer("UI"));
        ArenRewardItem diamondItem = UIManager.instance.GetRewardItem(20000, temp.diamond_reward, RewardType.Diamond);
        obj.GetComponent<LadderRewardItem>().InitData(diamondItem);
        obj = PoolManager.instrance.GetResource("UI_SevenAwardItem", m_Table.transform, LayerMask.NameToLayer("UI"));
        ArenRewardItem moneyItem = UIManager.instance.GetRewardItem(10000, temp.money_reward, RewardType.Gold);
        obj.GetComponent<LadderRewardItem>().InitData(moneyItem);
        m_Table.repositionNow = true;
    }

}
