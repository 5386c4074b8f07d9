// Stand-in game server: elite stages (sweep), abyss exploration, team dungeon.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterPve2()
    {
        // elite sweep: each stage asked for uses up its challenges and pays gold and an item
        On(6012, "ReqEliteInstanceSweepMsg", (s, q, o) =>
        {
            Player p = s.player;
            List<int> ids = (List<int>)Msg.Get(q, "instanceId");
            Gold(s, o, 200 * ids.Count);
            p.AddItem(40020, ids.Count);
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 1009, "ResSweepEliteMsg", "instanceId", ids,
                "rewardMsg", new[] { new object[] { "itemId", 10000, "num", 200 * ids.Count, "type", 1 }, new object[] { "itemId", 40020, "num", ids.Count, "type", 1 } });
        });

        // abyss: one floor of 7 cells (the player on the first, a monster next to it, a boss at the end); the heart and its level-up (10 abyss fire)
        On(9200, null, (s, q, o) =>
        {
            List<object[]> nodes = new List<object[]>();
            for (int i = 0; i < 7; i++)
                nodes.Add(new object[] { "id", i, "type", i == 6 ? 1 : i == 0 ? 0 : 2, "state", i == 0 ? 1 : 0 });
            Add(o, 4200, "ResExploreInfoMsg", "personSiteId", 0, "currMapId", 1, "nodes", nodes, "outSite", -1);
        });
        On(9207, null, (s, q, o) => Add(o, 4207, "ResExploreHeartInfoMsg", "heartId", s.player.heart, "mapMaxId", 101));
        On(9208, null, (s, q, o) =>
        {
            Player p = s.player;
            p.AddItem(284, -10);
            p.heart++;
            Add(o, 1301, "ResUdpateBagItemMsg", "bagItemList", Bag(p));
            Add(o, 4208, "ResExploreHeartUpLevelMsg", "result", 1, "heartId", p.heart);
        });

        // team dungeon: the entry (3 entries left today, tier 1 open); a room made by the player alone; its chat (empty)
        On(9300, null, (s, q, o) => Add(o, 4300, "ResTeamRoomEnterMsg", "type", 0, "num", new object[] { "num", 3, "buyNum", 0 }, "mapDiff", new List<int> { 1 }));
        On(9301, "ReqTeamRoomCreateMsg", (s, q, o) =>
        {
            Player p = s.player;
            Add(o, 4301, "ResTeamRoomCreateMsg", "result", 0, "teamRoomInfo", new object[]
            {
                "roomInfo", new object[] { "roomId", 1, "name", p.name, "mapTypeId", Msg.Int(q, "mapTypeId"), "mapLevel", 1, "mapDiffId", Msg.Int(q, "mapDiffId"), "menberNum", 1, "fight", 100 },
                "menbers", new[] { new object[] { "playerId", p.userId, "name", p.name, "job", 1, "level", p.level, "vip", p.vipLv, "fight", 100, "online", 1 } },
            });
        });
        On(7107, null, (s, q, o) => Add(o, 2108, "resChatInfosMsg"));
    }
}
