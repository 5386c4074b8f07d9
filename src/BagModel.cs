using System.Collections.Generic;

/// <summary>
/// Data side of the bag screen.
/// </summary>
public class BagModel : Model
{
    private const int LINE_NUM = 5;     // cells per row of the bag grid

    /// <summary>
    /// Adds the items to the rows of five keyed from 1, after the rows already there (the "all" tab
    /// adds one page after another); the caller clears the rows when the tab is rebuilt.
    /// </summary>
    public void SortEuqipInfo(ref Dictionary<int, List<BagItemInfo>> line_dic, List<BagItemInfo> item_list)
    {
        for (int i = 0; i < item_list.Count; i++)
        {
            int line = line_dic.Count;
            if (0 == line || line_dic[line].Count >= LINE_NUM)
            {
                line++;
                line_dic.Add(line, new List<BagItemInfo>());
            }
            line_dic[line].Add(item_list[i]);
        }
    }
}
