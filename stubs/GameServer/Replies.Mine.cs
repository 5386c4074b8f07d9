// Stand-in game server: the gold mine (its mines, extending the capture time), the ladder screen, gems, the hero collection.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterMine()
    {
        // gold mine: the player holds mine "1_1" (t_base_mine_output 1) of two; the goblin in its state (1: to search)
        On(8400, null, (s, q, o) => Add(o, 3300, "ResMineShow", MineShow(s.player)));
        // extending the capture time costs addCaptureTime[0] diamonds (t_base_config: 1) and adds addCaptureTime[1] seconds (1), once
        On(8402, "ReqIncreaseMineTime", (s, q, o) =>
        {
            Pay(s, o, 1);
            s.player.mineAddTime += 1;
            Add(o, 3303, "ResSilverMineResult", "result", 1);
        });

        // ladder: the player's place, points and defence (the line-up), the other players as challengers;
        // its rank list (6550) is the arena's rank reply
        On(6509, null, (s, q, o) =>
        {
            List<int> heroes = new List<int> { 0, 0, 0 }, armies = new List<int> { 0, 0, 0 };
            foreach (int[] h in s.player.heroes)
                if (h[2] > 0 && h[2] <= 3)
                    heroes[h[2] - 1] = h[1];
            foreach (int[] a in s.player.armies)
                if (a[2] > 0 && a[2] <= 3)
                    armies[a[2] - 1] = a[1];
            List<object[]> targets = new List<object[]>();
            foreach (object[] x in Others)
                targets.Add(new object[] { "playerId", x[0], "playerName", x[1], "rank", x[2], "power", 100, "heroId", x[3] });
            Add(o, 1515, "resLadderInfoMsg", "settleTime", "1#22#0", "challengePoint", s.player.ladderPoint, "challengePointMax", 5, "challengeTargets", targets,
                "myRank", s.player.ladderRank, "myScore", s.player.ladderScore, "myPower", 100, "power", 100, "buyPointParam", "10#5", "heroids", heroes, "armyids", armies);
        });

        RegisterGems();

        // hero collection: activating an entry (t_base_hero_collection 1 top, 2 level, 3 star) costs its need_price (100 gold)
        On(6115, "ReqHeroCollectionActivityMsg", (s, q, o) =>
        {
            int id = Msg.Int(q, "heroCollectionId");
            if (id == 1)
                s.player.colBase = id;
            else if (id == 2)
                s.player.colLevel = id;
            else if (id == 3)
                s.player.colStar = id;
            else
            {
                Add(o, 1122, "ResHeroCollectionActivityMsg", "result", 0);
                return;
            }
            Gold(s, o, -100);
            Add(o, 1122, "ResHeroCollectionActivityMsg", "result", 1);
        });
    }

    static void RegisterGems()
    {
        // gems: the equipment's holes as sent (gem item ids, 0 = empty); a gem put in leaves the bag, one taken out comes back
        On(8700, "ReqInlayStoneMsg", (s, q, o) =>
        {
            int i = s.player.equips.FindIndex(x => x[0] == Msg.Int(q, "uId"));
            if (i < 0)
                return;
            int[] e = s.player.equips[i];
            if (e.Length < 7)
                Array.Resize(ref e, 7);
            s.player.equips[i] = e;
            List<int> ids = (List<int>)Msg.Get(q, "sIds");
            for (int h = 0; h < 3 && h < ids.Count; h++)
            {
                if (e[4 + h] == ids[h])
                    continue;
                if (e[4 + h] > 0)
                    s.player.AddItem(e[4 + h], 1);
                if (ids[h] > 0)
                    TakeOne(s.player, ids[h]);
                e[4 + h] = ids[h];
            }
            Add(o, 1400, "ResPlayerEquipListMsg", "info", new[] { Equip(e) });
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3600, "ResInlayStoneMsg");
        });
        // taking all gems off the equipment in the bag
        On(8701, null, (s, q, o) =>
        {
            List<object[]> changed = new List<object[]>();
            foreach (int[] e in s.player.equips)
                if (e.Length > 4 && e[2] < 0 && (e[4] > 0 || e[5] > 0 || e[6] > 0))
                {
                    for (int h = 4; h < 7; h++)
                        if (e[h] > 0)
                        {
                            s.player.AddItem(e[h], 1);
                            e[h] = 0;
                        }
                    changed.Add(Equip(e));
                }
            Add(o, 1400, "ResPlayerEquipListMsg", "info", changed);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(s.player));
            Add(o, 3601, "ResInlayStoneMsg");
        });
    }

    // one of an item from its first stack; a stack used up stays at count 0 for the next bag list (Bag) to send
    static void TakeOne(Player p, int id)
    {
        foreach (KeyValuePair<int, int[]> kv in p.bag)
            if (kv.Value[0] == id && kv.Value[1] > 0)
            {
                kv.Value[1]--;
                return;
            }
    }

    // the gems of an equipment (t_base_stone ids = item ids) with their holes
    static List<object[]> Stones(int[] e)
    {
        List<object[]> list = new List<object[]>();
        for (int h = 4; h < e.Length; h++)
            if (e[h] > 0)
                list.Add(new object[] { "id", e[h], "pos", h - 4 });
        return list;
    }

    static object[] MineShow(Player p)
    {
        int capture = 3600 + p.mineAddTime;
        return new object[]
        {
            "selfMineInfo", new object[] { "mineKey", "1", "mineId", 1, "playerId", p.userId, "overplusCaptureTime", 0 },
            "mineList", new[]
            {
                new object[] { "mineKey", "1_1", "mineId", 1, "playerId", p.userId, "playerName", p.name, "overplusCaptureTime", capture, "mineType", 1 },
                new object[] { "mineKey", "1_2", "mineId", 1, "mineType", 1 },
            },
            "mineInfo", new object[] { "mineName", "mine_name 1", "mineId", 1, "mineKey", "1_1", "overplusCaptureTime", capture, "addTime", p.mineAddTime, "gangName", "" },
            "goblinInfo", new object[] { "type", p.goblin, "searchInfo", new object[] { "searchLeftTime", 3600 }, "shopInfo", p.goblin == 3 ? GoblinShop(p) : null },
            "levelAlert", 1, "sysCurTime", (long)Player.Now(),
        };
    }
}
