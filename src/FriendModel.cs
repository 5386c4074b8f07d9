/*
 * Splits GameManager.friendList into pages of num entries stored in dic, keyed by page index from
 * 0. Any previous contents of dic are cleared first.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendModel : Model
{
    public void Init(ref Dictionary<int, List<FriendInfo>> dic, int num)
    {
        dic.Clear();
        for (int i = 0, listCount = GameManager.friendList.Count; i < listCount; ++i)
        {
            // For example, num 6 with 14 friends gives pages 0 and 1 with 6 entries each and page
            // 2 with 2. num must be above zero when the list has entries, and an empty list leaves
            // dic empty.
            int dicIndex = i / num;

            if (i % num == 0)
            {
                List<FriendInfo> tempList = new List<FriendInfo>();
                tempList.Add(GameManager.friendList[i]);
                dic.Add(dicIndex, tempList);
            }
            else
            {
                dic[dicIndex].Add(GameManager.friendList[i]);
            }
        }
    }

    
}
