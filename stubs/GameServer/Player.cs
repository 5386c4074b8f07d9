// Stand-in game server: the small in-memory player the replies are built from.
using System;
using System.Collections.Generic;

public class Mail
{
    public int id;
    public string itemId, itemNum, itemType;
    public int state, received;
}

public class Player
{
    public int userId;
    public string name;
    public long createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    public int gold = 100000, diamond = 1000, energy = 100, level = 10, skillPoint = 10, vipLv, gangId;
    public string gangName;
    // hero: uId, heroId, inLine (1..2 in the line-up), level
    public List<int[]> heroes = new List<int[]> { new[] { 1, 10001, 1, 1 }, new[] { 2, 10002, 2, 1 } };
    // army: uId, armyId, inLine
    public List<int[]> armies = new List<int[]> { new[] { 1, 20001, 1 } };
    // bag: uId -> { item id, count }
    public SortedDictionary<int, int[]> bag = new SortedDictionary<int, int[]> { { 1, new[] { 1, 5 } }, { 2, new[] { 40001, 10 } } };
    // equipment: uId, equip id, worn position (0 = in the bag)
    public List<int[]> equips = new List<int[]> { new[] { 1, 50001, 0 } };
    public List<Mail> mails = new List<Mail> { new Mail { id = 1, itemId = "1", itemNum = "1", itemType = "1" } };
    public int[] instances = { 101, 102, 103 };

    public Player(int id, string name)
    {
        userId = id;
        this.name = name;
    }

    public static int Now()
    {
        return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public void AddItem(int id, int num)
    {
        foreach (KeyValuePair<int, int[]> kv in bag)
            if (kv.Value[0] == id)
            {
                kv.Value[1] += num;
                return;
            }
        int uId = 1;
        foreach (int k in bag.Keys)
            uId = Math.Max(uId, k + 1);
        bag[uId] = new[] { id, num };
    }
}
