/*
 * Builds the reward row for one score tier. Gold, diamond and item rewards become entries shown
 * through LadderRewardItem views fetched from the pool and kept for reuse, and the score label is
 * set from the given score string. This component does not return views to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

//积分奖励
public class CampIntegralAwardItem : MonoBehaviour
{
    UILabel mScore;
    UILabel m_Num;
    UISprite m_Icon;
    UITable m_Talb;
    List<ArenRewardItem> listAwardList = new List<ArenRewardItem>();
    List<LadderRewardItem> m_awardItemList = new List<LadderRewardItem>();
    void Awake()
    {
        mScore = transform.FindChild("Score").GetComponent<UILabel>();
        m_Talb = transform.FindChild("IconList").GetComponent<UITable>();
    }

    public void InitAwardData(List<int> listGD, List<List<int>> itemList, string score, bool flag = false)
    {
        listAwardList.Clear();
        // Only listGD[0] as gold and listGD[1] as diamond are read, and each is skipped when 0.
        for (int x = 0; x < listGD.Count; x++)
        {
            if (x == 0)
            {
                if (listGD[x] != 0)
                {
                    ArenRewardItem itemInfo = new ArenRewardItem();
                    itemInfo.type = RewardType.Gold;
                    itemInfo.id = 10000;
                    itemInfo.itemNum = listGD[x];
                    itemInfo.strName = "common_gold2";
                    listAwardList.Add(itemInfo);
                    itemInfo = null;
                }
            }
            else if (x == 1)
            {
                if (listGD[x] != 0)
                {

                    ArenRewardItem itemInfo = new ArenRewardItem();
                    itemInfo.type = RewardType.Diamond;
                    itemInfo.itemNum = listGD[x];
                    itemInfo.id = 20000;
                    itemInfo.strName = "common_diamond2";
                    listAwardList.Add(itemInfo);
                    itemInfo = null;
                }
            }
        }

        // Each inner list supplies [item id, count], with the icon taken from that item's
        // template.
        for (int j = 0; j < itemList.Count; j++)
        {
            ArenRewardItem itemInfo = new ArenRewardItem();
            itemInfo.type = RewardType.Item;
            itemInfo.id = itemList[j][0];
            itemInfo.itemNum = itemList[j][1];
            itemInfo.strName = XMLManager.GetBaseItemSDTplt(itemList[j][0]).pic_id;
            listAwardList.Add(itemInfo);
            itemInfo = null;
        }
        // Hides every existing view, reuses as many as needed and fetches only the shortfall. For
        // example, with 4 views and 2 rewards, views 0 and 1 are refilled and views 2 and 3 stay
        // hidden.
        for (int j = 0; j < m_awardItemList.Count; j++)
        {
            m_awardItemList[j].gameObject.SetActive(false);
        }
        for (int i = 0; i < listAwardList.Count; i++)
        {
            if (i < m_awardItemList.Count)
            {
                m_awardItemList[i].gameObject.SetActive(true);
                m_awardItemList[i].InitData(listAwardList[i]);
            }
            else
            {
                LadderRewardItem itemInfo = PoolManager.instrance.GetResource("UI_CampRewardItem", m_Talb.transform).GetComponent<LadderRewardItem>();
                itemInfo.InitData(listAwardList[i]);
                m_awardItemList.Add(itemInfo);
                itemInfo = null;
            }
        }
        // With flag false the score is inserted into template 1611; with flag true it is shown as
        // given.
        if (!flag)
        {
            mScore.text = string.Format(XMLManager.GetContentDSTplt(1611), score);
        }
        else
        {
            mScore.text = score;
        }
        m_Talb.repositionNow = true;
    }
}
