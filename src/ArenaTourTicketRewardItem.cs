/*
 * Fills one ticket reward row from a bet template. It sets the rank label and builds a list of
 * gold, magic stone and item rewards. It then spawns one AreanRewardItem under the row's table for
 * each reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaTourTicketRewardItem : MonoBehaviour
{
    public void SetInfo(T_base_bet_Template temp)
    {
        UILabel mRank = transform.FindChild("ranking").GetComponent<UILabel>();
        UITable mReward = transform.FindChild("Table").GetComponent<UITable>();

        int tmpType = 0;

        // Bet ids 1 to 4 each map to a fixed number that is passed to ComTool.SetLabel. Any other
        // id keeps 0.
        if (temp.id == 1)
        {
            tmpType = 1177;
        }
        else if (temp.id == 2)
        {
            tmpType = 1178;
        }
        else if (temp.id == 3)
        {
            tmpType = 1179;
        }
        else if (temp.id == 4)
        {
            tmpType = 1180;
        }

        if (mRank != null)
        {
            ComTool.SetLabel(mRank, tmpType);
        }

        List<ArenRewardItem> rewardItemList = new List<ArenRewardItem>();
        // Gold and magic stone are added only when their amount is nonzero. They use fixed reward
        // ids and sprite names.
        if (temp.success_money != 0)
        {
            ArenRewardItem reward1 = new ArenRewardItem();
            reward1.type = RewardType.Gold;
            reward1.id = 10000;
            reward1.strName = "common_gold2";
            reward1.itemNum = temp.success_money;
            rewardItemList.Add(reward1);
        }

        if (temp.success_equip != 0)
        {
            ArenRewardItem reward2 = new ArenRewardItem();
            reward2.type = RewardType.MagicStone;
            reward2.id = 40000;
            reward2.strName = "common_moshi";
            reward2.itemNum = temp.success_equip;
            rewardItemList.Add(reward2);
        }

        // Each success_item entry is read as [item id, count]. The list is skipped if its first id
        // is not positive, and ids without an item template are skipped one by one.
        if (temp.success_item.Count > 0)
        {
            if (temp.success_item[0][0] > 0)
            {
                for (int i = 0; i < temp.success_item.Count; i++)
                {
                    int itemId = temp.success_item[i][0];

                    if (XMLManager.baseItemDS.HasTemplate(itemId))
                    {
                        T_base_item_Template baseitem = XMLManager.GetBaseItemSDTplt(itemId);

                        ArenRewardItem reward3 = new ArenRewardItem();
                        reward3.type = RewardType.Item;
                        reward3.id = baseitem.id;
                        reward3.strName = baseitem.pic_id;
                        reward3.itemNum = temp.success_item[i][1];
                        rewardItemList.Add(reward3);
                    }
                }
            }
        }

        // The order of the spawned rows follows the list: gold first, then magic stone, then
        // items.
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            var tmp = PoolManager.instrance.GetResource("UI_ArenRewardItem", mReward.transform, LayerMask.NameToLayer("UI"));
            tmp.GetComponent<AreanRewardItem>().InitData(rewardItemList[i]);
        }

        // The table is repositioned on its next update, after all the rows have been added.
        mReward.repositionNow = true;
    }
}
