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
    public int gold = 100000, diamond = 1000, energy = 100, level = 16, skillPoint = 10, vipLv, gangId;
    public string gangName;
    // hero: uId, heroId, inLine (1..2 in the line-up), level, star
    public List<int[]> heroes = new List<int[]> { new[] { 1, 10001, 1, 1, 1 }, new[] { 2, 10002, 2, 1, 1 }, new[] { 3, 10003, 0, 1, 1 } };
    // army: uId, armyId, inLine
    public List<int[]> armies = new List<int[]> { new[] { 1, 20001, 1 } };
    // bag: uId -> { item id, count [, item type (page type, 1 by default)] }
    public SortedDictionary<int, int[]> bag = new SortedDictionary<int, int[]> { { 1, new[] { 1, 5 } }, { 2, new[] { 40001, 10 } }, { 3, new[] { 40050, 5, 4 } }, { 4, new[] { 40060, 5, 4 } }, { 5, new[] { 40051, 3, 2 } } };
    // equipment: uId, equip id, worn position (hero site, -1 = in the bag), strengthen level
    public List<int[]> equips = new List<int[]> { new[] { 1, 50001, -1, 0 }, new[] { 2, 1, -1, 0 } };
    // purchases left today: gold exchanges, energy refills
    public int exchangeGoldTimes = 10, buyEnergyTimes = 5;
    public List<Mail> mails = new List<Mail> { new Mail { id = 1, itemId = "1", itemNum = "1", itemType = "1" },
        new Mail { id = 2, itemId = "", itemNum = "", itemType = "" } };
    // friend records: record id, the other player's id, kind (1 friend, 2 asks me, 3 I asked)
    public List<int[]> friends = new List<int[]> { new[] { 1, 20001, 2 } };
    // stage 105 cleared: the hall shows its lottery button from then on
    public int[] instances = { 101, 102, 103, 104, 105 };
    // tasks: t_base_task id, task type (1002: a main task, done at level 1)
    public List<int[]> tasks = new List<int[]> { new[] { 1002, 2 } };
    public bool signed;
    // cleared stages: instance id -> star bits (the stage shows state 2)
    public Dictionary<int, int> stars = new Dictionary<int, int> { { 105, 1 } };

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
